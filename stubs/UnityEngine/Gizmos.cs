// Stand-in for UnityEngine: Gizmos (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { throw new System.NotImplementedException(); }
        public static void DrawSphere(Vector3 center, float radius) { throw new System.NotImplementedException(); }
    }
}
