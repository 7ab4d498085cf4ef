using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ZenmeNia
{
	/// <summary>
	/// A drag button in a scroll list. A drag's direction (CurMoveType) is taken when it starts: one
	/// along m_DefaultDragType drags the button (OnStartDarg, then the drag button's steps); any other
	/// scrolls the ScrollRect the button is in (the drag is handed to it).
	/// </summary>
	public class TallenorScrollDragButton : CocoUIDragButton
	{
		/// <summary>The direction that drags the button out of the list.</summary>
		[SerializeField]
		protected CocoDragMoveType m_DefaultDragType = CocoDragMoveType.Vertical;

		ScrollRect m_ScrollRect;

		/// <summary>The direction of the drag going on.</summary>
		protected CocoDragMoveType CurMoveType { get; set; }

		ScrollRect ParentScrollRect
		{
			get
			{
				if (m_ScrollRect == null && transform.parent != null)
					m_ScrollRect = transform.parent.GetComponentInParent<ScrollRect>();
				return m_ScrollRect;
			}
		}

		protected override void OnCCDragStart(PointerEventData eventData)
		{
			Vector2 move = eventData.position - eventData.pressPosition;
			if (move == Vector2.zero)
				move = eventData.delta;
			CurMoveType = Mathf.Abs(move.x) > Mathf.Abs(move.y) ? CocoDragMoveType.Horizontal : CocoDragMoveType.Vertical;
			if (CurMoveType == m_DefaultDragType)
			{
				base.OnCCDragStart(eventData);
				OnStartDarg();
			}
			else
			{
				m_InDrag = true;
				if (ParentScrollRect != null)
					ParentScrollRect.OnBeginDrag(eventData);
			}
		}

		protected override void OnCCDragMove(PointerEventData eventData)
		{
			if (CurMoveType == m_DefaultDragType)
				base.OnCCDragMove(eventData);
			else if (ParentScrollRect != null)
				ParentScrollRect.OnDrag(eventData);
		}

		protected override void OnCCDragEnd(PointerEventData eventData)
		{
			if (CurMoveType == m_DefaultDragType)
				base.OnCCDragEnd(eventData);
			else
			{
				m_InDrag = false;
				if (ParentScrollRect != null)
					ParentScrollRect.OnEndDrag(eventData);
			}
			CurMoveType = CocoDragMoveType.None;
		}

		/// <summary>A drag of the button itself (not of the list) starts.</summary>
		protected virtual void OnStartDarg()
		{
		}
	}
}
