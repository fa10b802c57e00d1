// Stand-in for the Unity engine's physics and camera, written for this project: rigidbodies
// integrate their velocity each fixed step, colliders are world-space axis-aligned boxes and
// spheres that report new overlaps as trigger or collision messages, rays hit boxes, and the
// camera casts perspective rays through screen points. No bounce, no gravity of its own.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Physics.Step moves each active non-kinematic rigidbody by its accumulated acceleration and
    /// velocity, then tests each body's collider against every active collider. A message is sent
    /// only for a pair that was not touching in the previous step, so unlike Unity no Stay or Exit
    /// message is ever sent.
    /// </summary>
    public enum ForceMode { Acceleration }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        internal Vector3 acceleration;

        /// <summary>
        /// The mode is ignored and mass plays no part, which matches Unity only for
        /// ForceMode.Acceleration.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) => acceleration += force;
    }

    public class Collider : Component
    {
        public bool isTrigger;

        internal virtual Vector3 Centre => transform.position;
        internal virtual Vector3 Half => Vector3.zero;
        internal virtual float Radius => 0f;

        // The point of this collider nearest to p.
        internal Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 c = Centre, h = Half;
            var inBox = new Vector3(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));
            Vector3 d = p - inBox;
            return d.magnitude <= Radius ? p : inBox + d.normalized * Radius;
        }

        // Boxes and spheres alike: the gap between the two boxes (a sphere's box is its centre)
        // must be no wider than the radii.
        internal bool Overlaps(Collider o)
        {
            Vector3 d = Centre - o.Centre, s = Half + o.Half;
            var gap = new Vector3(Math.Max(0f, Math.Abs(d.x) - s.x), Math.Max(0f, Math.Abs(d.y) - s.y), Math.Max(0f, Math.Abs(d.z) - s.z));
            return gap.magnitude <= Radius + o.Radius;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal override Vector3 Centre => transform.position + center;
        internal override Vector3 Half => size * 0.5f;

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 min = Centre - Half, max = Centre + Half;
            float near = 0f, far = maxDistance;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            hitInfo = new RaycastHit { point = ray.GetPoint(near), distance = near };
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override float Radius => radius;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            bool found = false;
            // Only box colliders are tested, so unlike Unity's Physics.Raycast a ray passes
            // through sphere colliders.
            foreach (BoxCollider box in Active<BoxCollider>())
            {
                if ((layerMask >> box.gameObject.layer & 1) == 0) continue;
                if (box.Raycast(ray, out RaycastHit hit, maxDistance) && (!found || hit.distance < hitInfo.distance))
                {
                    hitInfo = hit;
                    found = true;
                }
            }
            return found;
        }

        static T[] Active<T>() where T : Component =>
            Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();

        // One fixed step: move the bodies, then report the overlaps that are new.
        internal static void Step(float dt)
        {
            Rigidbody[] bodies = Active<Rigidbody>();
            foreach (Rigidbody rb in bodies)
            {
                if (!rb.isKinematic)
                {
                    rb.velocity += rb.acceleration * dt;
                    rb.transform.position += rb.velocity * dt;
                }
                rb.acceleration = Vector3.zero;
            }
            Collider[] colliders = Active<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Rigidbody rb in bodies)
            {
                Collider mine = rb.GetComponent<Collider>();
                if (mine == null) continue;
                foreach (Collider other in colliders)
                {
                    if (other.gameObject == rb.gameObject || mine.destroyed || other.destroyed || !mine.Overlaps(other)) continue;
                    now.Add((mine, other));
                    if (touching.Contains((mine, other))) continue;
                    if (mine.isTrigger || other.isTrigger)
                    {
                        // When both colliders have rigidbodies the pair is found from each body,
                        // so each side can get this message twice in one step, where Unity sends
                        // it once.
                        Send(rb.gameObject, "OnTriggerEnter", other);
                        Send(other.gameObject, "OnTriggerEnter", mine);
                    }
                    else if (!rb.isKinematic)
                    {
                        var hit = new Collision { contacts = new[] { new ContactPoint { point = other.ClosestPoint(mine.Centre) } } };
                        Send(rb.gameObject, "OnCollisionEnter", hit);
                        Send(other.gameObject, "OnCollisionEnter", hit);
                    }
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.live) Engine.Call(mb, message, arg);
            }
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        // The active, enabled camera tagged MainCamera.
        public static Camera main =>
            Engine.objects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float aspect = (float)Screen.width / Screen.height;
            var local = new Vector3((2f * pos.x / Screen.width - 1f) * tan * aspect, (2f * pos.y / Screen.height - 1f) * tan, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
