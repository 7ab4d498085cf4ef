// Stand-in for the Unity engine's Texture, Texture2D, RenderTexture and Sprite (stubs/UnityEngine): pixels kept in memory, a real PNG encoding, nothing drawn.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20, ETC_RGB4 = 34, ETC2_RGBA8 = 47, ASTC_4x4 = 48 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, DefaultHDR = 9, R8 = 16 }
    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }

    public class Texture : Object
    {
        internal int m_width, m_height;
        public virtual int width { get => m_width; set => m_width = value; }
        public virtual int height { get => m_height; set => m_height = value; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }
        public Vector2 texelSize => new Vector2(1f / Math.Max(1, width), 1f / Math.Max(1, height));
    }

    public class Texture2D : Texture
    {
        Color32[] pixels;
        public TextureFormat format { get; private set; }
        /// <summary>
        /// Always 1: no mip levels are kept, so the miplevel overloads below ignore their level and
        /// use the single pixel array.
        /// </summary>
        public int mipmapCount => 1;
        /// <summary>
        /// Builds a new 4x4 texture on each read, unlike Unity, which hands back one shared
        /// texture.
        /// </summary>
        public static Texture2D whiteTexture => Filled(new Color32(255, 255, 255, 255));
        public static Texture2D blackTexture => Filled(new Color32(0, 0, 0, 255));
        static Texture2D Filled(Color32 c) { var t = new Texture2D(4, 4); var p = t.pixels; for (var i = 0; i < p.Length; i++) p[i] = c; return t; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { Init(width, height); this.format = format; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height, format, mipmap) { }
        void Init(int w, int h) { m_width = Math.Max(0, w); m_height = Math.Max(0, h); pixels = new Color32[m_width * m_height]; }

        int Index(int x, int y)
        {
            if (wrapMode == TextureWrapMode.Repeat) { x = ((x % m_width) + m_width) % m_width; y = ((y % m_height) + m_height) % m_height; }
            else { x = Mathf.Clamp(x, 0, m_width - 1); y = Mathf.Clamp(y, 0, m_height - 1); }
            return y * m_width + x;
        }
        public Color GetPixel(int x, int y) => pixels.Length == 0 ? new Color() : (Color)pixels[Index(x, y)];
        /// <summary>
        /// No filtering: u and v pick the nearest-below pixel, e.g. u = 0.6 on a width of 4 gives
        /// floor(2.4) = 2, unlike Unity, which blends four neighbours.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) => GetPixel((int)Math.Floor(u * m_width), (int)Math.Floor(v * m_height));
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < m_width && y < m_height) pixels[y * m_width + x] = c; }
        public Color[] GetPixels() => Array.ConvertAll(pixels, p => (Color)p);
        public Color[] GetPixels(int miplevel) => GetPixels();
        public Color[] GetPixels(int x, int y, int w, int h)
        {
            var r = new Color[w * h];
            for (var j = 0; j < h; j++) for (var i = 0; i < w; i++) r[j * w + i] = pixels[(y + j) * m_width + x + i];
            return r;
        }
        public void SetPixels(Color[] colors) { for (var i = 0; i < pixels.Length && i < colors.Length; i++) pixels[i] = colors[i]; }
        public void SetPixels(Color[] colors, int miplevel) => SetPixels(colors);
        public void SetPixels(int x, int y, int w, int h, Color[] colors)
        {
            for (var j = 0; j < h; j++) for (var i = 0; i < w; i++) SetPixel(x + i, y + j, colors[j * w + i]);
        }
        public Color32[] GetPixels32() => (Color32[])pixels.Clone();
        public Color32[] GetPixels32(int miplevel) => GetPixels32();
        public void SetPixels32(Color32[] colors) { for (var i = 0; i < pixels.Length && i < colors.Length; i++) pixels[i] = colors[i]; }
        public void SetPixels32(Color32[] colors, int miplevel) => SetPixels32(colors);
        /// <summary>
        /// Always four bytes per pixel in r, g, b, a order, whatever format says, unlike Unity,
        /// which returns data in the texture's own format.
        /// </summary>
        public byte[] GetRawTextureData() { var b = new byte[pixels.Length * 4]; for (var i = 0; i < pixels.Length; i++) { b[i * 4] = pixels[i].r; b[i * 4 + 1] = pixels[i].g; b[i * 4 + 2] = pixels[i].b; b[i * 4 + 3] = pixels[i].a; } return b; }
        /// <summary>
        /// Empty: pixels are read and written directly in memory, so there is nothing to upload.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public bool Resize(int w, int h) { Init(w, h); return true; }
        public bool Resize(int w, int h, TextureFormat format, bool hasMipMap) { this.format = format; return Resize(w, h); }
        /// <summary>
        /// Does nothing; format and pixels stay as they were.
        /// </summary>
        public void Compress(bool highQuality) { }
        // Reads from the active render target: nothing is ever drawn, so the pixels are left as they are.
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        /// <summary>
        /// Only PNG is read, and only 8-bit RGB or RGBA; JPG data, which Unity also accepts,
        /// returns false and leaves the texture unchanged.
        /// </summary>
        public bool LoadImage(byte[] data) => Png.Decode(data, this);
        public bool LoadImage(byte[] data, bool markNonReadable) => LoadImage(data);
        internal void SetAll(int w, int h, Color32[] p) { m_width = w; m_height = h; pixels = p; }
        public byte[] EncodeToPNG() => Png.Encode(m_width, m_height, pixels);
        /// <summary>
        /// Returns PNG bytes; quality is ignored and no JPG encoding is done.
        /// </summary>
        public byte[] EncodeToJPG() => EncodeToPNG();
        public byte[] EncodeToJPG(int quality) => EncodeToPNG();
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTextureFormat format { get; set; }
        public int depth { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool isCreated { get; private set; }
        public RenderTexture(int width, int height, int depth) { m_width = width; m_height = height; this.depth = depth; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite) : this(width, height, depth, format) { }
        /// <summary>
        /// Only sets the flag; no pixel storage is made.
        /// </summary>
        public bool Create() { isCreated = true; return true; }
        public void Release() { isCreated = false; }
        public bool IsCreated() => isCreated;
        public void DiscardContents() { }
        /// <summary>
        /// Always makes a new texture; nothing is pooled or reused as in Unity, and
        /// ReleaseTemporary only clears the created flag.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default, RenderTextureReadWrite readWrite = RenderTextureReadWrite.Default, int antiAliasing = 1) => new RenderTexture(width, height, depthBuffer, format) { antiAliasing = antiAliasing };
        public static void ReleaseTemporary(RenderTexture temp) { temp?.Release(); }
    }

    public enum SpriteMeshType { FullRect = 0, Tight = 1 }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100;
        public Vector4 border { get; private set; }
        public Bounds bounds => new Bounds(new Vector3((rect.width / 2 - pivot.x) / pixelsPerUnit, (rect.height / 2 - pivot.y) / pixelsPerUnit), new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit));
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude) => Create(texture, rect, pivot, pixelsPerUnit, extrude, SpriteMeshType.Tight, Vector4.zero);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType) => Create(texture, rect, pivot, pixelsPerUnit, extrude, meshType, Vector4.zero);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border) =>
            new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, border = border, name = texture != null ? texture.name : "" };
    }

    // PNG: RGBA8 rows with filter 0, zlib-compressed; decoding takes the same shape (8-bit RGB/RGBA, any filter).
    internal static class Png
    {
        static readonly uint[] crcTable = MakeCrc();
        static uint[] MakeCrc() { var t = new uint[256]; for (uint n = 0; n < 256; n++) { var c = n; for (var k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; t[n] = c; } return t; }
        static uint Crc(byte[] b, int off, int len) { var c = 0xFFFFFFFFu; for (var i = off; i < off + len; i++) c = crcTable[(c ^ b[i]) & 0xFF] ^ (c >> 8); return c ^ 0xFFFFFFFFu; }
        static void BE(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }
        static void Chunk(Stream s, string type, byte[] data)
        {
            BE(s, (uint)data.Length);
            var b = new byte[4 + data.Length];
            for (var i = 0; i < 4; i++) b[i] = (byte)type[i];
            Array.Copy(data, 0, b, 4, data.Length);
            s.Write(b, 0, b.Length);
            BE(s, Crc(b, 0, b.Length));
        }
        internal static byte[] Encode(int w, int h, Color32[] px)
        {
            var ms = new MemoryStream();
            ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var ihdr = new MemoryStream(); BE(ihdr, (uint)w); BE(ihdr, (uint)h); ihdr.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
            Chunk(ms, "IHDR", ihdr.ToArray());
            var raw = new byte[(w * 4 + 1) * h];
            for (var y = 0; y < h; y++)
            {
                var row = (h - 1 - y) * w; var o = y * (w * 4 + 1) + 1;   // Unity's row 0 is the bottom; PNG's is the top
                for (var x = 0; x < w; x++) { var c = px[row + x]; raw[o++] = c.r; raw[o++] = c.g; raw[o++] = c.b; raw[o++] = c.a; }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
            Chunk(ms, "IDAT", z.ToArray());
            Chunk(ms, "IEND", new byte[0]);
            return ms.ToArray();
        }
        internal static bool Decode(byte[] data, Texture2D tex)
        {
            if (data == null || data.Length < 8 || data[0] != 137 || data[1] != 80) return false;
            int p = 8, w = 0, h = 0, ct = 0; var idat = new MemoryStream();
            while (p + 8 <= data.Length)
            {
                var len = (data[p] << 24) | (data[p + 1] << 16) | (data[p + 2] << 8) | data[p + 3];
                var type = System.Text.Encoding.ASCII.GetString(data, p + 4, 4);
                if (type == "IHDR") { w = (data[p + 8] << 24) | (data[p + 9] << 16) | (data[p + 10] << 8) | data[p + 11]; h = (data[p + 12] << 24) | (data[p + 13] << 16) | (data[p + 14] << 8) | data[p + 15]; if (data[p + 16] != 8) return false; ct = data[p + 17]; }
                else if (type == "IDAT") idat.Write(data, p + 8, len);
                p += 12 + len;
            }
            int bpp = ct == 6 ? 4 : ct == 2 ? 3 : 0;
            if (bpp == 0 || w <= 0 || h <= 0) return false;
            idat.Position = 0;
            var raw = new MemoryStream(); using (var zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.CopyTo(raw);
            var r = raw.ToArray(); int stride = w * bpp; var prev = new byte[stride]; var cur = new byte[stride]; var px = new Color32[w * h];
            for (var y = 0; y < h; y++)
            {
                int f = r[y * (stride + 1)]; Array.Copy(r, y * (stride + 1) + 1, cur, 0, stride);
                for (var i = 0; i < stride; i++)
                {
                    int a = i >= bpp ? cur[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0;
                    int add = f == 1 ? a : f == 2 ? b : f == 3 ? (a + b) / 2 : f == 4 ? Paeth(a, b, c) : 0;
                    cur[i] = (byte)(cur[i] + add);
                }
                for (var x = 0; x < w; x++) px[(h - 1 - y) * w + x] = new Color32(cur[x * bpp], cur[x * bpp + 1], cur[x * bpp + 2], bpp == 4 ? cur[x * bpp + 3] : (byte)255);
                var t = prev; prev = cur; cur = t;
            }
            tex.SetAll(w, h, px);
            return true;
        }
        static int Paeth(int a, int b, int c) { int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c); return pa <= pb && pa <= pc ? a : pb <= pc ? b : c; }
    }
}
