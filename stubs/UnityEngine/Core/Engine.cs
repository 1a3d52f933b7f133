// Stands in for the Unity engine: the frame loop (Engine is the stand-in's own entry point for the host and tests).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Time moves by this fixed step on every Frame, so Frames(30) is one second of game time;
        /// in Unity the step follows real elapsed time.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        /// <summary>Where Debug.Log* write; set to TextWriter.Null to keep quiet.</summary>
        public static TextWriter Log = Console.Error;
        /// <summary>When true, GetComponent of an engine type the object lacks adds a blank one, as a scene object would have it.</summary>
        public static bool BlankComponents;
        /// <summary>Per frame, after Update, coroutines and invokes; subscribers survive Reset.</summary>
        public static event Action Updating;
        /// <summary>Exceptions logged (Debug.LogException, callbacks) since the last Reset.</summary>
        public static int ExceptionCount { get; internal set; }
        /// <summary>Set when the game itself quits (Application.Quit), as the app ends there; cleared by Reset.</summary>
        public static bool Ended { get; internal set; }
        static bool inFrame;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();

        sealed class Invocation { public MonoBehaviour target; public string method; public float due, rate; public bool gone; }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

        public static void Frame()
        {
            inFrame = true;
            try
            {
                Time.Advance(FrameTime);
                SceneManager.LoadPending();
                RunStarts();
                foreach (MonoBehaviour b in Running()) if (b.started && Runs(b)) Call(b, Messages.For(b).Update);
                RunCoroutines(false);
                RunInvokes();
                if (Updating != null)
                    foreach (Action a in Updating.GetInvocationList()) Guard(a);
                foreach (MonoBehaviour b in Running()) if (b.started && Runs(b)) Call(b, Messages.For(b).LateUpdate);
                RunCoroutines(true);
                // Deferred destruction happens here, after LateUpdate and the WaitForEndOfFrame
                // resumes, so a coroutine of an object destroyed during Update still resumes at
                // end of frame; Unity destroys before rendering, ahead of WaitForEndOfFrame.
                foreach (Object o in doomed.ToArray()) DestroyNow(o);
                doomed.Clear();
            }
            finally { inFrame = false; }
        }

        /// <summary>Every object (DontDestroyOnLoad too), invoke and coroutine gone; Time, the scene name and the exception count reset; PlayerPrefs read again from GAME_DATA_DIR.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) Kill(g, false);
            objects.Clear();
            invokes.Clear(); coroutines.Clear(); doomed.Clear();
            Time.Reset();
            ExceptionCount = 0;
            Ended = false;
            SceneManager.ResetState();
            Application.ResetDataPath();
            PlayerPrefs.Reload();
        }

        /// <summary>A prefab: an asset GameObject, out of the scene (no callbacks, not found, kept across scene loads); Instantiate it.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>As a scene load does it: every object set active first, then Awake/OnEnable of each one's components (and its children's) in list order.</summary>
        public static void Activate(IList<GameObject> scene)
        {
            var was = new List<bool>();
            // Every listed object is made active, so an object meant to start inactive has to be
            // deactivated after this call; in Unity a scene object saved inactive stays inactive
            // on load.
            foreach (GameObject g in scene) { was.Add(g.Live); g.activeSelfValue = true; }
            for (int i = 0; i < scene.Count; i++) if (!was[i]) Activate(scene[i]);
        }

        /// <summary>OnApplicationPause(pause) and OnApplicationFocus(!pause) to every live script, as when the app goes to or comes back from the background.</summary>
        public static void Pause(bool pause)
        {
            foreach (MonoBehaviour b in Running()) Call(b, Messages.For(b).OnApplicationPause, pause);
            foreach (MonoBehaviour b in Running()) Call(b, Messages.For(b).OnApplicationFocus, !pause);
        }
        /// <summary>OnApplicationQuit to every live script (Application.Quit).</summary>
        public static void Quit() { foreach (MonoBehaviour b in Running()) Call(b, Messages.For(b).OnApplicationQuit); }

        // ---- objects ----

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.Live;

        static List<MonoBehaviour> Running()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                if (g.Live)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour b && Runs(b)) list.Add(b);
            return list;
        }

        static void RunStarts()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (MonoBehaviour b in Running())
                    if (!b.started && Runs(b)) { b.started = any = true; Call(b, Messages.For(b).Start); }
            }
        }

        internal static IEnumerable<Object> Live(Type type)
        {
            foreach (GameObject g in objects.ToArray())
            {
                if (!g.Live) continue;
                if (type.IsInstanceOfType(g)) yield return g;
                foreach (Component c in g.components.ToArray())
                    if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static IEnumerable<GameObject> Tree(GameObject g, bool includeInactive)
        {
            if (!includeInactive && !g.activeInHierarchy) yield break;
            yield return g;
            foreach (Transform c in g.transform.children.ToArray())
                if (!c.destroyed)
                    foreach (GameObject d in Tree(c.gameObject, includeInactive)) yield return d;
        }

        internal static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name[0] == '/';
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject g in objects)
            {
                if (!g.Live || g.name != parts[0] || (rooted && g.transform.parent != null)) continue;
                if (parts.Length == 1) return g;
                Transform t = g.transform.Find(parts[1]);
                if (t != null && t.gameObject.Live) return t.gameObject;
            }
            return null;
        }

        internal static void ToAsset(GameObject g)
        {
            foreach (GameObject d in Tree(g, true)) { d.inScene = false; objects.Remove(d); }
        }

        internal static Component Blank(GameObject g, Type type)
        {
            if (!BlankComponents || !g.inScene || type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type)
                || type == typeof(MonoBehaviour) || type == typeof(Behaviour) || type == typeof(Component)
                || type.Assembly.GetName().Name == "Game") return null;
            return g.AddComponent(type);
        }

        /// <summary>The object went live or stopped being live (SetActive, SetParent): Awake/OnEnable or OnDisable down the tree.</summary>
        internal static void LiveChanged(GameObject g, bool was)
        {
            if (g.Live == was) return;
            if (!was) Activate(g); else Deactivate(g, true);
        }
        static void Activate(GameObject g)
        {
            if (!g.Live) return;
            foreach (Component c in g.components.ToArray()) if (!c.destroyed && g.Live) Wake(c);
            foreach (Transform t in g.transform.children.ToArray()) Activate(t.gameObject);
        }
        static void Deactivate(GameObject g, bool root)
        {
            if ((!root && !g.activeSelfValue) || g.destroyed) return;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour b)
                {
                    Disable(b);
                    StopCoroutines(b, _ => true);
                }
            foreach (Transform t in g.transform.children.ToArray()) Deactivate(t.gameObject, false);
        }

        /// <summary>Awake (once) and OnEnable for a component on a live object.</summary>
        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            if (!b.awoken) { b.awoken = true; Call(b, Messages.For(b).Awake); }
            if (b.enabled && !b.enableCalled && !b.destroyed && b.gameObject.Live) { b.enableCalled = true; Call(b, Messages.For(b).OnEnable); }
        }
        static void Disable(MonoBehaviour b)
        {
            if (!b.enableCalled) return;
            b.enableCalled = false;
            Call(b, Messages.For(b).OnDisable);
        }
        internal static void EnabledChanged(Behaviour beh)
        {
            if (!(beh is MonoBehaviour b) || b.gameObject == null || !b.gameObject.Live) return;
            if (b.enabled) Wake(b); else Disable(b);
        }

        internal static void Destroy(Object o)
        {
            // Outside Frame, for example in a test between frames, the object goes at once; Unity
            // never destroys before the current update loop ends.
            if (inFrame) doomed.Add(o); else DestroyNow(o);
        }
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g) { Kill(g, true); return; }
            if (o is Component c && c.gameObject != null)
            {
                // Here, destroying a Transform takes its whole object with it; Unity refuses that,
                // logs an error and leaves the object alone.
                if (c is Transform) { Kill(c.gameObject, true); return; }
                if (c is MonoBehaviour b) End(b, true);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            o.destroyed = true;
        }
        static void Kill(GameObject g, bool callbacks)
        {
            if (g.destroyed) return;
            var tree = new List<GameObject>(Tree(g, true));
            if (callbacks)
                foreach (GameObject d in tree)
                    foreach (Component c in d.components.ToArray()) if (c is MonoBehaviour b && !b.destroyed) Disable(b);
            foreach (GameObject d in tree)
            {
                foreach (Component c in d.components.ToArray())
                {
                    if (c is MonoBehaviour b) End(b, callbacks);
                    c.destroyed = true;
                }
                d.destroyed = true;
                objects.Remove(d);
            }
            g.transform.parent?.children.Remove(g.transform);
        }
        static void End(MonoBehaviour b, bool callbacks)
        {
            if (callbacks) { Disable(b); if (b.awoken) Call(b, Messages.For(b).OnDestroy); }
            foreach (Invocation i in invokes) if (i.target == (object)b) i.gone = true;
            invokes.RemoveAll(i => i.gone);
            StopCoroutines(b, _ => true);
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Transform parent)
        {
            if (original is GameObject || original is Component)
            {
                GameObject g = original as GameObject ?? ((Component)original).gameObject;
                var map = new Dictionary<Object, Object>();
                var scripts = new List<(Component from, Component to)>();
                GameObject copy = BuildCopy(g, map, scripts);
                copy.name = g.name + "(Clone)";
                foreach (var (from, to) in scripts) CopyFields(from, to, map, 0);
                copy.activeSelfValue = false;
                copy.transform.SetParent(parent, false);
                copy.SetActive(g.activeSelfValue);
                return map[original];
            }
            // An Object that is neither a GameObject nor a Component is copied memberwise, so the
            // copy shares its lists and arrays with the original; Unity copies such an object
            // through serialization.
            var o = (Object)memberwise.Invoke(original, null);
            o.destroyed = false;
            o.name = original.name + "(Clone)";
            return o;
        }

        static GameObject BuildCopy(GameObject g, Dictionary<Object, Object> map, List<(Component, Component)> scripts)
        {
            var copy = new GameObject(g.name, true) { tag = g.tag };
            copy.activeSelfValue = g.activeSelfValue;
            map[g] = copy;
            Transform from = g.transform, to = copy.transform;
            map[from] = to;
            to.localPosition = from.localPosition; to.localRotation = from.localRotation; to.localScale = from.localScale;
            if (from is RectTransform fr && to is RectTransform tr)
            { tr.anchorMin = fr.anchorMin; tr.anchorMax = fr.anchorMax; tr.pivot = fr.pivot; tr.sizeDelta = fr.sizeDelta; }
            foreach (Component c in g.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc;
                if (c.GetType().Assembly == typeof(Engine).Assembly)
                {
                    // An engine component: its state as it is (OnCopied gives it its own lists and events).
                    cc = (Component)memberwise.Invoke(c, null);
                    cc.destroyed = false;
                    if (cc is MonoBehaviour mb) { mb.awoken = false; mb.enableCalled = false; mb.started = false; }
                    cc.OnCopied();
                }
                else
                {
                    // A script: constructed anew (its initializers), then its serialized fields copied (CopyFields).
                    cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    if (c is Behaviour b) ((Behaviour)cc).enabled = b.enabled;
                    for (Type t = c.GetType().BaseType; t.Assembly == typeof(Engine).Assembly && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(cc, f.GetValue(c));
                    cc.OnCopied();
                    scripts.Add((c, cc));
                }
                cc.Attach(copy);
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in from.children.ToArray())
                if (!child.destroyed) BuildCopy(child.gameObject, map, scripts).transform.SetParentRaw(to);
            return copy;
        }
        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        // As the engine's serialization: the fields that are public or [SerializeField] (not [NonSerialized]).
        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = from.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                    if (CopyValue(f.GetValue(from), map, depth, out object v)) f.SetValue(to, v);
                }
        }
        // Objects inside the copied tree are pointed at their copies; arrays, lists and [Serializable] classes are copied.
        static bool CopyValue(object v, Dictionary<Object, Object> map, int depth, out object copy)
        {
            copy = v;
            if (v == null || v is string || v.GetType().IsValueType) return true;
            if (v is Object o) { if (map.TryGetValue(o, out Object n)) copy = n; return true; }
            if (depth > 7) return false;
            if (v is Array a)
            {
                Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) if (CopyValue(a.GetValue(i), map, depth + 1, out object e)) na.SetValue(e, i);
                copy = na;
                return true;
            }
            Type type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v) nl.Add(CopyValue(item, map, depth + 1, out object e) ? e : null);
                copy = nl;
                return true;
            }
            if (!type.IsSerializable || typeof(Delegate).IsAssignableFrom(type) || type.Assembly == typeof(object).Assembly) return false;
            copy = Activator.CreateInstance(type, true);
            CopyFields(v, copy, map, depth + 1);
            return true;
        }

        // ---- calls ----

        internal static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static void Call(MonoBehaviour b, MethodInfo m, params object[] args)
        {
            if (m == null) return;
            object r = null;
            try { r = m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            if (r is IEnumerator routine) StartCoroutine(b, routine);
        }

        static MethodInfo FindMethod(Type t, string name, int args)
        {
            for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args) return m;
            return null;
        }

        // The script's own methods of the engine's message names, private or public, found once per class.
        sealed class Messages
        {
            public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationPause, OnApplicationQuit, OnApplicationFocus;
            static readonly Dictionary<Type, Messages> cache = new Dictionary<Type, Messages>();
            public static Messages For(MonoBehaviour b)
            {
                Type t = b.GetType();
                if (cache.TryGetValue(t, out Messages m)) return m;
                MethodInfo F(string n, int args = 0) => FindMethod(t, n, args);
                m = new Messages
                {
                    Awake = F("Awake"), OnEnable = F("OnEnable"), Start = F("Start"), Update = F("Update"), LateUpdate = F("LateUpdate"),
                    OnDisable = F("OnDisable"), OnDestroy = F("OnDestroy"), OnApplicationQuit = F("OnApplicationQuit"),
                    OnApplicationPause = F("OnApplicationPause", 1), OnApplicationFocus = F("OnApplicationFocus", 1),
                };
                cache[t] = m;
                return m;
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour b, string method, float time, float rate)
        {
            invokes.Add(new Invocation { target = b, method = method, due = Time.time + Math.Max(0f, time), rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour b, string method)
        {
            foreach (Invocation i in invokes) if (i.target == (object)b && (method == null || i.method == method)) i.gone = true;
            invokes.RemoveAll(i => i.gone);
        }
        internal static bool IsInvoking(MonoBehaviour b, string method) =>
            invokes.Exists(i => !i.gone && i.target == (object)b && i.method == method);

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.gone || Time.time < i.due) continue;
                if (i.rate > 0) i.due += i.rate; else i.gone = true;
                MethodInfo m = FindMethod(i.target.GetType(), i.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.target, m);
            }
            invokes.RemoveAll(i => i.gone);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
        {
            if (routine == null) return null;
            if (b.gameObject == null || !b.gameObject.Live)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = b, routine = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour b, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == (object)b && !c.done && which(c)) { c.done = true; coroutines.Remove(c); }
        }

        // Runs the coroutine to its next yield; a yielded IEnumerator runs nested, as the engine does.
        static void Step(Coroutine c)
        {
            c.steppedFrame = Time.frameCount;
            while (!c.done)
            {
                if (c.stack.Count == 0) { Finish(c); return; }
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(c); return; }
                if (!more) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator inner && !(y is CustomYieldInstruction)) { c.stack.Push(inner); continue; }
                c.wait = y;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
        }
        static void Finish(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
            foreach (Coroutine w in coroutines.ToArray())
                if (w.wait == c && !w.done) { w.wait = null; Step(w); }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                object w = c.wait;
                bool ready;
                if (w is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame || c.steppedFrame == Time.frameCount) ready = false;
                else if (w is WaitForSeconds) ready = Time.time >= c.resumeAt;
                else if (w is Coroutine other) ready = other.done;
                else if (w is AsyncOperation op) ready = op.isDone;
                else if (w is CustomYieldInstruction cy) { bool keep = true; Guard(() => keep = cy.keepWaiting); ready = !keep; }
                else ready = true;
                if (ready) { c.wait = null; Step(c); }
            }
        }
    }
}
