// Stand-in for UnityEngine: SerializeField (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class SerializeField : System.Attribute
    {
        public SerializeField() { }
    }
}
