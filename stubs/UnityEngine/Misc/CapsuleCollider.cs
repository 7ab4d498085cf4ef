// Stand-in for Unity's UnityEngine.CapsuleCollider (stubs/UnityEngine): rays are tested against the capsule's box.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        /// <summary>The axis the capsule runs along: 0 X, 1 Y, 2 Z.</summary>
        public int direction { get; set; } = 1;

        internal override bool LocalBox(out Vector3 c, out Vector3 s)
        {
            c = center;
            s = Vector3.one * (2f * radius);
            s[direction] = Mathf.Max(height, 2f * radius);
            return true;
        }
    }
}
