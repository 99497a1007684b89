// Stand-in for UnityEngine: Screen (a 1280x720 landscape screen; the host may set another size).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; }
    }
}
