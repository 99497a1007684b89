// Stand-in for UnityEngine: Vector2 (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public Vector2(float x, float y) { }
        public float y;
        public static implicit operator Vector3(Vector2 v) { throw new System.NotImplementedException(); }
    }
}
