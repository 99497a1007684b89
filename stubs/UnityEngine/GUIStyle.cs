// Stand-in for UnityEngine: GUIStyle (holds its settings).
namespace UnityEngine
{
    public sealed class GUIStyle
    {
        public GUIStyle() { }
        public int fontSize { get; set; }
    }
}
