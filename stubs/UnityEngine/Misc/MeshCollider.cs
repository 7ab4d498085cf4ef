// Stand-in for Unity's UnityEngine.MeshCollider (stubs/UnityEngine): rays are tested against the mesh's triangles (with the UV at the hit), or its bounds when it has none.
namespace UnityEngine
{
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>
        /// Only stored here: rays always test the mesh's triangles, whereas Unity tests a convex
        /// MeshCollider against the convex hull it builds from the mesh.
        /// </summary>
        public bool convex { get; set; }

        internal override bool LocalBox(out Vector3 c, out Vector3 s)
        {
            c = s = Vector3.zero;
            if (sharedMesh == null) return false;
            var b = sharedMesh.bounds;
            c = b.center; s = b.size;
            return true;
        }

        internal override bool Hit(Ray ray, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            var mesh = sharedMesh;
            if (mesh == null) return false;
            var tris = mesh.triangles;
            var verts = mesh.vertices;
            if (tris == null || tris.Length < 3 || verts == null || verts.Length == 0) return base.Hit(ray, out hit);
            ToLocal(ray, out var o, out var d);
            var uv = mesh.uv;
            float best = float.PositiveInfinity; int bestTri = -1; float bu = 0, bv = 0;
            for (int i = 0; i + 2 < tris.Length; i += 3)
            {
                // Moller-Trumbore; both faces count.
                Vector3 a = verts[tris[i]], e1 = verts[tris[i + 1]] - a, e2 = verts[tris[i + 2]] - a;
                Vector3 p = Vector3.Cross(d, e2);
                float det = Vector3.Dot(e1, p);
                if (Mathf.Abs(det) < 1e-12f) continue;
                float inv = 1f / det;
                Vector3 tv = o - a;
                float u = Vector3.Dot(tv, p) * inv;
                if (u < 0f || u > 1f) continue;
                Vector3 qv = Vector3.Cross(tv, e1);
                float v = Vector3.Dot(d, qv) * inv;
                if (v < 0f || u + v > 1f) continue;
                float t = Vector3.Dot(e2, qv) * inv;
                if (t >= 0f && t < best) { best = t; bestTri = i; bu = u; bv = v; }
            }
            if (bestTri < 0) return false;
            int i0 = tris[bestTri], i1 = tris[bestTri + 1], i2 = tris[bestTri + 2];
            hit = MakeHit(ray, best, Vector3.Cross(verts[i1] - verts[i0], verts[i2] - verts[i0]));
            hit.triangleIndex = bestTri / 3;
            if (uv != null && uv.Length == verts.Length) hit.textureCoord = uv[i0] * (1f - bu - bv) + uv[i1] * bu + uv[i2] * bv;
            return true;
        }
    }
}
