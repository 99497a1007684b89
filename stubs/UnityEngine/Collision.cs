// Stand-in for UnityEngine: Collision (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collision
    {
        public Collider collider { get; set; }
    }
}
