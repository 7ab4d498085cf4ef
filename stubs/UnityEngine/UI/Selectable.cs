// Stand-in for Unity's UnityEngine.UI.Selectable (stubs/UnityEngine): interactable state (with parent CanvasGroups) and selection on press.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Interactable from its own flag and parent CanvasGroups, it takes selection on a left press;
    /// unlike Unity's Selectable, no state change tints targetGraphic.
    /// </summary>
    public class Selectable : UIBehaviour, IPointerDownHandler, ISelectHandler, IDeselectHandler
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }

        /// <summary>interactable, and no CanvasGroup above (up to one that ignores its parents) turns interaction off.</summary>
        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            for (var t = transform; t != null; t = t.parent)
                foreach (var g in t.GetComponents<CanvasGroup>())
                {
                    if (g.enabled && !g.interactable) return false;
                    if (g.enabled && g.ignoreParentGroups) return true;
                }
            return true;
        }

        public virtual void Select()
        {
            var es = EventSystem.current;
            if (!es.alreadySelecting) es.SetSelectedGameObject(gameObject);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsInteractable()) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
        }

        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnDeselect(BaseEventData eventData) { }
    }
}
