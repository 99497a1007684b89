// Stand-in for UnityEngine: WheelHit (the ground contact of a WheelCollider).
namespace UnityEngine
{
    public struct WheelHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Collider collider { get; set; }
    }
}
