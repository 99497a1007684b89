// Stand-in for UnityEngine: Ray (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
    }
}
