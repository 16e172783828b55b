// Stand-in for the Unity player loop: the scene's objects, the message order (Awake, OnEnable, Start,
// Update, OnDisable, OnDestroy), Invoke and coroutines on game time, the frame, deferred destroys,
// Instantiate's copy and scene loading through the builders that the player registers. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<MonoBehaviour> awaitingWake = new List<MonoBehaviour>();
        static int building;
        static object pendingScene;
        static readonly List<AsyncOperation> pendingOperations = new List<AsyncOperation>();

        /// <summary>Seconds of game time per frame.</summary>
        public const float FrameTime = 0.02f;
        public static string[] BuildScenes = new string[0];
        public static int FrameCount { get; private set; }
        /// <summary>True when the last frame ended with a scene load.</summary>
        public static bool SceneLoaded { get; private set; }
        internal static bool MakingPrefab;

        class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }

        // ---- the scene's objects ----
        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
        internal static List<GameObject> Roots() { return roots.Where(r => !r.destroyed).ToList(); }
        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform.children.ToArray())
                foreach (GameObject g in Subtree(c.gameObject)) yield return g;
        }
        /// <summary>The object and the descendants whose own active flags are on.</summary>
        static IEnumerable<GameObject> ActiveSubtree(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform.children.ToArray())
                if (c.gameObject.activeSelfFlag)
                    foreach (GameObject g in ActiveSubtree(c.gameObject)) yield return g;
        }
        public static IEnumerable<GameObject> AllInHierarchyOrder()
        {
            foreach (GameObject r in Roots())
                foreach (GameObject g in Subtree(r))
                    if (!g.destroyed) yield return g;
        }

        /// <summary>Makes the objects that Resources serves: outside the scene, never awake.</summary>
        public static T MakePrefab<T>(Func<T> make)
        {
            bool before = MakingPrefab;
            MakingPrefab = true;
            try { return make(); } finally { MakingPrefab = before; }
        }

        // ---- messages ----
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] ms = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly).Where(m => m.Name == name).ToArray();
                MethodInfo best = ms.FirstOrDefault(m => m.GetParameters().Length == (arg == null ? 0 : 1))
                    ?? ms.FirstOrDefault(m => m.GetParameters().Length <= 1);
                if (best != null) return best;
            }
            return null;
        }

        static MethodInfo Message(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (!methodCache.TryGetValue(key, out MethodInfo m))
            {
                m = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                    m = t.GetMethod(name, AnyInstance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methodCache[key] = m;
            }
            return m;
        }

        public static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Message(mb.GetType(), name);
            if (m != null) Invoke(mb, m, null);
        }

        /// <summary>Sends a message with one argument (collisions, triggers) if the script has it.</summary>
        public static void Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = null;
            for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 1);
            if (m == null) return;
            Invoke(mb, m, new[] { arg });
        }

        /// <summary>Calls a script's method; a coroutine it returns is started on the script.</summary>
        internal static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                if (m.Invoke(mb, args) is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { Report(e.InnerException, mb, m.Name); }
        }

        /// <summary>An exception in a script is logged and the frame goes on, as in Unity.</summary>
        static void Report(Exception e, Object where, string what)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + where.GetType().Name + "." + what + " on " + where.name + ")");
            if (Environment.GetEnvironmentVariable("KUBE_TRACE") == "1") Console.WriteLine(e);
        }

        // ---- life cycle ----
        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb) || c.gameObject.isPrefab) return;
            if (building > 0) { awaitingWake.Add(mb); return; }
            if (c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabledFlag && mb.gameObject.activeInHierarchy && !mb.destroyed) Call(mb, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (go.isPrefab || building > 0) return;
            bool now = go.activeInHierarchy;
            if (wasActive == now) return;
            foreach (GameObject g in ActiveSubtree(go).ToList())
            {
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (now) Wake(mb);
                    else
                    {
                        if (mb.awoken && mb.enabledFlag) Call(mb, "OnDisable");
                        StopCoroutines(mb, c => true);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || !b.gameObject.activeInHierarchy || building > 0) return;
            if (b.enabledFlag) Wake(mb);
            else if (mb.awoken) Call(mb, "OnDisable");
        }

        internal static void UseRectTransform(GameObject go)
        {
            Transform old = go.transform;
            var rt = new RectTransform { gameObjectRef = go, parentRef = old.parentRef, localPos = old.localPos, localScaleValue = old.localScaleValue };
            rt.children.AddRange(old.children);
            foreach (Transform c in rt.children) c.parentRef = rt;
            if (old.parentRef != null) old.parentRef.children[old.parentRef.children.IndexOf(old)] = rt;
            go.components[0] = rt;
        }

        // ---- destroy ----
        internal static void DestroyLater(Object obj, float delay)
        {
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                bool active = go.activeInHierarchy;
                foreach (Transform c in go.transform.children.ToArray()) DestroyNow(c.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c, active);
                if (go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
                roots.Remove(go);
                go.destroyed = true;
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component comp)
            {
                DestroyComponent(comp, comp.gameObject.activeInHierarchy);
                comp.gameObject.components.Remove(comp);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (active && mb.awoken && mb.enabledFlag) Call(mb, "OnDisable");
                if (mb.awoken) Call(mb, "OnDestroy");
                StopCoroutines(mb, x => true);
                invokes.RemoveAll(i => i.owner == mb);
            }
            c.destroyed = true;
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { owner = mb, method = method, due = Time.time + delay, repeat = repeat });
        }
        internal static void CancelInvokes(MonoBehaviour mb, string method)
        {
            invokes.RemoveAll(i => i.owner == mb && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour mb, string method)
        {
            return invokes.Any(i => i.owner == mb && i.method == method);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
        }

        static bool Waiting(Coroutine c)
        {
            object w = c.waitingFor;
            if (w == null) return false;
            if (w is WaitForSeconds) return Time.time + 1e-4f < c.resumeAt;
            if (w is AsyncOperation op) return !op.isDone;
            if (w is WWW www) { www.Wait(); return false; }
            // Any other yielded value resumes the coroutine on the next frame, a yielded Coroutine
            // among them, while Unity waits until that coroutine has finished.
            return false;
        }

        static void Step(Coroutine c)
        {
            c.waitingFor = null;
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e, c.owner, "coroutine"); more = false; c.stack.Clear(); }
                if (c.done) return;
                if (!more) { if (c.stack.Count > 0) c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waitingFor = y;
                if (y is WaitForSeconds ws) c.resumeAt = Time.time + ws.seconds;
                c.lastFrame = FrameCount;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        // ---- the frame ----
        public static void RunFrame()
        {
            FrameCount++;
            SceneLoaded = false;
            Time.Advance(FrameTime);
            var all = AllInHierarchyOrder().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour mb in all)
                if (!mb.started && mb.enabledFlag && !mb.destroyed && mb.gameObject.activeInHierarchy && mb.awoken) { mb.started = true; Call(mb, "Start"); }
            // Only Start and Update are sent each frame, with no FixedUpdate or LateUpdate, both
            // of which Unity sends.
            foreach (MonoBehaviour mb in all)
                if (mb.started && mb.enabledFlag && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "Update");

            foreach (Invocation i in invokes.Where(i => i.due <= Time.time + 1e-4f).OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.repeat > 0f) i.due += i.repeat; else invokes.Remove(i);
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                MethodInfo m = FindMethod(i.owner.GetType(), i.method, null);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called."); continue; }
                Invoke(i.owner, m, null);
            }

            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.lastFrame == FrameCount) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
                if (!Waiting(c)) Step(c);
            }

            // Physics steps once a frame, after Update, invokes and coroutines, by the frame's
            // delta time, while Unity steps physics at fixed intervals before Update.
            Physics2D.Step();

            foreach (var d in pendingDestroys.Where(d => d.Value <= Time.time + 1e-4f).ToList())
            {
                pendingDestroys.Remove(d);
                DestroyNow(d.Key);
            }

            if (pendingScene != null)
            {
                object scene = pendingScene;
                pendingScene = null;
                LoadNow(scene);
                SceneLoaded = true;
                foreach (AsyncOperation op in pendingOperations) op.isDone = true;
                pendingOperations.Clear();
            }
            Input.EndFrame();
        }

        public static void RunFor(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++) RunFrame();
        }

        // ---- scenes ----
        public static void RegisterScene(string sceneName, Action builder) { builders[sceneName] = builder; }

        internal static void RequestLoad(object scene, AsyncOperation op)
        {
            pendingScene = scene;
            if (op != null) pendingOperations.Add(op);
        }

        /// <summary>Destroys the scene's objects and builds the named (or numbered) scene at once.</summary>
        public static void LoadNow(object scene)
        {
            string sceneName = scene is int index ? (index >= 0 && index < BuildScenes.Length ? BuildScenes[index] : null) : (string)scene;
            if (sceneName == null || !builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject r in Roots()) DestroyNow(r);
            pendingDestroys.RemoveAll(d => d.Key.destroyed);
            Application.SetLoaded(Array.IndexOf(BuildScenes, sceneName), sceneName);
            RenderSettings.skybox = null; // a scene's lighting settings, the skybox among them, are its own
            Console.WriteLine("[scene] " + sceneName);
            Build(builders[sceneName]);
        }

        /// <summary>Runs a builder as a scene load does: every object is made and wired first, then
        /// each active script gets Awake and OnEnable, in creation order.</summary>
        public static void Build(Action builder)
        {
            building++;
            try { builder(); }
            finally { building--; }
            if (building > 0) return;
            var wake = awaitingWake.ToList();
            awaitingWake.Clear();
            foreach (MonoBehaviour mb in wake)
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        /// <summary>Forgets every object, invoke and coroutine (a fresh start of the player).</summary>
        public static void Reset()
        {
            foreach (GameObject r in Roots()) DestroyNow(r);
            roots.Clear(); invokes.Clear(); coroutines.Clear(); pendingDestroys.Clear(); awaitingWake.Clear();
            pendingScene = null; pendingOperations.Clear();
            Input.EndFrame();
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // An Object that is neither a GameObject nor a Component comes back as the same
            // instance in this stub, while Unity's Instantiate returns a new copy, a Material for
            // instance.
            if (source == null) return original;
            var map = new Dictionary<object, object>();
            GameObject copy = CopyTree(source, map, null);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            foreach (GameObject g in Subtree(copy))
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>()) ComponentAdded(mb);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map, Transform parent)
        {
            var go = new GameObject(source.name, false) { tag = source.tag };
            go.activeSelfFlag = source.activeSelfFlag;
            if (source.transform is RectTransform) UseRectTransform(go);
            Transform t = go.transform, st = source.transform;
            t.localPos = st.localPos; t.localScaleValue = st.localScaleValue; t.localRot = st.localRot; t.localEuler = st.localEuler;
            if (parent != null) { RemoveRoot(go); t.parentRef = parent; parent.children.Add(t); }
            map[source] = go;
            map[st] = t;
            foreach (Component c in source.components.Skip(1))
            {
                if (c.destroyed) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType());
                cc.gameObjectRef = go;
                if (c is Behaviour b) ((Behaviour)cc).enabledFlag = b.enabledFlag;
                go.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in st.children) CopyTree(child.gameObject, map, t);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Engine).Assembly && from.GetType().Namespace != null && from.GetType().Namespace.StartsWith("UnityEngine");
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral) continue;
                    bool serialized = engineType || f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
                    if (!serialized || f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out object copy) ? copy : value;
            if (value is Events.UnityEvent e) return e.Copy(t => Remap(t, map));
            if (value is Array a)
            {
                var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                return na;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) nl.Add(Remap(item, map));
                return nl;
            }
            // A field holding a plain class instance keeps the same reference, so the original and
            // the clone share it, while Unity's Instantiate gives the clone its own copy of a
            // serializable class.
            return value;
        }

        // ---- conversions for typed commands ----
        public static object ConvertArgument(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            string s = value.ToString();
            if (type == typeof(string)) return s;
            if (type.IsEnum) return Enum.Parse(type, s, true);
            if (type == typeof(bool)) return bool.Parse(s);
            if (type == typeof(GameObject)) return GameObject.Find(s) ?? AllInHierarchyOrder().FirstOrDefault(g => g.name == s);
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = GameObject.Find(s) ?? AllInHierarchyOrder().FirstOrDefault(g => g.name == s);
                return go?.GetComponent(type);
            }
            return System.Convert.ChangeType(s, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;
        internal float resumeAt;
        internal int lastFrame;
        internal bool done;
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress jumps from 0 to 1 when the load completes, while Unity reports values in
        /// between as a load goes on.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
    }
}
