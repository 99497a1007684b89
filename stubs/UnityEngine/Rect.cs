// Stand-in for UnityEngine: Rect (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Rect
    {
        public Rect() { }
        public Rect(float left, float top, float width, float height) { }
        public float xMax { get; set; }
        public float xMin { get; set; }
        public float yMax { get; set; }
        public float yMin { get; set; }
        public static bool operator ==(Rect lhs, Rect rhs) { throw new System.NotImplementedException(); }
        public static bool operator !=(Rect lhs, Rect rhs) { throw new System.NotImplementedException(); }
    }
}
