// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform), written for this project so the game scripts run on .NET. Activation, messages,
// Destroy and Instantiate behave as the scripts expect of Unity; see Engine.cs for the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class Object
    {
        internal bool destroyed;
        string _name = "";

        public virtual string name
        {
            get => _name;
            set => _name = value;
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Engine.DestroyLater(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            Engine.suspend++;
            GameObject clone;
            try
            {
                // The clone keeps the source name, where Unity adds a "(Clone)" suffix to the name
                // of the root of an instantiated copy.
                clone = GameObject.CloneTree(src, null, map);
                foreach (var pair in map)
                {
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
                }
                clone.transform.position = position;
                clone.transform.rotation = rotation;
            }
            finally
            {
                Engine.suspend--;
            }
            if (clone.activeInHierarchy) Engine.ActivateTree(clone);
            return original is GameObject ? (T)(Object)clone : (T)map[original];
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Every instance field declared below MonoBehaviour is copied, private unserialized
            // ones included, while Unity's Instantiate copies only serialized fields. Fields of
            // Behaviour such as enabled are not copied for behaviours, so a cloned behaviour
            // starts enabled, where Unity keeps a disabled component disabled in the copy.
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
                    f.SetValue(to, v);
                }
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                T c = go.GetComponent<T>();
                if (c != null) return c;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keep;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
            foreach (Type t in types)
            {
                if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
            }
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentValue)
                {
                    if (!t.gameObject.activeSelfValue) return false;
                }
                return !destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            Engine.ActiveChanged(this, was);
        }

        internal Component Attach(Component c)
        {
            c.gameObjectValue = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            if (c is MonoBehaviour mb && activeInHierarchy && Engine.building == 0 && Engine.suspend == 0) Engine.Wake(mb);
            return c;
        }

        public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed);

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(transform, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, List<T> list)
        {
            if (!t.gameObject.activeSelfValue) return;
            list.AddRange(t.gameObject.components.OfType<T>());
            foreach (Transform child in t.children) Collect(child, list);
        }

        // Calls the named method on every behaviour of this object.
        public void SendMessage(string methodName)
        {
            // Nothing is logged when no behaviour has the method, where Unity's SendMessage by
            // default logs an error for a missing receiver.
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(mb, methodName);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.activeInHierarchy && go.transform.Matches(name)) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null here, where Unity throws an exception.
            return Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        internal static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.tag = src.tag;
            go.layer = src.layer;
            go.activeSelfValue = src.activeSelfValue;
            map[src] = go;
            map[src.transform] = go.transform;
            if (parent != null) go.transform.SetParentRaw(parent);
            go.transform.localPositionValue = src.transform.localPositionValue;
            go.transform.localRotationValue = src.transform.localRotationValue;
            foreach (Component c in src.components.Skip(1)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectValue;

        public GameObject gameObject => gameObjectValue;
        public Transform transform => gameObjectValue.transform;

        public override string name
        {
            get => gameObjectValue.name;
            set => gameObjectValue.name = value;
        }

        public T GetComponent<T>() => gameObjectValue.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObjectValue.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);

        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);

        /// <summary>
        /// The coroutine starts even when the object is inactive, where Unity logs an error and
        /// does not start it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPositionValue;
        internal Quaternion localRotationValue = Quaternion.identity;

        public Vector3 localPosition
        {
            get => localPositionValue;
            set => localPositionValue = value;
        }

        public Vector3 position
        {
            get => parentValue == null ? localPositionValue : parentValue.rotation * localPositionValue + parentValue.position;
            set => localPositionValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position);
        }

        public Quaternion rotation
        {
            get => parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue;
            set => localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 forward => rotation * Vector3.forward;

        public Matrix4x4 localToWorldMatrix => Matrix4x4.TR(position, rotation);

        public Transform root => parentValue == null ? this : parentValue.root;

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => parentValue;
            set
            {
                Vector3 pos = position;
                Quaternion rot = rotation;
                bool was = gameObject.activeInHierarchy;
                SetParentRaw(value);
                position = pos;
                rotation = rot;
                Engine.ActiveChanged(gameObject, was);
            }
        }

        internal void SetParentRaw(Transform value)
        {
            parentValue?.children.Remove(this);
            parentValue = value;
            value?.children.Add(this);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d);
        }

        // Finds a child by name or path, inactive children included.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        internal bool Matches(string path)
        {
            string[] parts = path.TrimStart('/').Split('/');
            Transform t = this;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parentValue)
            {
                if (t == null || t.name != parts[i]) return false;
            }
            return !path.StartsWith("/") || t == null;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }
}
