// Stand-in for UnityEngine: LightShadows (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum LightShadows
    {
        Hard,
        None,
    }
}
