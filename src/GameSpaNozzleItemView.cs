using System;
using TabTale;
using UnityEngine;
using ZenmeNia;

/// <summary>
/// The spa's spray nozzle, the tool of the cleanser and mask steps. It shows when one of them
/// starts; dragged over the face it sprays (paints the detail layer) and cleans the face's spots
/// (SpaData.m_PaintPosList); when every spot is done the step ends.
/// </summary>
public class GameSpaNozzleItemView : GameView
{
    private const float Reach = 0.12f;
    private const float TouchRadius = 80f;

    [Inject]
    public SpaCategorySignal categorySignal { get; set; }

    [Inject]
    public SpaNextSignal nextSignal { get; set; }

    private SpaCategory m_Category;
    private Vector3 m_StartPos;
    private bool m_Dragging;

    protected override void Awake()
    {
        base.Awake();
        m_StartPos = transform.localPosition;
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        categorySignal.AddListener(OnCategory);
    }

    protected override void RemoveListeners()
    {
        categorySignal.RemoveListener(OnCategory);
        base.RemoveListeners();
    }

    private void OnCategory(SpaCategory category)
    {
        m_Category = category;
        if (category == SpaCategory.Cleanser || category == SpaCategory.Mask)
        {
            transform.localPosition = m_StartPos;
            gameObject.SetActive(true);
        }
    }

    /// <summary>Puts the nozzle away, then runs the callback.</summary>
    public void Hide(Action onHidden)
    {
        m_Dragging = false;
        transform.localPosition = m_StartPos;
        gameObject.SetActive(false);
        if (onHidden != null)
        {
            onHidden();
        }
    }

    /// <summary>Whether the touch is on the nozzle.</summary>
    public bool IsTouch()
    {
        if (!gameObject.activeInHierarchy)
        {
            return false;
        }
        Vector3 screenPos = CCTool.GetUIToScreenPos(transform.position);
        return Vector2.Distance(screenPos, Input.mousePosition) <= TouchRadius;
    }

    public void DragStart()
    {
        m_Dragging = true;
        SpaData.CharacterControl.SetEyeOpenEnable(false);
    }

    public void OnDrag(Vector2 screenPos)
    {
        if (!m_Dragging)
        {
            return;
        }
        transform.position = CCTool.GetScreenToUIWorldPos(screenPos);
        RaycastHit hit = CCCollider.GetColliderHit(SpaData.CharacterControl.HeadCollider, screenPos);
        if (hit.collider == null || SpaData.Instance.m_PaintPosList == null)
        {
            return;
        }
        CocoMakeupPaintKit kit = SpaData.CharacterControl.DetailPaintKit;
        kit.Paint(hit.textureCoord);
        SpaData.Instance.m_PaintPosList.RemoveAll(p => (p - hit.textureCoord).magnitude < Reach);
        if (SpaData.Instance.IsCleaserFinished())
        {
            m_Dragging = false;
            kit.PaintEnd();
            SpaData.CharacterControl.EraseTextures(m_Category);
            SpaData.CharacterControl.PlayFaceEffect();
            nextSignal.Dispatch(m_Category);
        }
    }

    public void DragEnd()
    {
        m_Dragging = false;
        SpaData.CharacterControl.DetailPaintKit.PaintEnd();
        SpaData.CharacterControl.SetEyeOpenEnable(true);
    }
}
