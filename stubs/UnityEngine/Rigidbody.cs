// Stand-in for UnityEngine: Rigidbody (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Rigidbody : Component
    {
        public Vector3 angularVelocity { get; set; }
        public Vector3 centerOfMass { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; }
        public Vector3 velocity { get; set; }
        public void AddForce(float x, float y, float z) { throw new System.NotImplementedException(); }
        public void AddForceAtPosition(Vector3 force, Vector3 position) { throw new System.NotImplementedException(); }
        public void AddTorque(Vector3 torque) { throw new System.NotImplementedException(); }
    }
}
