// Stand-in for Unity's UnityEngine.UI.MaskableGraphic (stubs/UnityEngine): a Graphic a Mask may clip; nothing is clipped here.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable { get; set; } = true;
    }
}
