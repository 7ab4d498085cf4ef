// Stand-in for Unity's UnityEngine.UI.Text (stubs/UnityEngine): keeps its string and font settings; sizes are estimated, nothing is drawn.
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        string m_Text = string.Empty;

        public virtual string text { get { return m_Text; } set { value = value ?? string.Empty; if (m_Text != value) { m_Text = value; SetVerticesDirty(); SetLayoutDirty(); } } }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; } = FontStyle.Normal;
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
        public float lineSpacing { get; set; } = 1f;
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;

        // No font is loaded: a glyph is taken as half the font size wide (a full one for wide CJK glyphs), a line as the font size high.
        static readonly Regex s_Tags = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>");
        string Plain() { return supportRichText ? s_Tags.Replace(m_Text, "") : m_Text; }
        float Width(string line) { float w = 0; foreach (char c in line) w += c >= 0x2E80 ? fontSize : fontSize * 0.5f; return w; }

        /// <summary>Width of the longest line, unwrapped.</summary>
        public virtual float preferredWidth { get { float w = 0; foreach (var l in Plain().Split('\n')) w = Mathf.Max(w, Width(l)); return w; } }

        /// <summary>Height of the lines, wrapped at the RectTransform's width.</summary>
        public virtual float preferredHeight
        {
            get
            {
                var rt = rectTransform;
                float maxW = rt != null ? rt.rect.width : 0f;
                int lines = 0;
                foreach (var l in Plain().Split('\n')) lines += maxW > 0f ? Mathf.Max(1, Mathf.CeilToInt(Width(l) / maxW)) : 1;
                return lines * fontSize * lineSpacing;
            }
        }
    }
}
