// Stand-in for UnityEngine: WheelCollider (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class WheelCollider : Collider
    {
        public float motorTorque { get; set; }
        public float radius { get; set; }
        public float steerAngle { get; set; }
        public float suspensionDistance { get; set; }
        public bool GetGroundHit(out WheelHit hit) { throw new System.NotImplementedException(); }
    }
}
