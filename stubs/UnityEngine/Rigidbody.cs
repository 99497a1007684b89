// Stand-in for UnityEngine: Rigidbody (integrated by Physics.Step; driven by the enabled WheelColliders under it).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public Vector3 centerOfMass { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; }
        public float mass { get; set; } = 1;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        Vector3 force, torque;

        public void AddForce(float x, float y, float z) => force += new Vector3(x, y, z);
        public void AddTorque(Vector3 t) => torque += t;
        public void AddForceAtPosition(Vector3 f, Vector3 position)
        {
            force += f;
            torque += Vector3.Cross(position - transform.TransformPoint(centerOfMass), f);
        }

        internal void Step(float dt, List<WheelCollider> wheels)
        {
            if (isKinematic) { force = torque = Vector3.zero; return; }
            // useGravity is never read, so unlike Unity no gravity is added.
            var v = velocity + force / mass * dt;
            // Torque is divided by mass alone, not by Unity's inertia tensor.
            var w = angularVelocity + torque / mass * dt;
            force = torque = Vector3.zero;
            if (wheels.Count > 0)
            {
                // full grip: the car moves along its forward, stays level, and turns like a bicycle model
                var fwd = transform.forward;
                float speed = Vector3.Dot(v, fwd), push = 0, brake = 0, steer = 0, span = 1;
                foreach (var wc in wheels)
                {
                    push += wc.motorTorque / wc.radius;
                    brake += wc.brakeTorque / wc.radius;
                    if (Mathf.Abs(wc.steerAngle) > Mathf.Abs(steer)) steer = wc.steerAngle;
                    span = Mathf.Max(span, 2 * Mathf.Abs(transform.InverseTransformPoint(wc.transform.position).z));
                }
                speed += push / mass * dt;
                float slow = (brake / mass + (push == 0 ? RollingResistance : 0)) * dt;
                speed = Mathf.Abs(speed) <= slow ? 0 : speed - Mathf.Sign(speed) * slow;
                w = new Vector3(0, speed * System.MathF.Tan(steer * Mathf.Deg2Rad) / span, 0);
                // Sideways and vertical speed are dropped, unlike Unity's wheel friction and
                // suspension.
                v = Quaternion.AngleAxis(w.y * dt * Mathf.Rad2Deg, Vector3.up) * fwd * speed;
            }
            v *= 1 / (1 + drag * dt);
            w *= 1 / (1 + angularDrag * dt);
            for (int i = 0; i < 3; i++)
            {
                if (((int)constraints & (2 << i)) != 0) v[i] = 0;
                if (((int)constraints & (16 << i)) != 0) w[i] = 0;
            }
            velocity = v;
            angularVelocity = w;
            transform.position += v * dt;
            if (w.sqrMagnitude > 0) transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * transform.rotation;
        }
        const float RollingResistance = 5f;
    }
}
