// Stand-in for Unity's UnityEngine.UI.BaseMeshEffect (stubs/UnityEngine): base of the text and image effects; no mesh is made.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class BaseMeshEffect : UIBehaviour { }
}
