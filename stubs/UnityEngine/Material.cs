// Stand-in for the Unity engine's Material and Shader (stubs/UnityEngine): a named shader and a property store, nothing rendered.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        /// <summary>
        /// Every name gives a new shader here, unlike Unity, which returns null when no shader of
        /// that name exists.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
        public static int PropertyToID(string name) { if (!ids.TryGetValue(name, out var id)) ids[name] = id = ids.Count + 1; return id; }
        internal static string NameOf(int id) { foreach (var kv in ids) if (kv.Value == id) return kv.Key; return "#" + id; }
        public int maximumLOD { get; set; }
        public bool isSupported => true;
    }

    public class Material : Object
    {
        [System.NonSerialized] Dictionary<string, object> props = new Dictionary<string, object>();
        [System.NonSerialized] HashSet<string> keywords = new HashSet<string>();
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            props = new Dictionary<string, object>(source.props); keywords = new HashSet<string>(source.keywords);
        }
        internal Material() : this((Shader)null) { }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
        T Get<T>(string n, T d) => props.TryGetValue(n, out var v) && v is T t ? t : d;
        /// <summary>
        /// Looks only at stored values plus "_Color" and "_MainTex", whereas Unity asks the shader
        /// which properties it declares.
        /// </summary>
        public bool HasProperty(string n) => props.ContainsKey(n) || n == "_Color" || n == "_MainTex";
        public bool HasProperty(int id) => HasProperty(Shader.NameOf(id));
        public void SetColor(string n, Color c) => props[n] = c;
        public void SetColor(int id, Color c) => SetColor(Shader.NameOf(id), c);
        public Color GetColor(string n) => Get(n, n == "_Color" ? Color.white : new Color());
        public Color GetColor(int id) => GetColor(Shader.NameOf(id));
        public void SetFloat(string n, float f) => props[n] = f;
        public void SetFloat(int id, float f) => SetFloat(Shader.NameOf(id), f);
        public float GetFloat(string n) => Get(n, 0f);
        public float GetFloat(int id) => GetFloat(Shader.NameOf(id));
        public void SetInt(string n, int i) => props[n] = (float)i;
        public int GetInt(string n) => (int)GetFloat(n);
        public void SetVector(string n, Vector4 v) => props[n] = v;
        public void SetVector(int id, Vector4 v) => SetVector(Shader.NameOf(id), v);
        public Vector4 GetVector(string n) => Get(n, Vector4.zero);
        public void SetTexture(string n, Texture t) => props[n] = t;
        public void SetTexture(int id, Texture t) => SetTexture(Shader.NameOf(id), t);
        public Texture GetTexture(string n) => Get<Texture>(n, null);
        public Texture GetTexture(int id) => GetTexture(Shader.NameOf(id));
        public void SetTextureOffset(string n, Vector2 v) => props[n + "_ST.offset"] = v;
        public Vector2 GetTextureOffset(string n) => Get(n + "_ST.offset", Vector2.zero);
        public void SetTextureScale(string n, Vector2 v) => props[n + "_ST.scale"] = v;
        public Vector2 GetTextureScale(string n) => Get(n + "_ST.scale", Vector2.one);
        public void EnableKeyword(string k) => keywords.Add(k);
        public void DisableKeyword(string k) => keywords.Remove(k);
        public bool IsKeywordEnabled(string k) => keywords.Contains(k);
        public void CopyPropertiesFromMaterial(Material m) { props = new Dictionary<string, object>(m.props); keywords = new HashSet<string>(m.keywords); }
        public bool SetPass(int pass) => true;
    }
}
