// Stand-in for UnityEngine: TouchScreenKeyboard (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class TouchScreenKeyboard
    {
        public bool done { get; set; }
        public static bool isSupported { get; set; }
        public string text { get; set; }
        public static TouchScreenKeyboard Open(string text) { throw new System.NotImplementedException(); }
    }
}
