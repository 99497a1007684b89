// Stand-in for UnityEngine: Mathf (float math, degrees helpers).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Mathf, this stub lacks Lerp, Round, Pow and most other members.
    /// </summary>
    public static class Mathf
    {
        public const float PI = MathF.PI;
        public const float Rad2Deg = 57.29578f;
        public const float Deg2Rad = PI / 180f;
        public static float Abs(float f) => MathF.Abs(f);
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
        public static float Sqrt(float f) => MathF.Sqrt(f);
        public static float Sign(float f) => f >= 0 ? 1 : -1;
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0, 1);
        public static int FloorToInt(float f) => (int)MathF.Floor(f);
        public static float Max(float a, float b) => a > b ? a : b;
        public static float Min(float a, float b) => a < b ? a : b;
    }
}
