// Stand-in for Unity's UnityEngine.UI.ScrollRect (stubs/UnityEngine): drags and normalized positions move the content's RectTransform; no inertia.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public MovementType movementType { get; set; } = MovementType.Elastic;
        public float elasticity { get; set; } = 0.1f;
        public bool inertia { get; set; } = true;
        public float decelerationRate { get; set; } = 0.135f;
        public float scrollSensitivity { get; set; } = 1f;
        public Vector2 velocity { get; set; }
        [field: System.NonSerialized] public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        Vector2 m_PointerStart, m_ContentStart;
        bool m_Dragging;

        protected RectTransform viewRect { get { return viewport != null ? viewport : (RectTransform)transform; } }

        public void StopMovement() { velocity = Vector2.zero; }

        // Content and view rects in the view's space (content taken as a child of the view).
        void Bounds(out Vector2 cMin, out Vector2 cSize, out Vector2 vMin, out Vector2 vSize)
        {
            var v = viewRect.rect;
            vMin = v.min; vSize = v.size;
            var r = content.rect;
            Vector3 s = content.localScale;
            Vector2 p = content.localPosition;
            cMin = p + new Vector2(r.xMin * s.x, r.yMin * s.y);
            cSize = new Vector2(r.width * s.x, r.height * s.y);
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
        }
        public float horizontalNormalizedPosition { get { return GetNormalizedPosition(0); } set { SetNormalizedPosition(value, 0); } }
        public float verticalNormalizedPosition { get { return GetNormalizedPosition(1); } set { SetNormalizedPosition(value, 1); } }

        float GetNormalizedPosition(int axis)
        {
            if (content == null) return 0f;
            Bounds(out var cMin, out var cSize, out var vMin, out var vSize);
            if (cSize[axis] <= vSize[axis]) return vMin[axis] > cMin[axis] ? 1f : 0f;
            return (vMin[axis] - cMin[axis]) / (cSize[axis] - vSize[axis]);
        }

        void SetNormalizedPosition(float value, int axis, bool notify = true)
        {
            if (content == null) return;
            Bounds(out var cMin, out var cSize, out var vMin, out var vSize);
            if (!notify && cSize[axis] <= vSize[axis]) value = vMin[axis] > cMin[axis] ? 1f : 0f;
            float offset = vMin[axis] - value * (cSize[axis] - vSize[axis]) - cMin[axis];
            if (Mathf.Abs(offset) <= 0.01f) return;
            Vector3 p = content.localPosition;
            p[axis] += offset;
            content.localPosition = p;
            if (!notify) return;
            velocity = Vector2.zero;
            onValueChanged.Invoke(normalizedPosition);
        }

        Vector2 LocalPoint(PointerEventData e)
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, e.position, e.pressEventCamera, out var local);
            return local;
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { velocity = Vector2.zero; }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || content == null) return;
            m_PointerStart = LocalPoint(eventData);
            m_ContentStart = content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !IsActive() || content == null) return;
            var delta = LocalPoint(eventData) - m_PointerStart;
            var pos = m_ContentStart + delta;
            MoveContentTo(pos);
        }

        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; }

        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive() || content == null) return;
            Vector2 d = data.scrollDelta; d.y *= -1;
            if (vertical && !horizontal && Mathf.Abs(d.x) > Mathf.Abs(d.y)) d.y = d.x;
            if (horizontal && !vertical && Mathf.Abs(d.y) > Mathf.Abs(d.x)) d.x = d.y;
            MoveContentTo(content.anchoredPosition + d * scrollSensitivity);
        }

        // Moves along the enabled axes; Clamped keeps the content over the view.
        void MoveContentTo(Vector2 pos)
        {
            var old = content.anchoredPosition;
            if (!horizontal) pos.x = old.x;
            if (!vertical) pos.y = old.y;
            if (pos == old) return;
            content.anchoredPosition = pos;
            if (movementType == MovementType.Clamped)
                for (int axis = 0; axis < 2; axis++)
                {
                    float n = GetNormalizedPosition(axis);
                    if (n < 0f || n > 1f) SetNormalizedPosition(Mathf.Clamp01(n), axis, false);
                }
            onValueChanged.Invoke(normalizedPosition);
        }
    }
}
