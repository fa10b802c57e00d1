// Stand-in for the Unity engine's player loop, written for this project: it runs the frames
// (FixedUpdate and physics, Start, Update, Invoke and coroutines, OnGUI, end of frame), sends the
// script messages, destroys objects and switches scenes. The host drives it through Engine,
// Input and Screen.SetResolution.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int building, suspend;
        internal static bool inEndOfFrame;
        internal static string activeScene = "";
        static float fixedTime;

        // One frame is a sixtieth of a second of unscaled time.
        public const float FrameTime = 1f / 60f;

        // Set when the game calls Application.Quit.
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string name, Action builder) => scenes[name] = builder;

        // Host side: every object, in creation order.
        public static IReadOnlyList<GameObject> Objects => objects;

        // Drops every object and all timers, as at a fresh start of the program.
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            foreach (MonoBehaviour mb in behaviours) mb.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            loads.Clear();
            activeScene = "";
            Time.timeScale = 1f;
            Time.time = 0f;
            Time.frameCount = 0;
            fixedTime = 0f;
            QuitRequested = false;
            Input.Clear();
        }

        // Loads a registered scene at once, as the player does with the first scene.
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parentValue == null && !o.keep).ToArray()) DestroyNow(go);
            activeScene = name;
            int first = objects.Count;
            building++;
            try
            {
                scenes[name]();
            }
            finally
            {
                building--;
            }
            // As when Unity loads a scene: Awake and OnEnable object by object, in creation order.
            foreach (GameObject go in objects.Skip(first).ToArray())
            {
                if (go.activeInHierarchy) ActivateSelf(go);
            }
        }

        public static void Frame()
        {
            Time.frameCount++;
            // Every frame advances time by the same fixed step, scaled by timeScale, whereas
            // Unity's deltaTime is the real time the last frame took.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedTime -= Time.fixedDeltaTime;
                // A behaviour gets its first FixedUpdate only in the frame after its Start, while
                // Unity calls Start before the first FixedUpdate of the same frame.
                foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            foreach (MonoBehaviour mb in Live())
            {
                if (mb.started || !mb.live) continue;
                mb.started = true;
                if (Call(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
            }
            foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "Update");
            foreach (var inv in invokes.Where(i => i.due <= Time.time + 1e-6f).ToArray())
            {
                if (invokes.Remove(inv) && !inv.owner.destroyed) Call(inv.owner, inv.method);
            }
            foreach (Coroutine co in coroutines.ToArray()) if (co.Ready()) co.Step();
            // OnGUI runs once per frame here, while Unity calls it once for each GUI event, which
            // is usually several times per frame.
            foreach (MonoBehaviour mb in Live()) Call(mb, "OnGUI");
            inEndOfFrame = true;
            foreach (Coroutine co in coroutines.Where(c => c.wait is WaitForEndOfFrame && c.frame <= Time.frameCount).ToArray()) co.Step();
            inEndOfFrame = false;
            foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
            toDestroy.Clear();
            foreach (AsyncOperation op in loads.ToArray())
            {
                // A load reaches progress 0.9 in the first frame after it is requested and, if
                // activation is allowed, completes in the next, with no real loading work to wait
                // on as in Unity.
                if (op.progress < 0.9f) op.progress = 0.9f;
                else if (op.allowSceneActivation)
                {
                    loads.Remove(op);
                    LoadScene(op.scene);
                    op.progress = 1f;
                    op.isDone = true;
                    break;
                }
            }
            Input.NextFrame();
        }

        static MonoBehaviour[] Live() => behaviours.Where(mb => mb.live && !mb.destroyed).ToArray();

        internal static AsyncOperation LoadAsync(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            var op = new AsyncOperation { scene = name };
            loads.Add(op);
            return op;
        }

        // Calls a message by name, private ones and those of base classes included. An exception
        // is logged and the frame goes on, as in Unity.
        internal static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
                return null;
            }
        }

        internal static void LogException(Exception e)
        {
            Console.WriteLine($"error: {e.GetType().Name}: {e.Message}{Environment.NewLine}{e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()}");
        }

        static MethodInfo FindMethod(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= argc);
            }
            return methods[(type, name)] = found;
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay) => invokes.Add((mb, method, Time.time + delay));

        internal static void CancelInvoke(MonoBehaviour mb, string method) => invokes.RemoveAll(i => i.owner == mb && i.method == method);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            co.Step();
            return co;
        }

        internal static void EndCoroutine(Coroutine co) => coroutines.Remove(co);

        // Awake once, then OnEnable, for one behaviour of an active object.
        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.live && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.live = true;
                Call(mb, "OnEnable");
            }
        }

        static void ActivateSelf(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!go.activeInHierarchy) return;
                Wake(mb);
            }
        }

        internal static void ActivateTree(GameObject go)
        {
            ActivateSelf(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (go.activeInHierarchy && child.gameObject.activeSelf) ActivateTree(child.gameObject);
            }
        }

        static void DeactivateTree(GameObject go)
        {
            // Deactivation here only disables the behaviours and their coroutines keep running,
            // whereas Unity stops every coroutine of a GameObject that becomes inactive.
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) Disable(mb);
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) DeactivateTree(child.gameObject);
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb.live) return;
            mb.live = false;
            Call(mb, "OnDisable");
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (building > 0 || suspend > 0) return;
            bool now = go.activeInHierarchy;
            if (now && !was) ActivateTree(go);
            else if (was && !now) DeactivateTree(go);
        }

        internal static void DestroyLater(Object o)
        {
            if (!toDestroy.Contains(o)) toDestroy.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) DeactivateTree(go);
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                go.destroyed = true;
                go.transform.SetParentRaw(null);
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    Disable(mb);
                    if (mb.awoken) Call(mb, "OnDestroy");
                    behaviours.Remove(mb);
                    invokes.RemoveAll(i => i.owner == mb);
                    coroutines.RemoveAll(co => co.owner == mb);
                }
                c.destroyed = true;
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        /// <summary>
        /// progress and isDone are writable fields here, where Unity exposes them as read-only
        /// properties.
        /// </summary>
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float due;
        internal int frame;

        internal bool Ready()
        {
            switch (wait)
            {
                case WaitForSeconds _: return Time.time >= due - 1e-6f;
                case WaitForEndOfFrame _: return false;
                case AsyncOperation op: return op.isDone;
                // Any other yielded value resumes the routine on the next frame, so yielding
                // another Coroutine does not wait for it to finish as it does in Unity.
                default: return frame < Time.frameCount;
            }
        }

        internal void Step()
        {
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Engine.LogException(e);
                more = false;
            }
            if (!more)
            {
                Engine.EndCoroutine(this);
                return;
            }
            wait = routine.Current;
            frame = Time.frameCount;
            if (wait is WaitForSeconds w) due = Time.time + w.seconds;
            if (wait is WaitForEndOfFrame && Engine.inEndOfFrame) frame++;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadAsync(sceneName);

        /// <summary>
        /// The scene carries only its name, while Unity's Scene also has members such as buildIndex
        /// and isLoaded.
        /// </summary>
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
