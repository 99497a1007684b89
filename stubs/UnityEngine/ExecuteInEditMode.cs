// Stand-in for UnityEngine: ExecuteInEditMode (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class ExecuteInEditMode : System.Attribute
    {
        public ExecuteInEditMode() { }
    }
}
