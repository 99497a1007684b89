// Stand-in for UnityEngine: Quaternion (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; set; }
        public float x;
        public float z;
        public static Quaternion Euler(Vector3 euler) { throw new System.NotImplementedException(); }
        public static Quaternion Euler(float x, float y, float z) { throw new System.NotImplementedException(); }
        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) { throw new System.NotImplementedException(); }
        public static Quaternion Lerp(Quaternion from, Quaternion to, float t) { throw new System.NotImplementedException(); }
        public static Vector3 operator *(Quaternion rotation, Vector3 point) { throw new System.NotImplementedException(); }
    }
}
