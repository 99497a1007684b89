// Stand-in for UnityEngine: RigidbodyConstraints (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyConstraints
    {
        None,
    }
}
