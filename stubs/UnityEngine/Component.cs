// Stand-in for UnityEngine: Component (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public Camera camera { get; set; }
        public GameObject gameObject { get; set; }
        public Renderer renderer { get; set; }
        public Rigidbody rigidbody { get; set; }
        public string tag { get; set; }
        public Transform transform { get; set; }
        public T GetComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        public T GetComponentInChildren<T>() where T : Component { throw new System.NotImplementedException(); }
        public T[] GetComponentsInChildren<T>() where T : Component { throw new System.NotImplementedException(); }
    }
}
