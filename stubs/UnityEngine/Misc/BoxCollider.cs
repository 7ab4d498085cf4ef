// Stand-in for Unity's UnityEngine.BoxCollider (stubs/UnityEngine): a box rays are tested against.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override bool LocalBox(out Vector3 c, out Vector3 s) { c = center; s = size; return true; }
    }
}
