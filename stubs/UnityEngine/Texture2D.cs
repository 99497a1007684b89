// Stand-in for UnityEngine: Texture2D (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
    }
}
