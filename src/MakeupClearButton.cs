/*
 * A makeup clear button bound to one TallenorMakeupCategory. SetData stores the category and
 * derives a face-area tag from it. A click dispatches injected signals, chosen by whether
 * GameMakeupData treats the category as a painting type.
 */
using UnityEngine;
using ZenmeNia;

public class MakeupClearButton : CocoUINormalButton
{
    #region Create

    /// <summary>
    /// Instantiates or creates the makeup_item_clear prefab under parent. SetData must follow,
    /// because OnClick depends on the category it sets.
    /// </summary>
    public static MakeupClearButton CreateClearButton(Transform parent)
    {
        MakeupClearButton button = CocoLoad.InstantiateOrCreate<MakeupClearButton>("prefabs/makeup_item_clear", parent, CocoLoad.TransStayOption.Non);
        return button;
    }

    public void SetData(ZenmeNia.TallenorMakeupCategory category)
    {
        CurCategory = category;
        InitTag(category);
    }

    /// <summary>
    /// Cheek keeps its own tag, the five eye categories share Eye, the two lip categories share
    /// Mouth, and any other category falls to face.
    /// </summary>
    protected void InitTag(ZenmeNia.TallenorMakeupCategory category)
    {
        switch (category)
        {
            case TallenorMakeupCategory.Cheek:
                m_ClearTag = MakeupClearTag.Cheek;
                break;
            case TallenorMakeupCategory.Eyebrow:
            case TallenorMakeupCategory.Eyecolor:
            case TallenorMakeupCategory.Eyelash:
            case TallenorMakeupCategory.Eyeline:
            case TallenorMakeupCategory.Eyeshadow:
                m_ClearTag = MakeupClearTag.Eye;
                break;
            case TallenorMakeupCategory.Lipgloss:
            case TallenorMakeupCategory.Lipstick:
                m_ClearTag = MakeupClearTag.Mouth;
                break;
            default:
                m_ClearTag = MakeupClearTag.face;
                break;
        }
    }
    #endregion

    [Inject]
    public Game.MakeupCleanItemSignal _cleanItemSignal { get; set; }

    [Inject]
    public Game.MakeupCleanDressItemSignal _cleanDressItemSignal { get; set; }

    [Inject]
    public MakeupClearSignal makeupClearSignal { get; set; }

    /// <summary>
    /// Serialized, but SetData overwrites any inspector value through InitTag.
    /// </summary>
    [SerializeField]
    private MakeupClearTag m_ClearTag;

    private TallenorMakeupCategory CurCategory;

    /// <summary>
    /// Painting categories send two signals: the clear tag for area cleaning, then the category
    /// itself. Other categories send only the dress-item signal with the category.
    /// </summary>
    protected override void OnClick()
    {
        base.OnClick();
        if (Game.GameMakeupData.IsPaintingType(CurCategory))
        {
            _cleanItemSignal.Dispatch(m_ClearTag);

            makeupClearSignal.Dispatch(CurCategory);
        }
        else
        {
            _cleanDressItemSignal.Dispatch(CurCategory);
        }
    }

    private Game.GameMakeupSceneManage manager;



}
