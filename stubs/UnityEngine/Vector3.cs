// Stand-in for UnityEngine: Vector3 (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public Vector3(float x, float y, float z) { }
        public static Vector3 back { get; set; }
        public static Vector3 forward { get; set; }
        public static Vector3 left { get; set; }
        public float magnitude { get; set; }
        public Vector3 normalized { get { throw new System.NotImplementedException(); } }
        public static Vector3 one { get; set; }
        public static Vector3 right { get; set; }
        public static Vector3 up { get; set; }
        public float x;
        public float y;
        public float z;
        public static Vector3 zero { get; set; }
        public static float Angle(Vector3 from, Vector3 to) { throw new System.NotImplementedException(); }
        public static float Distance(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public static Vector3 Lerp(Vector3 from, Vector3 to, float t) { throw new System.NotImplementedException(); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public static Vector3 operator /(Vector3 a, float d) { throw new System.NotImplementedException(); }
        public static bool operator ==(Vector3 lhs, Vector3 rhs) { throw new System.NotImplementedException(); }
        public static bool operator !=(Vector3 lhs, Vector3 rhs) { throw new System.NotImplementedException(); }
        public static Vector3 operator *(Vector3 a, float d) { throw new System.NotImplementedException(); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public static Vector3 operator -(Vector3 a) { throw new System.NotImplementedException(); }
    }
}
