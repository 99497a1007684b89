// Stand-in for UnityEngine: Component (a part of a GameObject; Unity 4 shortcuts to sibling components).
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Camera camera => gameObject.GetComponent<Camera>();
        public Renderer renderer => gameObject.GetComponent<Renderer>();
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
    }
}
