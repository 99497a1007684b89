// Stand-in for UnityEngine: Mathf (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;
        public static float Abs(float f) { throw new System.NotImplementedException(); }
        public static float Atan2(float y, float x) { throw new System.NotImplementedException(); }
        public static float Clamp(float value, float min, float max) { throw new System.NotImplementedException(); }
        public static int FloorToInt(float f) { throw new System.NotImplementedException(); }
        public static float Max(float a, float b) { throw new System.NotImplementedException(); }
        public static float Min(float a, float b) { throw new System.NotImplementedException(); }
        public static float Sqrt(float f) { throw new System.NotImplementedException(); }
    }
}
