// Stand-in for UnityEngine: Collision (what OnCollisionEnter receives).
namespace UnityEngine
{
    public class Collision
    {
        public Collider collider { get; set; }
        public Vector3 relativeVelocity { get; set; }
    }
}
