// Stand-in for UnityEngine: SphereCollider.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal override bool Shape(out Vector3 min, out Vector3 max, out Vector3 sphereCenter, out float sphereRadius)
        {
            sphereCenter = transform.TransformPoint(center);
            float s = 0;
            for (int i = 0; i < 3; i++)
            {
                var a = Vector3.zero; a[i] = 1;
                s = Mathf.Max(s, (transform.TransformPoint(center + a) - sphereCenter).magnitude);
            }
            sphereRadius = radius * s;
            var r = new Vector3(sphereRadius, sphereRadius, sphereRadius);
            min = sphereCenter - r; max = sphereCenter + r;
            return true;
        }

        internal override bool Intersect(Ray ray, float maxDistance, out float distance, out Vector3 normal)
        {
            distance = 0; normal = Vector3.zero;
            Shape(out _, out _, out var c, out var r);
            var oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r, disc = b * b - q;
            if (q <= 0 || disc < 0) return false;
            distance = -b - System.MathF.Sqrt(disc);
            if (distance < 0 || distance > maxDistance) return false;
            normal = (ray.GetPoint(distance) - c).normalized;
            return true;
        }
    }
}
