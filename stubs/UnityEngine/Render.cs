// Stand-in for the Unity engine's drawing, audio and animation parts, written for this project.
// Nothing is drawn or heard: renderers, particles, GUI and animators hold their values, a sound
// prints a line, and Mesh.CombineMeshes really merges meshes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering
{
    /// <summary>
    /// Renderer.material and MeshFilter.mesh hand back the shared object itself, where Unity gives
    /// each renderer or filter its own copy on first read, so a change made through them reaches
    /// every user of that material or mesh.
    /// </summary>
    public enum ShadowCastingMode { Off, On }

    public enum ReflectionProbeUsage { Off, BlendProbes }
}

namespace UnityEngine
{
    using UnityEngine.Rendering;

    public class Material : Object { }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
        public bool receiveShadows = true;
        public bool useLightProbes = true;
        public ReflectionProbeUsage reflectionProbeUsage = ReflectionProbeUsage.BlendProbes;

        public Material sharedMaterial
        {
            get => sharedMaterials.FirstOrDefault();
            set => sharedMaterials = new[] { value };
        }

        public Material material
        {
            get => sharedMaterial;
            set => sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class Projector : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;

        public EmissionModule emission => new EmissionModule();

        public struct EmissionModule { }
    }

    public static class GUI
    {
        public static int depth;
        public static Color color = Color.white;

        public static void DrawTexture(Rect position, Texture image) { }
    }

    public class Mesh : Object
    {
        readonly List<Vector3> _vertices = new List<Vector3>();
        readonly List<int[]> _subMeshes = new List<int[]>();

        public Vector3[] vertices
        {
            get => _vertices.ToArray();
            set
            {
                _vertices.Clear();
                _vertices.AddRange(value);
            }
        }

        public int[] triangles
        {
            set
            {
                _subMeshes.Clear();
                _subMeshes.Add(value);
            }
        }

        public int subMeshCount => _subMeshes.Count;

        // Each instance's vertices are moved by its matrix; one submesh per instance unless merged.
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
        {
            _vertices.Clear();
            _subMeshes.Clear();
            var merged = new List<int>();
            foreach (CombineInstance ci in combine)
            {
                int offset = _vertices.Count;
                _vertices.AddRange(ci.mesh._vertices.Select(v => ci.transform.MultiplyPoint3x4(v)));
                // Every submesh of an instance is taken, while Unity takes only the one named by
                // CombineInstance.subMeshIndex.
                int[] tris = ci.mesh._subMeshes.SelectMany(t => t).Select(i => i + offset).ToArray();
                if (mergeSubMeshes) merged.AddRange(tris);
                else _subMeshes.Add(tris);
            }
            if (mergeSubMeshes) _subMeshes.Add(merged.ToArray());
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;

        public Mesh mesh
        {
            get => sharedMesh;
            set => sharedMesh = value;
        }
    }

    public class AudioSource : Behaviour
    {
        int _playedFrame = -1;

        // With no clip a sound plays until the next frame.
        public bool isPlaying => _playedFrame == Time.frameCount;

        public void Play()
        {
            _playedFrame = Time.frameCount;
            Console.WriteLine("audio: " + name);
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name) => state == name;
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        // Host side: the state machine behaviours of this animator's controller.
        public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();

        public void SetBool(string name, bool value) => _bools[name] = value;
        public bool GetBool(string name) => _bools.TryGetValue(name, out bool v) && v;

        // Enters the state, telling the state machine behaviours.
        public void Play(string stateName)
        {
            foreach (StateMachineBehaviour b in behaviours) b.OnStateEnter(this, new AnimatorStateInfo { state = stateName }, 0);
        }
    }
}
