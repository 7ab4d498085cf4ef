// Stand-in for the Unity engine's RectTransform (stubs/UnityEngine): anchors, pivot, size and the rect computed from the parent rect.
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }

        Vector2 m_anchorMin = new Vector2(0.5f, 0.5f), m_anchorMax = new Vector2(0.5f, 0.5f), m_pivot = new Vector2(0.5f, 0.5f);
        Vector2 m_sizeDelta = new Vector2(100, 100), m_anchoredPosition;
        float m_z;

        public Vector2 anchorMin { get => m_anchorMin; set { m_anchorMin = value; hasChanged = true; } }
        public Vector2 anchorMax { get => m_anchorMax; set { m_anchorMax = value; hasChanged = true; } }
        public Vector2 pivot { get => m_pivot; set { m_pivot = value; hasChanged = true; } }
        public Vector2 sizeDelta { get => m_sizeDelta; set { m_sizeDelta = value; hasChanged = true; } }
        public Vector2 anchoredPosition { get => m_anchoredPosition; set { m_anchoredPosition = value; hasChanged = true; } }
        public Vector3 anchoredPosition3D { get => new Vector3(m_anchoredPosition.x, m_anchoredPosition.y, m_z); set { anchoredPosition = value; m_z = value.z; } }

        Rect ParentRect => m_parent is RectTransform p ? p.rect : new Rect();
        Vector2 AnchorSpan => Vector2.Scale(ParentRect.size, m_anchorMax - m_anchorMin);
        Vector2 AnchorRef { get { var pr = ParentRect; return pr.min + Vector2.Scale(pr.size, m_anchorMin + Vector2.Scale(m_anchorMax - m_anchorMin, m_pivot)); } }

        internal override Vector3 LocalPos
        {
            get { var p = AnchorRef + m_anchoredPosition; return new Vector3(p.x, p.y, m_z); }
            set { m_anchoredPosition = (Vector2)value - AnchorRef; m_z = value.z; }
        }

        public Rect rect
        {
            get
            {
                var size = m_sizeDelta + AnchorSpan;
                return new Rect(-m_pivot.x * size.x, -m_pivot.y * size.y, size.x, size.y);
            }
        }
        public Vector2 offsetMin
        {
            get => m_anchoredPosition - Vector2.Scale(m_sizeDelta, m_pivot);
            set { var d = value - offsetMin; sizeDelta = m_sizeDelta - d; anchoredPosition = m_anchoredPosition + Vector2.Scale(d, Vector2.one - m_pivot); }
        }
        public Vector2 offsetMax
        {
            get => m_anchoredPosition + Vector2.Scale(m_sizeDelta, Vector2.one - m_pivot);
            set { var d = value - offsetMax; sizeDelta = m_sizeDelta + d; anchoredPosition = m_anchoredPosition + Vector2.Scale(d, m_pivot); }
        }
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            var i = (int)axis; var sd = m_sizeDelta;
            sd[i] = size - AnchorSpan[i];
            sizeDelta = sd;
        }
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            float a = end ? 1 : 0;
            Vector2 mn = m_anchorMin, mx = m_anchorMax, sd = m_sizeDelta, ap = m_anchoredPosition;
            mn[axis] = a; mx[axis] = a; sd[axis] = size;
            ap[axis] = end ? -inset - size * (1 - m_pivot[axis]) : inset + size * m_pivot[axis];
            anchorMin = mn; anchorMax = mx; sizeDelta = sd; anchoredPosition = ap;
        }
        /// <summary>
        /// Writes four corners without checking the array, so a null or shorter array throws here,
        /// where Unity logs an error instead.
        /// </summary>
        public void GetLocalCorners(Vector3[] corners)
        {
            var r = rect;
            corners[0] = new Vector3(r.xMin, r.yMin); corners[1] = new Vector3(r.xMin, r.yMax);
            corners[2] = new Vector3(r.xMax, r.yMax); corners[3] = new Vector3(r.xMax, r.yMin);
        }
        public void GetWorldCorners(Vector3[] corners)
        {
            GetLocalCorners(corners);
            for (var i = 0; i < 4; i++) corners[i] = TransformPoint(corners[i]);
        }
        /// <summary>
        /// Empty in this stub: rect is recomputed from the fields on every read, so there is
        /// nothing to refresh.
        /// </summary>
        public void ForceUpdateRectTransforms() { }
    }
}
