// Stand-in for UnityEngine: Shader (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name) { throw new System.NotImplementedException(); }
    }
}
