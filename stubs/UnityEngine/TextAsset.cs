// Stand-in for UnityEngine: TextAsset (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; set; }
    }
}
