// Stand-in for UnityEngine: WheelCollider (drives its Rigidbody in Physics.Step; no shape of its own).
namespace UnityEngine
{
    public sealed class WheelCollider : Collider
    {
        public float motorTorque { get; set; }
        public float brakeTorque { get; set; }
        public float radius { get; set; } = 0.5f;
        public float steerAngle { get; set; }
        public float suspensionDistance { get; set; } = 0.3f;

        /// <summary>
        /// Casts a ray down on each call and takes the nearest hit within radius +
        /// suspensionDistance; Unity instead reports the contact from its last physics step.
        /// </summary>
        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit();
            var rb = attachedRigidbody;
            var down = -transform.up;
            var ray = new Ray(transform.position, down);
            float best = radius + suspensionDistance;
            bool found = false;
            foreach (var c in Physics.Live())
            {
                if (c.isTrigger || (rb != null && c.attachedRigidbody == rb)) continue;
                if (c.Intersect(ray, best, out float d, out var n))
                {
                    best = d; found = true;
                    hit = new WheelHit { point = transform.position + down * d, normal = n, collider = c };
                }
            }
            return found;
        }
    }
}
