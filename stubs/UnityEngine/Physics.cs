// Stand-in for UnityEngine: Physics (plain: integrates Rigidbodies, raises Enter messages on new overlaps, raycasts and sphere queries).
// Collider shapes are synced once per frame, after each step and on SyncTransforms or a new collider (as Unity syncs transforms to physics).
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = ~4;
        static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static List<Body> world;
        static (int, int, int) stamp;
        static int steps;

        class Body { public Collider c; public Rigidbody rb; public Vector3 min, max, sc; public float sr; }

        static bool Takes(Collider c) => c != null && c.enabled && c.gameObject.activeInHierarchy;
        internal static IEnumerable<Collider> Live() => World().Select(b => b.c).Where(Takes);

        // Every enabled collider with a shape, with its world bounds; colliders of Rigidbodies first.
        static List<Body> World()
        {
            if (world != null && stamp == (Time.frameCount, steps, Collider.created)) return world;
            stamp = (Time.frameCount, steps, Collider.created);
            world = new List<Body>();
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                var b = new Body { c = c, rb = c.attachedRigidbody, sr = -1 };
                if (c is WheelCollider || c.Shape(out b.min, out b.max, out b.sc, out b.sr)) world.Add(b);
            }
            world = world.OrderBy(x => x.rb is null).ToList();
            return world;
        }

        public static void SyncTransforms() => world = null;

        public static void Step(float dt)
        {
            // A Rigidbody does not move into a static solid collider it did not already overlap: that move is undone.
            var walls = World().Where(b => b.rb is null && !b.c.isTrigger && Takes(b.c)).ToList();
            var blocked = new List<(Body, Body)>();
            var parts = World().Where(b => !(b.rb is null) && Takes(b.c)).ToLookup(b => b.rb);
            foreach (var rb in Object.FindObjectsOfType<Rigidbody>())
            {
                var own = parts[rb].Where(b => !(b.c is WheelCollider) && !b.c.isTrigger).Select(b => b.c).ToList();
                var before = own.Select(Fresh).SelectMany(b => walls.Where(w => Overlap(b, w))).ToHashSet();
                var (p, r) = (rb.transform.position, rb.transform.rotation);
                rb.Step(dt, parts[rb].Select(b => b.c).OfType<WheelCollider>().ToList());
                var hits = own.Select(Fresh).SelectMany(b => walls.Where(w => !before.Contains(w) && Overlap(b, w)).Select(w => (b, w))).ToList();
                if (hits.Count == 0) continue;
                // A move into a new wall is undone and both linear and angular velocity are
                // zeroed, where Unity would resolve the contact and let the body slide or bounce.
                rb.transform.position = p; rb.transform.rotation = r;
                rb.velocity = rb.angularVelocity = Vector3.zero;
                blocked.AddRange(hits);
            }
            steps++;
            var bodies = World().Where(b => !(b.c is WheelCollider) && Takes(b.c)).ToList();
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Body, Body)>();
            foreach (var (a, b) in blocked)
                if (now.Add(Key(a.c, b.c)) && !overlaps.Contains(Key(a.c, b.c))) entered.Add((a, b));
            for (int i = 0; i < bodies.Count && !(bodies[i].rb is null); i++)
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    Body a = bodies[i], b = bodies[j];
                    if (ReferenceEquals(a.rb, b.rb) || !Overlap(a, b)) continue;
                    var key = Key(a.c, b.c);
                    now.Add(key);
                    if (!overlaps.Contains(key)) entered.Add((a, b));
                }
            // Unlike Unity, no message is sent while a pair stays in contact or when it separates.
            overlaps = now;
            foreach (var (a, b) in entered)
            {
                bool trigger = a.c.isTrigger || b.c.isTrigger;
                Notify(a, b, trigger);
                Notify(b, a, trigger);
            }
        }

        static (Collider, Collider) Key(Collider a, Collider b) => RuntimeHelpers.GetHashCode(a) < RuntimeHelpers.GetHashCode(b) ? (a, b) : (b, a);
        static Body Fresh(Collider c)
        {
            var b = new Body { c = c, rb = c.attachedRigidbody, sr = -1 };
            c.Shape(out b.min, out b.max, out b.sc, out b.sr);
            return b;
        }

        static void Notify(Body self, Body other, bool trigger)
        {
            if (self.c == null) return;
            object arg = trigger ? other.c : new Collision { collider = other.c, relativeVelocity = (other.rb != null ? other.rb.velocity : Vector3.zero) - (self.rb != null ? self.rb.velocity : Vector3.zero) };
            string msg = trigger ? "OnTriggerEnter" : "OnCollisionEnter";
            Engine.Send(self.c.gameObject, msg, arg);
            if (self.rb != null && self.rb.gameObject != self.c.gameObject) Engine.Send(self.rb.gameObject, msg, arg);
        }

        /// <summary>
        /// Any shape that is not a sphere is compared by its world-space axis-aligned bounds, so a
        /// rotated box covers more space here than in Unity, which tests the exact shapes.
        /// </summary>
        static bool Overlap(Body a, Body b)
        {
            if (a.sr >= 0 && b.sr >= 0) return (a.sc - b.sc).magnitude <= a.sr + b.sr;
            if (a.sr >= 0) return SphereBox(a.sc, a.sr, b.min, b.max);
            if (b.sr >= 0) return SphereBox(b.sc, b.sr, a.min, a.max);
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;
        }

        static bool SphereBox(Vector3 c, float r, Vector3 min, Vector3 max) => (Vector3.Max(min, Vector3.Min(max, c)) - c).sqrMagnitude <= r * r;

        // Does the ray pass through the box within distance (a broad test before the collider's exact one)?
        static bool RayBox(Ray ray, float distance, Vector3 min, Vector3 max)
        {
            float t0 = 0, t1 = distance;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (System.MathF.Abs(d) < 1e-9f) { if (o < min[i] || o > max[i]) return false; continue; }
                float a = (min[i] - o) / d, b = (max[i] - o) / d;
                if (a > b) (a, b) = (b, a);
                t0 = Mathf.Max(t0, a); t1 = Mathf.Min(t1, b);
                if (t0 > t1) return false;
            }
            return true;
        }

        static IEnumerable<Body> InMask(int layerMask) =>
            World().Where(b => !(b.c is WheelCollider) && Takes(b.c) && (layerMask & (1 << b.c.gameObject.layer)) != 0);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            var ray = new Ray(origin, direction);
            bool found = false;
            foreach (var b in InMask(layerMask))
                if (RayBox(ray, distance, b.min, b.max) && b.c.Intersect(ray, distance, out float d, out var n))
                {
                    found = true; distance = d;
                    hitInfo = new RaycastHit { collider = b.c, point = ray.GetPoint(d), normal = n, distance = d };
                }
            return found;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) => Raycast(origin, direction, out _, distance, layerMask);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) => Raycast(ray.origin, ray.direction, out hitInfo, distance, DefaultRaycastLayers);

        static IEnumerable<Body> InSphere(Vector3 position, float radius, int layerMask)
        {
            var sphere = new Body { sc = position, sr = radius };
            return InMask(layerMask).Where(b => Overlap(b, sphere));
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) => InSphere(position, radius, layerMask).Select(b => b.c).ToArray();
        public static bool CheckSphere(Vector3 position, float radius, int layerMask) => InSphere(position, radius, layerMask).Any();
    }
}
