// Stand-in for UnityEngine: Application (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static NetworkReachability internetReachability { get; set; }
        public static int targetFrameRate { get; set; }
        public static void OpenURL(string url) { throw new System.NotImplementedException(); }
    }
}
