// Stand-in for UnityEngine: RenderTextureFormat (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        ARGB32,
    }
}
