// Stand-in for UnityEngine: GUISkin (a box style and custom styles).
namespace UnityEngine
{
    public sealed class GUISkin : Object
    {
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle[] customStyles { get; set; } = { new GUIStyle() };
    }
}
