// Stand-in for UnityEngine: GUI (IMGUI pass bookkeeping: what a pass drew, and buttons the host tapped).
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();
        public static List<string> Items { get; private set; } = new List<string>();
        static HashSet<string> tapped = new HashSet<string>(), pending = new HashSet<string>();

        // The host taps a button by its text; it returns true in the next pass.
        public static void Tap(string text) => pending.Add(text);
        public static void BeginPass() { Items = new List<string>(); tapped = pending; pending = new HashSet<string>(); }
        public static void EndPass() => tapped.Clear();

        internal static void Label(string text) => Items.Add("label: " + text);
        internal static bool Button(string text) { Items.Add("button: " + text); return tapped.Remove(text); }
    }
}
