// Stand-in for UnityEngine: TransparencySortMode (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TransparencySortMode
    {
        Orthographic,
    }
}
