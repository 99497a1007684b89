// Stand-in for UnityEngine: WWW (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class WWW : System.IDisposable
    {
        public void Dispose() { }
        public static string EscapeURL(string s) { throw new System.NotImplementedException(); }
    }
}
