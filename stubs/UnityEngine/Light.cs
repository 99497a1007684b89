// Stand-in for UnityEngine: Light (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Light : Behaviour
    {
        public LightShadows shadows { get; set; }
    }
}
