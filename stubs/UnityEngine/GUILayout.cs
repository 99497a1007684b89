// Stand-in for UnityEngine: GUILayout (labels and buttons are recorded by GUI; layout calls do nothing).
namespace UnityEngine
{
    public class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) => GUI.Label(text);
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.Label(text);
        public static bool Button(string text, params GUILayoutOption[] options) => GUI.Button(text);
        public static void BeginArea(Rect screenRect) { }
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void EndArea() { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        /// <summary>
        /// Returns the position unchanged; Unity returns it as the user scrolled.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style) => scrollPosition;
        public static void EndScrollView() { }
        public static GUILayoutOption Width(float width) => new GUILayoutOption { width = width };
        public static GUILayoutOption Height(float height) => new GUILayoutOption { height = height };
    }
}
