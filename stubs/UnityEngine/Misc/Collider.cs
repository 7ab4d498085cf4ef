// Stand-in for Unity's UnityEngine.Collider (stubs/UnityEngine): a shape Physics rays are tested against; nothing is simulated.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>The shape as a box in local space; false when there is none.</summary>
        internal virtual bool LocalBox(out Vector3 center, out Vector3 size) { center = size = Vector3.zero; return false; }

        /// <summary>The world-space box around the collider.</summary>
        public Bounds bounds
        {
            get
            {
                if (!LocalBox(out var c, out var s)) return new Bounds(transform.position, Vector3.zero);
                var b = new Bounds(transform.TransformPoint(c), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(transform.TransformPoint(c + Vector3.Scale(s * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
                return b;
            }
        }

        /// <summary>The ray against this collider alone; a ray starting inside it does not hit it.</summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            if (!enabled || !gameObject.activeInHierarchy || !Hit(ray, out var hit) || hit.distance > maxDistance) return false;
            hit.collider = this;
            hitInfo = hit;
            return true;
        }

        // The ray in local space, with a direction of one world unit, so local ray parameters are world distances.
        protected void ToLocal(Ray ray, out Vector3 o, out Vector3 d)
        {
            o = transform.InverseTransformPoint(ray.origin);
            d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
        }

        protected RaycastHit MakeHit(Ray ray, float distance, Vector3 localNormal)
        {
            return new RaycastHit { distance = distance, point = ray.GetPoint(distance), normal = transform.TransformDirection(localNormal).normalized };
        }

        internal virtual bool Hit(Ray ray, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            if (!LocalBox(out var c, out var s)) return false;
            ToLocal(ray, out var o, out var d);
            if (!BoxHit(o, d, c - s * 0.5f, c + s * 0.5f, out float t, out var n)) return false;
            hit = MakeHit(ray, t, n);
            return true;
        }

        /// <summary>Slab test of a ray against an axis-aligned box; false when the ray starts inside or misses.</summary>
        internal static bool BoxHit(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float tHit, out Vector3 normal)
        {
            tHit = 0f; normal = Vector3.zero;
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            int axis = -1; float sign = 0f;
            for (int a = 0; a < 3; a++)
            {
                if (Mathf.Abs(d[a]) < 1e-9f) { if (o[a] < min[a] || o[a] > max[a]) return false; continue; }
                float t1 = (min[a] - o[a]) / d[a], t2 = (max[a] - o[a]) / d[a], sg = -1f;
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; sg = 1f; }
                if (t1 > tMin) { tMin = t1; axis = a; sign = sg; }
                if (t2 < tMax) tMax = t2;
                if (tMin > tMax) return false;
            }
            if (axis < 0 || tMin < 0f) return false;
            tHit = tMin;
            normal[axis] = sign;
            return true;
        }
    }
}
