// Stand-in for Unity's UnityEngine.UI.LayoutGroup (stubs/UnityEngine): keeps its settings; children are not moved.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
        public TextAnchor childAlignment { get; set; } = TextAnchor.UpperLeft;
    }
}
