/*
 * A drag handle for a sticker operation item, and pressing it marks that item selected. In free
 * mode, a drag moves m_DragTrans. The offset between the touch and the object's screen position at
 * drag start is kept, so the object does not jump to the finger. In limited mode, the handle
 * itself moves inside its parent and is clamped to a circle of radius MAX_DIS around the parent's
 * origin.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZenmeNia;

namespace Game
{
    public class ContestStickerOperateDragButton : CocoUIDragButton
    {
        public ContestStickerOperateItemView item;

        readonly int MAX_DIS = 100;
        public bool isLimitRect = false ;
        private Vector3 m_TouchStartPos;
        private Vector3 m_TempPos;
        private Vector3 m_offSet;
        readonly float OFF_DIS = 50;
        readonly float MIN_OFF_DIS = 35f;
        readonly float ORIGIN_WH = 70;
        private Vector3 m_TargetTempPos;

        protected override void OnButtonPress(bool press)
        {
            base.OnButtonPress(press);
            if (press && item != null)
            {
                item.isSelected = true;
            }
        }

        protected override void OnCCDragStart(PointerEventData eventData)
        {
            base.OnCCDragStart(eventData);
            m_TouchStartPos = eventData.position;
            m_TempPos = CCTool.GetUIToScreenPos(m_DragTrans.position);
            // Subtracting this offset on each move keeps the grab point under the finger.
            m_offSet = m_TouchStartPos - m_TempPos ;
        }

        protected override void OnCCDragMove(PointerEventData eventData)
        {
            if (!m_InDrag)
            {
                return;
            }
            if( !isLimitRect )
            {
                m_TargetTempPos = CCTool.GetScreenToUIWorldPos( eventData.position - new Vector2(m_offSet.x, m_offSet.y) );
                m_DragTrans.position = m_TargetTempPos;
                
                // OFF_DIS is scaled by the width relative to ORIGIN_WH and raised to at least
                // MIN_OFF_DIS; for example, a width of 35 gives 25, which is clamped to 35.
                float offDis = OFF_DIS * GetComponent<RectTransform>().sizeDelta.x / ORIGIN_WH;
                offDis = Mathf.Clamp(offDis, MIN_OFF_DIS, offDis);
            }
            else
            {
                var p = CCTool.GetScreenToUIWorldPos(eventData.position);
                Vector3 v = this.transform.parent.InverseTransformPoint(p);
                // Squared lengths avoid a square root; for example, (120, 0) gives 14400 > 10000,
                // so it becomes (100, 0).
                if (v.sqrMagnitude > MAX_DIS * MAX_DIS)
                {
                    v = v.normalized * MAX_DIS;
                }
                this.transform.localPosition = v;
            }
        }

        protected override void OnCCDragEnd(PointerEventData eventData)
        {
            // Only m_InDrag is cleared, without calling the base handler, so the guard in
            // OnCCDragMove ignores any later move events.
            m_InDrag = false;
        }
    }
}
