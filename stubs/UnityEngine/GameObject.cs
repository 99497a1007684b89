// Stand-in for UnityEngine: GameObject (components, activation, tag and layer, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        // Unity's built-in tags and those the scripts use; the host may add more.
        public static readonly HashSet<string> Tags = new HashSet<string> { "Untagged", "Respawn", "Finish", "EditorOnly", "MainCamera", "Player", "GameController", "MenuCharacter", "CharacterSelectBack" };
        internal readonly List<Component> comps = new List<Component>();
        internal bool self = true, asset;
        internal string tagName = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }
        public Transform transform { get; }
        public GameObject gameObject => this;
        public int layer { get; set; }
        public string tag { get => tagName; set => tagName = Tags.Contains(value) ? value : throw new UnityException("Tag: " + value + " is not defined."); }
        public bool activeSelf => self;
        public bool activeInHierarchy => self && !asset && (transform.par == null || transform.par.gameObject.activeInHierarchy);
        bool Active => self && (transform.par == null || transform.par.gameObject.Active); // as activeInHierarchy, prefabs included
        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public void SetActive(bool value)
        {
            if (self == value) return;
            bool was = activeInHierarchy;
            self = value;
            Engine.Changed(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = Engine.Create(type);
            Attach(c);
            if (c is MonoBehaviour b && activeInHierarchy) Engine.TurnOn(b);
            return c;
        }
        internal void Attach(Component c)
        {
            c.gameObject = this;
            comps.Add(c);
            if (c is MonoBehaviour b && !asset) Engine.Register(b);
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in comps) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() where T : Component
        {
            foreach (var c in comps) if (c is T t) return t;
            return null;
        }
        public T GetComponentInChildren<T>() where T : Component
        {
            if (!Active) return null;
            foreach (var c in comps) if (c is T t) return t;
            foreach (var k in transform.kids) if (k.gameObject.GetComponentInChildren<T>() is T t) return t;
            return null;
        }
        public T[] GetComponentsInChildren<T>() where T : Component => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            var l = new List<T>();
            Collect(l, includeInactive);
            return l.ToArray();
        }
        void Collect<T>(List<T> l, bool all)
        {
            if (!all && !Active) return;
            foreach (var c in comps) if (c is T t) l.Add(t);
            foreach (var k in transform.kids) k.gameObject.Collect(l, all);
        }

        /// <summary>
        /// A message with no receiver is silently ignored here, while Unity's default
        /// RequireReceiver option logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null) => Engine.Send(this, methodName, value);

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var g = new GameObject(type.ToString());
            // Only a MeshRenderer is added; Unity also adds a MeshFilter holding the mesh and a
            // matching collider.
            g.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Standard"));
            return g;
        }

        // By name, or by a path of names ("A/B" ends with B under A; "/A/B" starts at a root); active objects only.
        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            foreach (var g in Engine.objects)
            {
                if (g.dead || !g.activeInHierarchy) continue;
                var t = g.transform;
                int i = parts.Length - 1;
                for (; i >= 0 && t != null && t.gameObject.name == parts[i]; i--) t = t.par;
                if (i < 0 || i == 0 && parts[0] == "" && t == null) return g;
            }
            return null;
        }
    }
}
