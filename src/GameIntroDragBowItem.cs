/*
 * Drag handle for a bow on the intro map. Starting a drag hides the bow tip and turns off global
 * touch. Each move offsets the dragged visual and raycasts from the item's screen position. A hit
 * on the collider named "CupidCollider" hands the bow to the intro manager, turns touch back on
 * and stops any further dragging. Ending a drag normally also turns touch back on, and the
 * isCanDrag flag gates every handler.
 */
using UnityEngine;
using ZenmeNia;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class GameIntroDragBowItem : CocoUIDragButton
{
	[SerializeField]
	private GameMapIntroManager m_GameMapIntroManager;

	/// <summary>
	/// Cleared once the bow reaches the cupid; after that the drag callbacks return early and the
	/// move-back callback no longer hides the tip.
	/// </summary>
	bool isCanDrag = true;

    protected override void Start()
    {
        base.Start();
        m_OriginalScale = Vector3.one * 1.5f;
    }

	protected override void OnCCDragStart(PointerEventData eventData)
	{
		if (!isCanDrag)
			return;
		
		base.OnCCDragStart (eventData);

		m_GameMapIntroManager.HideBowTip ();
		CocoMainController.Instance.TouchEnable = false;

	}

    protected override void OnCCDragMove(PointerEventData eventData)
	{
		if (!isCanDrag)
			return;
		
        base.OnCCDragMove(eventData);

        // Adds (-100, 100) to the dragged visual's local position after the base move on every
        // drag update.
        m_DragTrans.localPosition = m_DragTrans.localPosition + new Vector3(-100, 100, 0);
        Vector3 tCameraPosition = CCTool.GetUIToScreenPos(transform.position);

        List<RaycastHit> hitList = CCCollider.GetHitList(tCameraPosition);
        if (hitList != null)
        {
            foreach (RaycastHit hit in hitList)
            {
                // Touch is turned back on here because clearing isCanDrag makes the later
                // OnCCDragEnd return before its own re-enable.
                if (hit.collider.name == "CupidCollider")
                {
					isCanDrag = false;
					m_GameMapIntroManager.AddBow();
                    CocoMainController.Instance.TouchEnable = true;
				}
            }
        }
    }

    protected override void OnCCDragEnd(PointerEventData eventData)
	{
		if (!isCanDrag)
			return;
		
        base.OnCCDragEnd(eventData);
        CocoMainController.Instance.TouchEnable = true;
    }

	protected override void OnMoveBackFinish ()
	{
		base.OnMoveBackFinish ();
		// The tip is hidden again only while the bow has not yet been delivered.
		if (isCanDrag)
		{
			m_GameMapIntroManager.HideBowTip ();
		}
	}
}
