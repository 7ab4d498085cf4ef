// Stand-in for the Unity engine's Resources and TextAsset (stubs/UnityEngine): text is a real file under the Resources folder; art is a blank placeholder; a prefab is read from <path>.prefab.json, an animator controller from <path>.controller.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }
        public string text { get { var b = m_bytes; var skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0; return Encoding.UTF8.GetString(b, skip, b.Length - skip); } }
        public byte[] bytes => m_bytes;
        public override string ToString() => text;
    }

    public static class Resources
    {
        internal static string root;
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        static readonly string[] textExt = { ".txt", ".json", ".bytes", ".csv", ".xml", ".html", ".htm", ".yaml", ".fnt" };
        internal static string Root => root ?? Path.Combine(AppContext.BaseDirectory, "Resources");
        internal static void ResetState() => cache.Clear();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            if (path == null) return null;
            path = path.Replace('\\', '/').Trim('/');
            if (cache.TryGetValue((path, type), out var hit) && Object.Alive(hit)) return hit;
            var o = Find(path, type);
            if (o != null) { o.name = Path.GetFileName(path); cache[(path, type)] = o; }
            return o;
        }
        static Object Find(string path, Type type)
        {
            var full = Path.Combine(Root, path);
            var prefab = full + ".prefab.json";
            if (type.IsAssignableFrom(typeof(GameObject)) && File.Exists(prefab)) return PrefabReader.Read(File.ReadAllText(prefab), path);
            if (type == typeof(RuntimeAnimatorController) && File.Exists(full + ".controller.json")) return RuntimeAnimatorController.Read(File.ReadAllText(full + ".controller.json"));
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                var file = textExt.Select(e => full + e).FirstOrDefault(File.Exists);
                if (file != null) return new TextAsset(File.ReadAllBytes(file));
                if (type == typeof(TextAsset)) return null;
            }
            if ((type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Sprite)) && File.Exists(full + ".png"))
            {
                var tex = new Texture2D(2, 2);
                if (tex.LoadImage(File.ReadAllBytes(full + ".png")))
                    return type == typeof(Sprite) ? Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)) : (Object)tex;
            }
            if (type == typeof(Object)) return null;
            if (typeof(Component).IsAssignableFrom(type))
            {
                var go = type.IsAssignableFrom(typeof(GameObject)) ? null : (File.Exists(prefab) ? (GameObject)PrefabReader.Read(File.ReadAllText(prefab), path) : null);
                return go?.GetComponent(type);
            }
            // Where Unity returns null for a path with no asset, types reaching this line get a
            // blank object instead.
            return Placeholder(type, path);
        }
        // Missing art: a blank object of the asked type, named after its path.
        internal static Object Placeholder(Type type, string path)
        {
            if (type == typeof(GameObject)) return new GameObject(Path.GetFileName(path), false);
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(2, 2);
            if (type == typeof(Sprite)) { var t = new Texture2D(2, 2) { name = Path.GetFileName(path) }; return Sprite.Create(t, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f)); }
            if (type.IsAbstract || type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null && !typeof(ScriptableObject).IsAssignableFrom(type)) return null;
            return typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateInstance(type) : (Object)Activator.CreateInstance(type, true);
        }

        public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        public static Object[] LoadAll(string path, Type type)
        {
            path = (path ?? "").Replace('\\', '/').Trim('/');
            var dir = Path.Combine(Root, path);
            var list = new List<Object>();
            if (Directory.Exists(dir))
                foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    var rel = Path.GetRelativePath(Root, f).Replace('\\', '/');
                    rel = rel.EndsWith(".prefab.json") ? rel.Substring(0, rel.Length - 12) : Path.ChangeExtension(rel, null);
                    var o = Load(rel, type);
                    if (o != null && type.IsInstanceOfType(o) && !list.Contains(o)) list.Add(o);
                }
            else if (type != typeof(TextAsset) && type != typeof(Object) && type != typeof(GameObject))
            {
                var o = Load(path, type);
                if (o != null) list.Add(o);
            }
            return list.ToArray();
        }
        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        /// <summary>
        /// The asset is loaded during this call and the request is completed before it is returned,
        /// unlike Unity, which loads it over later frames.
        /// </summary>
        public static ResourceRequest LoadAsync(string path, Type type) { var r = new ResourceRequest { m_asset = Load(path, type) }; r.Complete(); return r; }
        public static void UnloadAsset(Object asset) { foreach (var k in cache.Where(kv => ReferenceEquals(kv.Value, asset)).Select(kv => kv.Key).ToList()) cache.Remove(k); }
        /// <summary>
        /// Frees nothing; the cache keeps every loaded asset until UnloadAsset or ResetState.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
        /// <summary>
        /// Gives a placeholder, never a real built-in asset as Unity does.
        /// </summary>
        public static T GetBuiltinResource<T>(string path) where T : Object => (T)Placeholder(typeof(T), path);
        public static Object[] FindObjectsOfTypeAll(Type type) => Object.FindObjectsOfType(type);
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.FindObjectsOfType<T>();
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_asset;
        public Object asset => m_asset;
    }
}
