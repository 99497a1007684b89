// Stand-in for UnityEngine: GUI (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUI
    {
        public static GUISkin skin { get; set; }
    }
}
