// Stand-in for UnityEngine: GUILayoutOption (a width or height hint).
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
        public float width;
        public float height;
    }
}
