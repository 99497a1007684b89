// Stand-in for UnityEngine: Object (Unity null semantics: a destroyed object == null).
using System;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool dead;
        string n;
        public string name
        {
            get => this is Component c ? c.gameObject?.n : n;
            set { if (this is Component c) c.gameObject.n = value; else n = value; }
        }
        public override string ToString() => dead ? "null" : name + " (" + GetType().FullName + ")";
        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target) { } // no scene is ever unloaded
        public static Object FindObjectOfType(Type type) => Engine.Find(type).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Find(typeof(T)).Cast<T>().ToArray();
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
        /// <summary>
        /// Only == and != treat a destroyed object as null, because Equals is not overridden and
        /// there is no bool conversion, unlike Unity.
        /// </summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xn = (object)x == null || x.dead, yn = (object)y == null || y.dead;
            return xn || yn ? xn && yn : ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
    }
}
