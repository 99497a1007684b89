// Stand-in for UnityEngine: Collider (base of the shapes Physics tests).
namespace UnityEngine
{
    public class Collider : Component
    {
        internal static int created; // a new collider makes Physics sync at its next query
        public Collider() { created++; }
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    var rb = t.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        // World shape for Physics: an axis-aligned box (min, max), or a sphere when radius >= 0.
        internal virtual bool Shape(out Vector3 min, out Vector3 max, out Vector3 sphereCenter, out float sphereRadius)
        {
            min = max = sphereCenter = Vector3.zero; sphereRadius = -1;
            return false;
        }
        // Distance along a normalized ray to the first entry point, or false (a ray starting inside misses).
        internal virtual bool Intersect(Ray ray, float maxDistance, out float distance, out Vector3 normal)
        {
            distance = 0; normal = Vector3.zero;
            return false;
        }
    }
}
