using System;
using UnityEngine;
using UnityEngine.EventSystems;
using ZenmeNia;

/// <summary>
/// The nose strip: dragged onto the face it sticks there (OnMoveEnd(this, true)); dragged again it
/// is peeled off into the tray slot given by PrepareRemove (OnMoveEnd(this, false)). Those drag ends
/// also run OnDragEnd; a strip dropped beside the face goes back to its stand.
/// </summary>
public class SpaNosestripButton : SpaDragButton
{
    public Action OnDragEnd;
    public Action<SpaNosestripButton, bool> OnMoveEnd;

    private bool m_OnFace;
    private Transform m_RemoveTarget;

    /// <summary>Where the strip goes once it is peeled off.</summary>
    public void PrepareRemove(Transform target)
    {
        m_RemoveTarget = target;
    }

    protected override void OnCCDragEnd(PointerEventData eventData)
    {
        base.OnCCDragEnd(eventData);
        Transform point = m_Icon != null ? m_Icon.transform : transform;
        bool stick = isCanDrag && !m_OnFace && SpaData.CharacterControl.IsTouchFace(CCTool.GetUIToScreenPos(point.position));
        if (stick)
        {
            // It stays where it was dropped, out of the tool stand that the drag's end puts away.
            LeanTween.cancel(m_DragTrans.gameObject);
            transform.SetParent(GetComponentInParent<SpaPlantControl>().transform.parent, true);
        }
        if (OnDragEnd != null && (stick || m_OnFace))
        {
            OnDragEnd();
        }
        if (!isCanDrag)
        {
            return;
        }
        if (!m_OnFace)
        {
            if (stick)
            {
                m_OnFace = true;
                if (OnMoveEnd != null)
                {
                    OnMoveEnd(this, true);
                }
            }
        }
        else
        {
            isCanDrag = false;
            if (m_RemoveTarget != null)
            {
                transform.position = m_RemoveTarget.position;
            }
            if (OnMoveEnd != null)
            {
                OnMoveEnd(this, false);
            }
        }
    }
}
