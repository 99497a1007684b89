// Stand-in for UnityEngine: WheelHit (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct WheelHit
    {
        public Vector3 point { get; set; }
    }
}
