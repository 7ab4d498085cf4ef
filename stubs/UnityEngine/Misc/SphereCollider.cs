// Stand-in for Unity's UnityEngine.SphereCollider (stubs/UnityEngine): a sphere rays are tested against.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal override bool LocalBox(out Vector3 c, out Vector3 s) { c = center; s = Vector3.one * (2f * radius); return true; }

        // The sphere takes the largest axis of the object's scale, as Unity's does.
        internal override bool Hit(Ray ray, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            Vector3 ls = transform.lossyScale;
            float r = radius * Mathf.Max(Mathf.Abs(ls.x), Mathf.Max(Mathf.Abs(ls.y), Mathf.Abs(ls.z)));
            Vector3 c = transform.TransformPoint(center);
            Vector3 oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction), q = Vector3.Dot(oc, oc) - r * r;
            if (q <= 0f) return false;
            float disc = b * b - q;
            if (disc < 0f) return false;
            float t = -b - Mathf.Sqrt(disc);
            if (t < 0f) return false;
            hit = new RaycastHit { distance = t, point = ray.GetPoint(t), normal = (ray.GetPoint(t) - c).normalized };
            return true;
        }
    }
}
