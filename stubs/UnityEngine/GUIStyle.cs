// Stand-in for UnityEngine: GUIStyle (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GUIStyle
    {
        public GUIStyle() { }
        public int fontSize { get; set; }
    }
}
