using UnityEngine;
using UnityEngine.EventSystems;

namespace ZenmeNia
{
	/// <summary>
	/// A button that can also be dragged. A drag starts OnCCDragStart, each move OnCCDragMove (the
	/// dragged object, m_DragTrans, follows the pointer on the UI plane while m_EnableMove) and the end
	/// OnCCDragEnd, which sends the dragged object back to where it started and then calls
	/// OnMoveBackFinish. A click that ends a drag is dropped.
	/// </summary>
	public class CocoUIDragButton : CocoUINormalButton, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		const float MoveBackTime = 0.2f;

		/// <summary>The object the drag moves (this button when none is set).</summary>
		[SerializeField]
		protected Transform m_DragTrans;

		/// <summary>Whether the dragged object follows the pointer.</summary>
		[SerializeField]
		protected bool m_EnableMove = true;

		protected bool m_InDrag;

		protected Vector3 m_DragStartPos;

		protected override void Awake()
		{
			if (m_DragTrans == null)
				m_DragTrans = transform;
			base.Awake();
		}

		#region Drag events

		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (!IsTouchEnabled)
				return;
			m_DraggedSincePress = true;
			OnCCDragStart(eventData);
		}

		public virtual void OnDrag(PointerEventData eventData)
		{
			if (m_InDrag)
				OnCCDragMove(eventData);
		}

		public virtual void OnEndDrag(PointerEventData eventData)
		{
			if (m_InDrag)
				OnCCDragEnd(eventData);
		}

		#endregion

		protected virtual void OnCCDragStart(PointerEventData eventData)
		{
			m_InDrag = true;
			m_DragStartPos = m_DragTrans.position;
		}

		protected virtual void OnCCDragMove(PointerEventData eventData)
		{
			if (m_EnableMove)
				m_DragTrans.position = CCTool.GetScreenToUIWorldPos(eventData.position);
		}

		protected virtual void OnCCDragEnd(PointerEventData eventData)
		{
			m_InDrag = false;
			if (!m_EnableMove || m_DragTrans.position == m_DragStartPos)
			{
				OnMoveBackFinish();
				return;
			}
			LeanTween.cancel(m_DragTrans.gameObject);
			LeanTween.move(m_DragTrans.gameObject, m_DragStartPos, MoveBackTime).setOnComplete(OnMoveBackFinish);
		}

		/// <summary>The dragged object is back where the drag started.</summary>
		protected virtual void OnMoveBackFinish()
		{
		}
	}
}
