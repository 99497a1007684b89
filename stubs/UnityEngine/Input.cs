// Stand-in for UnityEngine: Input (keys, touches and mouse set by the host for the coming frame).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly List<Touch> touchList = new List<Touch>();
        public static bool mouseButtonDown;
        public static Touch[] touches => touchList.ToArray();
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        internal static void Clear()
        {
            keysDown.Clear();
            touchList.Clear();
            mouseButtonDown = false;
        }
    }
}
