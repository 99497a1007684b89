// Stand-in for UnityEngine: GUILayout (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUILayout
    {
        public static void BeginArea(Rect screenRect) { throw new System.NotImplementedException(); }
        public static void BeginArea(Rect screenRect, GUIStyle style) { throw new System.NotImplementedException(); }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style) { throw new System.NotImplementedException(); }
        public static void BeginVertical(params GUILayoutOption[] options) { throw new System.NotImplementedException(); }
        public static bool Button(string text, params GUILayoutOption[] options) { throw new System.NotImplementedException(); }
        public static void EndArea() { throw new System.NotImplementedException(); }
        public static void EndHorizontal() { throw new System.NotImplementedException(); }
        public static void EndScrollView() { throw new System.NotImplementedException(); }
        public static GUILayoutOption Height(float height) { throw new System.NotImplementedException(); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { throw new System.NotImplementedException(); }
        public static void Label(string text, params GUILayoutOption[] options) { throw new System.NotImplementedException(); }
        public static GUILayoutOption Width(float width) { throw new System.NotImplementedException(); }
    }
}
