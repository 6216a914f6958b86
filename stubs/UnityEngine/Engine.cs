// Stand-in for Unity's engine (UnityEngine): the player loop that Unity runs for the game (lifecycle messages, frames,
// coroutines, deferred destroys, Instantiate and scene loading). The class Engine itself is stand-in-only: it is how
// the host (Play) and the tests run frames and start over.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int yieldFrame, doneFrame;
        internal double until;
        internal bool done;
    }

    /// <summary>Stand-in-only: runs the frames that Unity's player loop would run.</summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pendingScene;
        static bool loading, inFrame;
        internal static int frame;
        internal static double time;

        /// <summary>Destroys every object and forgets scenes, resources and input: a new start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject g in roots.ToArray()) DestroyNow(g);
            roots.Clear(); behaviours.Clear(); bodies.Clear(); colliders.Clear(); routines.Clear();
            destroys.Clear(); kept.Clear(); scenes.Clear(); Resources.prefabs.Clear();
            pendingScene = null; frame = 0; time = 0;
            Input.Clear();
            Application.quitRequested = false;
        }

        /// <summary>Every object of the loaded scenes, depth-first in scene order.</summary>
        public static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject r in roots.ToArray())
                foreach (GameObject g in Tree(r)) yield return g;
        }

        static IEnumerable<GameObject> Tree(GameObject g)
        {
            yield return g;
            foreach (Transform c in g.transform.children.ToArray())
                foreach (GameObject d in Tree(c.gameObject)) yield return d;
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Step();
        }

        public static void Step()
        {
            inFrame = true;
            frame++;
            time = frame * (double)FrameTime;
            behaviours.RemoveAll(b => b.IsDead);
            foreach (Behaviour b in behaviours.ToArray())
                if (b.live && b.started && !b.IsDead) Call(b, "FixedUpdate");
            Resume(true);
            Physics.Step();
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (!b.live || b.started || b.IsDead) continue;
                b.started = true;
                if (Call(b, "Start") is IEnumerator e) StartCoroutine((MonoBehaviour)b, e);
            }
            foreach (Behaviour b in behaviours.ToArray())
                if (b.live && b.started && !b.IsDead) Call(b, "Update");
            Resume(false);
            foreach (var d in destroys.ToArray())
                if (d.Value <= time + 1e-6) { destroys.Remove(d); DestroyNow(d.Key); }
            Input.EndFrame();
            inFrame = false;
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
        }

        internal static void Register(Component c)
        {
            if (c is Behaviour b) behaviours.Add(b);
            if (c is Rigidbody r) bodies.Add(r);
            if (c is Collider col) colliders.Add(col);
        }

        internal static void ActiveChanged(GameObject g, bool was)
        {
            bool now = g.activeInHierarchy;
            if (!was && now) Activate(g);
            else if (was && !now) Deactivate(g);
        }

        static void Activate(GameObject g)
        {
            if (loading || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
                if (c is Behaviour b && g.activeInHierarchy) Wake(b);
            foreach (Transform t in g.transform.children.ToArray())
                Activate(t.gameObject);
        }

        internal static void Wake(Behaviour b)
        {
            if (loading || b.IsDead) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && !b.live && b.go.activeInHierarchy) { b.live = true; Call(b, "OnEnable"); }
        }

        static void Deactivate(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
                if (c is Behaviour b && b.live) { b.live = false; Call(b, "OnDisable"); }
            foreach (Coroutine r in routines)
                if (ReferenceEquals(r.owner.go, g)) r.done = true;
            foreach (Transform t in g.transform.children.ToArray())
                Deactivate(t.gameObject);
        }

        /// <summary>Sends a message by reflection, private methods too; an exception is printed and the frame goes on.</summary>
        internal static object Call(Behaviour b, string method, params object[] args)
        {
            Type type = b.GetType();
            string key = type.FullName + "." + method + "/" + args.Length;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = type; m == null && t != null && t != typeof(Behaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (c.routine.MoveNext())
                {
                    c.wait = c.routine.Current;
                    c.yieldFrame = frame;
                    if (c.wait is WaitForSeconds w) c.until = time + w.seconds;
                    return;
                }
            }
            catch (Exception e) { Debug.LogException(e); }
            c.done = true;
            c.doneFrame = frame;
        }

        static void Resume(bool fixedStep)
        {
            routines.RemoveAll(c => c.done);
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.IsDead) { c.done = true; continue; }
                bool ready;
                if (c.wait is WaitForFixedUpdate) ready = fixedStep && frame > c.yieldFrame;
                else if (fixedStep) ready = false;
                else if (c.wait is WaitForSeconds) ready = frame > c.yieldFrame && time >= c.until - 1e-6;
                else if (c.wait is Coroutine child) ready = child.done && frame > child.doneFrame;
                else ready = frame > c.yieldFrame;
                if (ready) Advance(c);
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            destroys.Add(new KeyValuePair<Object, double>(obj, time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.IsDead) return;
            if (obj is Component c && !(obj is Transform))
            {
                if (c is Behaviour b && b.live) { b.live = false; Call(b, "OnDisable"); }
                c.dead = true;
                c.go.components.Remove(c);
                return;
            }
            GameObject g = obj as GameObject ?? ((Component)obj).gameObject;
            if (g.activeInHierarchy) Deactivate(g);
            Transform p = g.transform.parentTransform;
            if (p is null) roots.Remove(g); else p.children.Remove(g.transform);
            foreach (GameObject d in Tree(g).ToArray())
            {
                d.dead = true;
                foreach (Component x in d.components) x.dead = true;
            }
        }

        internal static void Keep(Object target)
        {
            GameObject g = target as GameObject ?? ((Component)target).gameObject;
            while (g.transform.parent != null) g = g.transform.parent.gameObject;
            kept.Add(g);
        }

        internal static void LoadScene(string sceneName)
        {
            if (inFrame) { pendingScene = sceneName; return; }
            foreach (GameObject g in roots.ToArray())
                if (!kept.Contains(g)) DestroyNow(g);
            int first = roots.Count;
            loading = true;
            try { scenes[sceneName](); }
            finally { loading = false; }
            foreach (GameObject g in roots.Skip(first).ToArray()) Activate(g);
        }

        /// <summary>Clones the whole tree; serialized fields are copied and references inside the tree point to the clones.</summary>
        internal static T Instantiate<T>(T original) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = Clone(src, map);
            clone.name = src.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            roots.Add(clone);
            Activate(clone);
            return (T)map[original];
        }

        static GameObject Clone(GameObject src, Dictionary<object, object> map)
        {
            Transform t = (Transform)Activator.CreateInstance(src.transform.GetType());
            t.localPosition = src.transform.localPosition;
            t.localRotation = src.transform.localRotation;
            t.localScale = src.transform.localScale;
            if (t is RectTransform rt) rt.sizeDelta = ((RectTransform)src.transform).sizeDelta;
            GameObject g = new GameObject(src.name, t, src.activeSelf) { tag = src.tag };
            map[src] = g;
            map[src.transform] = t;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.components.Add(n);
                Register(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cg = Clone(child.gameObject, map);
                cg.transform.parentTransform = t;
                t.children.Add(cg.transform);
            }
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Engine).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, Map(f.GetValue(from), map));
                }
            }
        }

        static object Map(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out object m)) return m;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) copy.Add(Map(e, map));
                return copy;
            }
            return v;
        }
    }
}
