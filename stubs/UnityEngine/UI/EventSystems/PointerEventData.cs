// Stand-in for Unity's UnityEngine.EventSystems.PointerEventData (stubs/UnityEngine): one pointer's state, filled by EventHost.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { eligibleForClick = false; pointerId = -1; }

        public int pointerId;
        public Vector2 position;
        public Vector2 delta;
        public Vector2 pressPosition;
        public Vector2 scrollDelta;
        public InputButton button;
        public RaycastResult pointerCurrentRaycast;
        public RaycastResult pointerPressRaycast;
        public GameObject pointerEnter;
        public GameObject pointerPress;
        public GameObject rawPointerPress;
        public GameObject lastPress;
        public GameObject pointerDrag;
        public bool eligibleForClick;
        public bool dragging;
        public bool useDragThreshold = true;
        public int clickCount;
        public float clickTime;
        /// <summary>The camera of the canvas the press was on (null for an overlay canvas); EventHost sets it.</summary>
        public Camera pressEventCamera;
        /// <summary>
        /// This is a plain field here that stays null until something sets it, while Unity computes
        /// enterEventCamera from the current raycast's module.
        /// </summary>
        public Camera enterEventCamera;

        public bool IsPointerMoving() { return delta.sqrMagnitude > 0f; }
        public bool IsScrolling() { return scrollDelta.sqrMagnitude > 0f; }
        public override string ToString() { return "Position: " + position + " delta: " + delta + " press: " + pointerPress + " drag: " + pointerDrag; }
    }
}
