// Stand-in for UnityEngine: RaycastHit (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public RaycastHit() { }
        public Collider collider { get; set; }
        public Vector3 normal { get; set; }
        public Vector3 point { get; set; }
    }
}
