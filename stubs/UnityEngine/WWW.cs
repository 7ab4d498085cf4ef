// Stand-in for the Unity engine's WWW (stubs/UnityEngine): a local file is read at once; any network address fails with an error (no network access).
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly byte[] data;
        public string url { get; }
        public string error { get; }
        /// <summary>
        /// Fixed values, because loading ends inside the constructor here; Unity's WWW loads
        /// asynchronously, so these change while the request runs.
        /// </summary>
        public bool isDone => true;
        public float progress => 1;
        public float uploadProgress => 1;
        public override bool keepWaiting => false;
        public WWW(string url)
        {
            this.url = url;
            var path = url;
            if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = new Uri(path).LocalPath;
            else if (path.Contains("://")) { error = "Cannot connect to destination host (no network in the stand-in)"; return; }
            if (File.Exists(path)) data = File.ReadAllBytes(path);
            else error = "File not found: " + path;
        }
        public byte[] bytes => data ?? new byte[0];
        public string text => data == null ? "" : Encoding.UTF8.GetString(data);
        public Texture2D texture { get { var t = new Texture2D(2, 2); if (data != null) t.LoadImage(data); return t; } }
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);
        public void Dispose() { }
    }
}
