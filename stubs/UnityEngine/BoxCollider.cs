// Stand-in for UnityEngine: BoxCollider (an oriented box in the transform's local space).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override bool Shape(out Vector3 min, out Vector3 max, out Vector3 sphereCenter, out float sphereRadius)
        {
            sphereCenter = Vector3.zero; sphereRadius = -1;
            var c = transform.TransformPoint(center);
            var e = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                var a = center; a[i] += size[i] * 0.5f;
                var d = transform.TransformPoint(a) - c;
                e += new Vector3(System.MathF.Abs(d.x), System.MathF.Abs(d.y), System.MathF.Abs(d.z));
            }
            min = c - e; max = c + e;
            return true;
        }

        internal override bool Intersect(Ray ray, float maxDistance, out float distance, out Vector3 normal)
        {
            distance = 0; normal = Vector3.zero;
            var o = transform.InverseTransformPoint(ray.origin) - center;
            var d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            int axis = -1; float side = 0;
            for (int i = 0; i < 3; i++)
            {
                float h = size[i] * 0.5f;
                if (System.MathF.Abs(d[i]) < 1e-9f) { if (o[i] < -h || o[i] > h) return false; continue; }
                float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i], s = -1;
                if (t1 > t2) { (t1, t2) = (t2, t1); s = 1; }
                if (t1 > tMin) { tMin = t1; axis = i; side = s; }
                if (t2 < tMax) tMax = t2;
            }
            if (tMin > tMax || tMin < 0 || tMin > maxDistance || axis < 0) return false;
            var n = Vector3.zero; n[axis] = side;
            distance = tMin;
            normal = (transform.rotation * n).normalized;
            return true;
        }
    }
}
