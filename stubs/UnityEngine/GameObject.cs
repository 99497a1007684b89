// Stand-in for UnityEngine: GameObject (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public GameObject() { }
        public GameObject(string name) { }
        public bool activeSelf { get; set; }
        public GameObject gameObject { get; set; }
        public int layer { get; set; }
        public Renderer renderer { get; set; }
        public Rigidbody rigidbody { get; set; }
        public string tag { get; set; }
        public Transform transform { get; set; }
        public T AddComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        public static GameObject CreatePrimitive(PrimitiveType type) { throw new System.NotImplementedException(); }
        public static GameObject Find(string name) { throw new System.NotImplementedException(); }
        public T GetComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        public T GetComponentInChildren<T>() where T : Component { throw new System.NotImplementedException(); }
        public T[] GetComponentsInChildren<T>() where T : Component { throw new System.NotImplementedException(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { throw new System.NotImplementedException(); }
        public void SetActive(bool value) { throw new System.NotImplementedException(); }
    }
}
