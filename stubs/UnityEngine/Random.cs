// Stand-in for UnityEngine: Random (Range(int,int) excludes max, Range(float,float) includes it).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static float value => (float)(rng.Next(0, 1 << 24) / (double)((1 << 24) - 1));
        public static float Range(float min, float max) => min + (max - min) * value;
        /// <summary>
        /// Unlike Unity, max below min gives min, not a value between them.
        /// </summary>
        public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
    }
}
