// Stand-in for UnityEngine: Gizmos (editor drawing; draws nothing).
namespace UnityEngine
{
    public sealed class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
