// Stand-in for UnityEngine: Screen (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int height { get; set; }
        public static int sleepTimeout { get; set; }
        public static int width { get; set; }
    }
}
