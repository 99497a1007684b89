// Stand-in for UnityEngine: Debug (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end) { throw new System.NotImplementedException(); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { throw new System.NotImplementedException(); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { throw new System.NotImplementedException(); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { throw new System.NotImplementedException(); }
        public static void Log(object message) { throw new System.NotImplementedException(); }
        public static void LogWarning(object message) { throw new System.NotImplementedException(); }
    }
}
