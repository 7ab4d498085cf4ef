using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZenmeNia;

/// <summary>
/// A spa tool dragged onto the face. Used as it is for the eye-bag patch (Pouch), the concealer and
/// the perfume (m_ToolCategory): dragged over the face it erases its step's layer (Pouch and
/// Concealer until their spots are done; Perfume on the first touch), and its step ends when the
/// drag that finished it ends. Other tools derive from it.
/// </summary>
public class SpaDragButton : CocoUIDragButton
{
    [Inject]
    public SpaNextSignal m_NextSingal { get; set; }

    [SerializeField]
    protected Image m_Icon;

    [SerializeField]
    private SpaCategory m_ToolCategory = SpaCategory.Pouch;

    protected bool isCanDrag = true;

    private bool m_Done;

    /// <summary>The face-treating tool behaviour is this class's own; derived tools bring theirs.</summary>
    private bool IsItemTool
    {
        get { return GetType() == typeof(SpaDragButton); }
    }

    protected Camera uiCamera
    {
        get { return CocoMainController.UICamera; }
    }

    private SpaItemData ToolData
    {
        get
        {
            if (m_ToolCategory == SpaCategory.Pouch) return SpaData.Instance.m_PouchData;
            if (m_ToolCategory == SpaCategory.Concealer) return SpaData.Instance.m_ConcealerData;
            return null;
        }
    }

    protected override void OnCCDragStart(PointerEventData eventData)
    {
        base.OnCCDragStart(eventData);
        if (!isCanDrag || !IsItemTool)
        {
            return;
        }
        SpaData.CharacterControl.FaceToCamera();
        SpaData.Instance.canDrag = false;
    }

    protected override void OnCCDragMove(PointerEventData eventData)
    {
        base.OnCCDragMove(eventData);
        if (!isCanDrag || m_Done || !IsItemTool)
        {
            return;
        }
        Transform point = m_Icon != null ? m_Icon.transform : transform;
        RaycastHit hit = CCCollider.GetColliderHit(SpaData.CharacterControl.HeadCollider, CCTool.GetUIToScreenPos(point.position));
        if (hit.collider == null)
        {
            return;
        }
        SpaItemData data = ToolData;
        if (data == null)
        {
            SpaData.CharacterControl.EraseTextures(m_ToolCategory);
            SpaData.CharacterControl.spaAnimtion.Play(SpaData.Instance.CA_Face_Perfume);
            Finish();
            return;
        }
        CocoMakeupPaintKit kit = SpaData.CharacterControl.MainPaintKit;
        kit.SetCurrentCanvasLayer(m_ToolCategory.GetPaintLayer());
        kit.Paint(hit.textureCoord);
        kit.PaintEnd();
        if (data.Check(hit.textureCoord) && data.IsFinished)
        {
            SpaData.CharacterControl.EraseTextures(m_ToolCategory);
            Finish();
        }
    }

    private void Finish()
    {
        m_Done = true;
        SpaData.CharacterControl.PlayFaceEffect();
    }

    protected override void OnCCDragEnd(PointerEventData eventData)
    {
        base.OnCCDragEnd(eventData);
        if (!IsItemTool)
        {
            return;
        }
        SpaData.Instance.canDrag = true;
        if (isCanDrag && m_Done)
        {
            isCanDrag = false;
            m_NextSingal.Dispatch(m_ToolCategory);
        }
    }
}
