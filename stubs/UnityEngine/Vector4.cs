// Stand-in for UnityEngine: Vector4 (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector4
    {
        public Vector4(float x, float y, float z, float w) { }
    }
}
