// Stand-in for the Unity engine's Renderer, MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, MeshFilter and Mesh (stubs/UnityEngine): materials, sorting and mesh data kept; nothing drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_shared = new Material[0];
        [NonSerialized] bool instanced;
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Only checks enabled and active state, unlike Unity, where isVisible means some camera
        /// actually sees the renderer.
        /// </summary>
        public bool isVisible => enabled && go is not null && go.activeInHierarchy;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool receiveShadows { get; set; } = true;
        public int lightmapIndex { get; set; } = -1;
        /// <summary>
        /// Always a zero-size box at the transform's position; MeshRenderer and SkinnedMeshRenderer
        /// keep it, unlike Unity, which bounds the drawn mesh.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        public Material sharedMaterial { get => m_shared.Length > 0 ? m_shared[0] : null; set { if (m_shared.Length == 0) m_shared = new Material[1]; m_shared[0] = value; instanced = false; } }
        public Material[] sharedMaterials { get => (Material[])m_shared.Clone(); set { m_shared = (Material[])(value ?? new Material[0]).Clone(); instanced = false; } }
        // material / materials: the renderer's own copies, made on first use (as the engine does).
        public Material material { get { Instance(); return sharedMaterial; } set => sharedMaterial = value; }
        public Material[] materials { get { Instance(); return sharedMaterials; } set => sharedMaterials = value; }
        void Instance()
        {
            if (instanced) return;
            instanced = true;
            for (var i = 0; i < m_shared.Length; i++)
                if (m_shared[i] != null) m_shared[i] = new Material(m_shared[i]) { name = m_shared[i].name + " (Instance)" };
        }
        [NonSerialized] MaterialPropertyBlock block;
        public void SetPropertyBlock(MaterialPropertyBlock properties) => block = properties;
        public void GetPropertyBlock(MaterialPropertyBlock dest) { if (block != null) dest.CopyFrom(block); }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public Vector2 size { get; set; }
        public override Bounds bounds => sprite == null ? new Bounds(transform.position, Vector3.zero) : new Bounds(transform.TransformPoint(sprite.bounds.center), Vector3.Scale(sprite.bounds.size, transform.lossyScale));
    }

    public class SkinnedMeshRenderer : Renderer
    {
        [NonSerialized] Dictionary<int, float> weights = new Dictionary<int, float>();
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }
        public bool updateWhenOffscreen { get; set; }
        public Bounds localBounds { get; set; }
        public float GetBlendShapeWeight(int index) => weights.TryGetValue(index, out var w) ? w : 0;
        public void SetBlendShapeWeight(int index, float value) => weights[index] = value;
        /// <summary>
        /// Copies the shared mesh as it is; bones and blend shape weights are not applied, unlike
        /// Unity's skinned bake.
        /// </summary>
        public void BakeMesh(Mesh mesh) { if (sharedMesh != null) mesh.CopyFrom(sharedMesh); }
    }

    public sealed class MeshFilter : Component
    {
        [NonSerialized] bool instanced;
        Mesh m_mesh;
        public Mesh sharedMesh { get => m_mesh; set { m_mesh = value; instanced = false; } }
        public Mesh mesh
        {
            get { if (!instanced && m_mesh != null) { var m = new Mesh { name = m_mesh.name + " Instance" }; m.CopyFrom(m_mesh); m_mesh = m; instanced = true; } return m_mesh; }
            set => sharedMesh = value;
        }
    }

    public sealed class Mesh : Object
    {
        readonly List<string> blendShapes = new List<string>();
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector4[] tangents { get; set; } = new Vector4[0];
        public int vertexCount => vertices.Length;
        public int subMeshCount { get; set; } = 1;
        public Bounds bounds { get; set; }
        public int blendShapeCount => blendShapes.Count;
        public string GetBlendShapeName(int i) => blendShapes[i];
        public int GetBlendShapeIndex(string name) => blendShapes.IndexOf(name);
        /// <summary>
        /// Only the shape name is stored; weight and the delta arrays are ignored, so no frame data
        /// is kept.
        /// </summary>
        public void AddBlendShapeFrame(string name, float weight, Vector3[] dv, Vector3[] dn, Vector3[] dt) { if (!blendShapes.Contains(name)) blendShapes.Add(name); }
        /// <summary>
        /// Leaves uv2, colors32, tangents, bounds and blend shapes untouched, where Unity's Clear
        /// removes all vertex data.
        /// </summary>
        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; colors = new Color[0]; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (var v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        /// <summary>
        /// Empty here, so normals are not rebuilt from the triangles as in Unity.
        /// </summary>
        public void RecalculateNormals() { }
        public void MarkDynamic() { }
        /// <summary>
        /// The submesh index is ignored; every submesh shares one triangle list.
        /// </summary>
        public int[] GetTriangles(int submesh) => triangles;
        public void SetTriangles(int[] t, int submesh) => triangles = t;
        internal void CopyFrom(Mesh m)
        {
            vertices = (Vector3[])m.vertices.Clone(); normals = (Vector3[])m.normals.Clone(); uv = (Vector2[])m.uv.Clone(); uv2 = (Vector2[])m.uv2.Clone();
            colors = (Color[])m.colors.Clone(); triangles = (int[])m.triangles.Clone(); bounds = m.bounds;
            blendShapes.Clear(); blendShapes.AddRange(m.blendShapes);
        }
    }

    public sealed class MaterialPropertyBlock
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public void SetColor(string n, Color c) => props[n] = c;
        public void SetFloat(string n, float f) => props[n] = f;
        public void SetTexture(string n, Texture t) => props[n] = t;
        public void SetVector(string n, Vector4 v) => props[n] = v;
        public Color GetColor(string n) => props.TryGetValue(n, out var v) && v is Color c ? c : new Color();
        public float GetFloat(string n) => props.TryGetValue(n, out var v) && v is float f ? f : 0;
        public Texture GetTexture(string n) => props.TryGetValue(n, out var v) ? v as Texture : null;
        public void Clear() => props.Clear();
        public bool isEmpty => props.Count == 0;
        internal void CopyFrom(MaterialPropertyBlock o) { props.Clear(); foreach (var kv in o.props) props[kv.Key] = kv.Value; }
    }

    public struct LayerMask
    {
        int m_Mask;
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public int value { get => m_Mask; set => m_Mask = value; }
        public static implicit operator int(LayerMask m) => m.m_Mask;
        public static implicit operator LayerMask(int i) => new LayerMask { m_Mask = i };
        /// <summary>
        /// Only the six built-in layer names are known, so any project-defined layer name gives -1
        /// here.
        /// </summary>
        public static int NameToLayer(string name) { var i = Array.IndexOf(names, name); return i >= 0 && name.Length > 0 ? i : -1; }
        public static string LayerToName(int layer) => layer >= 0 && layer < names.Length ? names[layer] : "";
        public static int GetMask(params string[] layerNames) { var m = 0; foreach (var n in layerNames) { var l = NameToLayer(n); if (l >= 0) m |= 1 << l; } return m; }
    }
}
