// Stand-in for the Unity runtime itself: the object registry, messages by reflection, coroutines, cloning and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly string[] Loop = { "FixedUpdate", "Update", "LateUpdate", "OnGUI" };
        static readonly MethodInfo Shallow = typeof(object).GetMethod("MemberwiseClone", All);
        internal static readonly List<GameObject> objects = new List<GameObject>(); // every GameObject not destroyed, prefabs too
        static readonly List<MonoBehaviour> live = new List<MonoBehaviour>(), unstarted = new List<MonoBehaviour>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static List<Action> later = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
        static double now, fixedNow;

        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static event Action BeforeFrame;
        public static void Later(Action a) => later.Add(a);
        public static void Run(float seconds) { for (int n = (int)Math.Round(seconds * 60.0); n > 0; n--) Frame(); }

        public static void Frame()
        {
            Time.frameCount++;
            // Every frame lasts exactly 1/60 s of real time and timeScale/60 s of game time,
            // unlike Unity, which measures each real frame.
            Time.realtimeSinceStartup = Time.frameCount / 60f;
            Time.deltaTime = Time.timeScale / 60f;
            now += Time.timeScale / 60.0;
            Time.time = (float)now;
            Try(BeforeFrame);
            var actions = later;
            later = new List<Action>();
            foreach (var a in actions) Try(a);
            for (bool any = true; any; )
            {
                any = false;
                for (int i = 0; i < unstarted.Count; i++)
                {
                    var b = unstarted[i];
                    if (b.dead) unstarted.RemoveAt(i--);
                    else if (b.isOn) { unstarted.RemoveAt(i--); b.started = any = true; Invoke(b, "Start"); }
                }
            }
            float dt = Time.deltaTime, f = Time.fixedDeltaTime;
            Time.deltaTime = f;
            // Nothing caps how many fixed steps one frame runs, unlike Unity, which limits
            // catch-up by maximumDeltaTime.
            while (fixedNow + f <= now + 1e-7)
            {
                fixedNow += f;
                Each(0);
                Try(() => Physics.Step(f));
            }
            Time.deltaTime = dt;
            Each(1);
            Resume(false);
            Each(2);
            GUI.BeginPass();
            // OnGUI runs once per frame here; Unity calls it several times a frame, once per event
            // such as layout and repaint.
            Each(3);
            GUI.EndPass();
            Resume(true);
            while (doomed.Count > 0)
            {
                var d = doomed.ToArray();
                doomed.Clear();
                foreach (var o in d) DestroyNow(o);
            }
            objects.RemoveAll(g => g.dead);
            live.RemoveAll(b => b.dead);
            Input.Clear();
        }

        public static void Reset()
        {
            foreach (var g in objects)
            {
                g.dead = true;
                foreach (var c in g.comps) { c.dead = true; if (c is MonoBehaviour b) b.isOn = false; }
            }
            objects.Clear(); live.Clear(); unstarted.Clear(); routines.Clear(); doomed.Clear(); later.Clear(); Exceptions.Clear();
            BeforeFrame = null;
            Resources.Clear();
            Application.OpenedURLs.Clear();
            PlayerPrefs.Unload();
            Input.Clear();
            now = fixedNow = 0;
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
        }

        // go (built inactive, wired) becomes an asset: no messages, not found, not run; clones are active unless active is false.
        public static void MakePrefab(GameObject go, bool active = true)
        {
            foreach (var g in Subtree(go)) g.asset = true;
            live.RemoveAll(b => b.gameObject.asset);
            unstarted.RemoveAll(b => b.gameObject.asset);
            go.self = active;
        }

        public static void Send(GameObject go, string method, object arg)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (var c in go.comps.ToArray())
                if (c is MonoBehaviour b && !b.dead) Invoke(b, method, arg);
        }

        public static void Broadcast(string method, params object[] args)
        {
            foreach (var b in live.ToArray())
                if (!b.dead && b.gameObject.activeInHierarchy) Invoke(b, method, args);
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        static void Try(Action a)
        {
            try { a?.Invoke(); }
            catch (Exception e) { Report(e); }
        }

        static void Each(int k)
        {
            for (int i = 0, n = live.Count; i < n && i < live.Count; i++)
            {
                var b = live[i];
                if (b.loop[k] != null && b.isOn && b.started) Try(b.loop[k]);
            }
        }

        // The method of that name, of any access level, declared on the type or the nearest base below MonoBehaviour.
        static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var k = t; m == null && k != typeof(MonoBehaviour); k = k.BaseType)
                m = k.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
            return methods[(t, name)] = m;
        }

        // Calls a message; parameters are matched as SendMessage does (none, the arguments, or all of them as one object[]).
        internal static void Invoke(MonoBehaviour b, string name, params object[] args)
        {
            var m = Method(b.GetType(), name);
            if (m == null) return;
            var ps = m.GetParameters();
            if (ps.Length == 0) args = null;
            else if (ps.Length == 1 && ps[0].ParameterType == typeof(object[]) && !(args.Length == 1 && args[0] is object[])) args = new object[] { args };
            else if (ps.Length != args.Length) return;
            // A returned IEnumerator becomes a coroutine for any message, Awake included, though
            // Unity does not run Awake as a coroutine.
            try { if (m.Invoke(b, args) is IEnumerator e) b.StartCoroutine(e); }
            catch (Exception e) { Report(e); }
        }

        internal static Component Create(Type t)
        {
            if (t.GetConstructor(All, Type.EmptyTypes) is ConstructorInfo k) return (Component)k.Invoke(null);
            var o = RuntimeHelpers.GetUninitializedObject(t); // a script with only constructors taking arguments
            for (var b = t.BaseType; ; b = b.BaseType)
                if (b.GetConstructor(All, Type.EmptyTypes) is ConstructorInfo c) { c.Invoke(o, null); return (Component)o; }
        }

        internal static void Register(MonoBehaviour b)
        {
            b.loop = Loop.Select(n => Method(b.GetType(), n) is MethodInfo m && m.GetParameters().Length == 0 && m.ReturnType == typeof(void)
                ? (Action)m.CreateDelegate(typeof(Action), b) : null).ToArray();
            live.Add(b);
            unstarted.Add(b);
        }

        internal static void TurnOn(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Invoke(b, "Awake"); }
            if (b.en && !b.isOn && !b.dead && b.gameObject.activeInHierarchy) { b.isOn = true; Invoke(b, "OnEnable"); }
        }

        internal static void TurnOff(MonoBehaviour b)
        {
            if (b.isOn) { b.isOn = false; Invoke(b, "OnDisable"); }
        }

        // Sends Awake/OnEnable or OnDisable through g's subtree after its activeInHierarchy became 'on'.
        internal static void Propagate(GameObject g, bool on)
        {
            foreach (var c in g.comps.ToArray())
                if (c is MonoBehaviour b)
                {
                    if (g.dead || g.activeInHierarchy != on) return;
                    if (on) TurnOn(b); else { b.StopAllCoroutines(); TurnOff(b); }
                }
            foreach (var t in g.transform.kids.ToArray())
                if (t.gameObject.self) Propagate(t.gameObject, on);
        }

        internal static void Changed(GameObject g, bool was)
        {
            if (g.activeInHierarchy != was) Propagate(g, !was);
        }

        static List<GameObject> Subtree(GameObject g, List<GameObject> l = null)
        {
            (l ??= new List<GameObject>()).Add(g);
            foreach (var t in g.transform.kids) Subtree(t.gameObject, l);
            return l;
        }

        internal static IEnumerable<Object> Find(Type type)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                var g = objects[i];
                if (g.dead || !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) yield return g;
                for (int j = 0; j < g.comps.Count; j++)
                    if (type.IsInstanceOfType(g.comps[j])) yield return g.comps[j];
            }
        }

        internal static void Destroy(Object o)
        {
            if (o != null && !doomed.Contains(o)) doomed.Add(o);
        }

        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            if (o is GameObject go)
            {
                var all = Subtree(go);
                var bs = all.SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToArray();
                foreach (var b in bs) { b.StopAllCoroutines(); TurnOff(b); }
                foreach (var b in bs) if (b.awoken && !b.dead) Invoke(b, "OnDestroy");
                foreach (var g in all) { g.dead = true; foreach (var c in g.comps) c.dead = true; }
                foreach (var b in bs) b.isOn = false;
                go.transform.par?.kids.Remove(go.transform);
            }
            else if (o is Component c)
            {
                // A Transform is silently kept here; Unity logs an error that a Transform cannot
                // be destroyed.
                if (c is Transform) return;
                if (c is MonoBehaviour b)
                {
                    b.StopAllCoroutines();
                    TurnOff(b);
                    if (b.awoken) Invoke(b, "OnDestroy");
                    b.isOn = false;
                }
                c.dead = true;
                c.gameObject.comps.Remove(c);
            }
            else o.dead = true;
        }

        // Instantiate: a copy of the whole hierarchy with new components, fields copied, references into it remapped.
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var go = original as GameObject ?? (original as Component)?.gameObject;
            // Objects that are neither GameObjects nor components get only a shallow memberwise
            // copy whose reference fields are shared; Unity copies them through serialization.
            if (go == null) { var o = (Object)Shallow.Invoke(original, null); o.dead = false; return o; }
            var map = new Dictionary<Object, Object>();
            var root = Copy(go, null, map);
            root.transform.lp = position ?? go.transform.position;
            root.transform.lr = rotation ?? go.transform.rotation;
            root.name = go.name + "(Clone)";
            foreach (var kv in map)
                if (kv.Key is Component c && !(c is Transform))
                    foreach (var f in Fields(c.GetType())) f.SetValue(kv.Value, CopyValue(f.GetValue(c), map, 0));
            if (root.activeInHierarchy) Propagate(root, true);
            return map[original];
        }

        static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var n = new GameObject(g.name) { layer = g.layer, tagName = g.tagName, self = g.self };
            map[g] = n;
            map[g.transform] = n.transform;
            var t = n.transform;
            t.lp = g.transform.lp; t.lr = g.transform.lr; t.ls = g.transform.ls;
            if (parent != null) { t.par = parent; parent.kids.Add(t); }
            foreach (var c in g.comps)
                if (!(c is Transform))
                {
                    var k = Create(c.GetType());
                    if (c is Behaviour b) ((Behaviour)k).en = b.en;
                    n.Attach(k);
                    map[c] = k;
                }
            foreach (var k in g.transform.kids) Copy(k.gameObject, t, map);
            return n;
        }

        // The fields Unity would serialize (public or [SerializeField]); every such field of the stand-ins' own types.
        static FieldInfo[] Fields(Type type)
        {
            if (fields.TryGetValue(type, out var r)) return r;
            var l = new List<FieldInfo>();
            for (var t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serialized(f.FieldType)
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField), false) || t.Assembly == typeof(Engine).Assembly)) l.Add(f);
            return fields[type] = l.ToArray();
        }

        static bool Serialized(Type t) =>
            t.IsArray ? t.GetArrayRank() == 1 && Serialized(t.GetElementType())
            : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? Serialized(t.GetGenericArguments()[0])
            : !typeof(Delegate).IsAssignableFrom(t) && (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
              || t.Assembly == typeof(Engine).Assembly || t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly);

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                // A null field stays null in the clone; Unity's serializer gives a null field of a
                // [Serializable] class a new default instance.
                case null: return null;
                case Object o: return map.TryGetValue(o, out var r) ? r : o;
                case Array a:
                    var na = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsValueType)
                        for (int i = 0; i < na.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                    return na;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(CopyValue(x, map, depth));
                    return nl;
            }
            var t = v.GetType();
            if (t.IsValueType || depth > 7 || !t.IsDefined(typeof(SerializableAttribute), false) || t.Assembly == typeof(object).Assembly) return v;
            var c = Shallow.Invoke(v, null); // a [Serializable] class instance: copied, as the serializer does
            foreach (var f in Fields(t)) f.SetValue(c, CopyValue(f.GetValue(v), map, depth + 1));
            return c;
        }

        internal static void Start(Coroutine c)
        {
            routines.Add(c);
            Step(c);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var c in routines.FindAll(c => c.Due(endOfFrame)))
                if (!c.done) { if (c.owner.dead) c.Stop(); else Step(c); }
            routines.RemoveAll(c => c.done);
        }

        // Runs the coroutine to its next yield and records what it waits for.
        static void Step(Coroutine c)
        {
            c.endOfFrame = false; c.until = 0; c.waitFor = null;
            while (true)
            {
                var e = c.stack[c.stack.Count - 1];
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x) { Report(x); c.Stop(); return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.RemoveAt(c.stack.Count - 1);
                    if (c.stack.Count == 0) { c.Stop(); return; }
                    continue;
                }
                c.frame = Time.frameCount;
                switch (e.Current)
                {
                    case IEnumerator n: c.stack.Add(n); continue;
                    case WaitForSeconds w: c.until = Time.time + w.seconds; return;
                    case WaitForEndOfFrame _: c.endOfFrame = true; return;
                    case Coroutine o: c.waitFor = o; return;
                    default: return; // null or anything else: the next frame
                }
            }
        }
    }
}
