// Stand-in for Unity's UnityEngine.UI.Button (stubs/UnityEngine): a click on an active, interactable button invokes onClick
// (the prefab's calls, then the runtime listeners).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Selectable, IPointerClickHandler
    {
        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        // The calls a prefab sets (m_PersistentCalls) go with a copy made by Instantiate; runtime listeners stay with this button.
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
            onClick.Invoke();
        }
    }
}
