// Stand-in for Unity's UnityEngine.EventSystems.EventSystem (stubs/UnityEngine): selection and pointer-over state; EventHost delivers the input.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static EventSystem s_Current;
        GameObject m_Selected;
        bool m_Selecting;

        /// <summary>The enabled event system; a scene with UI always holds one, so one is made on first use when none is.</summary>
        public static EventSystem current
        {
            get
            {
                if (s_Current == null)
                {
                    var es = Object.FindObjectOfType<EventSystem>();
                    s_Current = es != null ? es : new GameObject("EventSystem").AddComponent<EventSystem>();
                }
                return s_Current;
            }
            set { s_Current = value; }
        }

        // The first enabled event system is the current one.
        void OnEnable() { if (s_Current == null) s_Current = this; }
        void OnDisable() { if (s_Current == this) s_Current = null; }

        public GameObject firstSelectedGameObject;
        public int pixelDragThreshold = 10;
        public bool sendNavigationEvents = true;
        public GameObject currentSelectedGameObject { get { return m_Selected; } }
        public bool alreadySelecting { get { return m_Selecting; } }

        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_Selecting || selected == m_Selected) return;
            m_Selecting = true;
            ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.deselectHandler);
            m_Selected = selected;
            ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.selectHandler);
            m_Selecting = false;
        }

        /// <summary>True while the host's pointer is pressed on, or dragging from, a GameObject.</summary>
        public bool IsPointerOverGameObject() { return EventHost.Over != null; }
        public bool IsPointerOverGameObject(int pointerId) { return EventHost.Over != null; }
    }
}
