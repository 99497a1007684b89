// Stand-in for UnityEngine: PrimitiveType (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PrimitiveType
    {
        Quad,
    }
}
