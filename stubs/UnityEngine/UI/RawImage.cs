// Stand-in for Unity's UnityEngine.UI.RawImage (stubs/UnityEngine): keeps its texture and UV rect; draws nothing.
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        Texture m_Texture;
        public Texture texture { get { return m_Texture; } set { if (m_Texture != value) { m_Texture = value; SetAllDirty(); } } }
        public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public override Texture mainTexture { get { return m_Texture; } }
    }
}
