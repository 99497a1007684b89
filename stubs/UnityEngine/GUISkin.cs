// Stand-in for UnityEngine: GUISkin (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GUISkin : Object
    {
        public GUIStyle box { get; set; }
        public GUIStyle[] customStyles { get; set; }
    }
}
