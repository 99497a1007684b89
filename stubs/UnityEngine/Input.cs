// Stand-in for UnityEngine: Input (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static Touch[] touches { get; set; }
        public static bool GetKeyDown(KeyCode key) { throw new System.NotImplementedException(); }
    }
}
