// Stand-in for UnityEngine: Object (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        public static void Destroy(Object obj) { throw new System.NotImplementedException(); }
        public static void DestroyImmediate(Object obj) { throw new System.NotImplementedException(); }
        public static void DontDestroyOnLoad(Object target) { throw new System.NotImplementedException(); }
        public static Object FindObjectOfType(System.Type type) { throw new System.NotImplementedException(); }
        public static T[] FindObjectsOfType<T>() where T : Object { throw new System.NotImplementedException(); }
        public static T Instantiate<T>(T original) where T : Object { throw new System.NotImplementedException(); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { throw new System.NotImplementedException(); }
        public static bool operator ==(Object x, Object y) { throw new System.NotImplementedException(); }
        public static bool operator !=(Object x, Object y) { throw new System.NotImplementedException(); }
    }
}
