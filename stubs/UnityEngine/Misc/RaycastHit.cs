// Stand-in for Unity's UnityEngine.RaycastHit (stubs/UnityEngine): where a Physics ray met a collider.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        /// <summary>The UV at the hit, for a MeshCollider whose mesh has triangles and UVs; zero otherwise.</summary>
        public Vector2 textureCoord { get; set; }
        public int triangleIndex { get; set; }
    }
}
