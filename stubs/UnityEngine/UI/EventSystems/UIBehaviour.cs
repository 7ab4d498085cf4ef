// Stand-in for Unity's UnityEngine.EventSystems.UIBehaviour (stubs/UnityEngine): base of the UI components.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
        public bool IsDestroyed() { return this == null; }
    }
}
