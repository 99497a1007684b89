// Stand-in for UnityEngine: Color (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Color
    {
        public float a;
        public static Color blue { get; set; }
        public static Color green { get; set; }
        public static Color magenta { get; set; }
        public static Color red { get; set; }
        public static Color yellow { get; set; }
        public static implicit operator Color(Vector4 v) { throw new System.NotImplementedException(); }
    }
}
