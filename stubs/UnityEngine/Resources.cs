// Stand-in for UnityEngine: Resources (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { throw new System.NotImplementedException(); }
        public static Object Load(string path) { throw new System.NotImplementedException(); }
    }
}
