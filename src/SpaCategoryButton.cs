/*
 * Builds a spa step's tab from a prefab, names it after the step, loads its icon from the
 * lowercased step name, and starts it unselected. A click goes to the single handler in
 * onCategoryClick, which receives the button itself so it can read Category.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

/// <summary>A spa step's tab ("UI/button/SpaCategoryButton"): its icon, selected look, and the click handed to the category strip.</summary>
public class SpaCategoryButton : CocoUINormalButton
{
    [SerializeField]
    private Image m_Icon;

    [SerializeField]
    private GameObject m_Selected;

    public Action<SpaCategoryButton> onCategoryClick;

    public SpaCategory Category { get; private set; }

    public static SpaCategoryButton Create(SpaCategory category, Transform parent)
    {
        SpaCategoryButton button = CocoLoad.InstantiateOrCreate<SpaCategoryButton>("UI/button/SpaCategoryButton", parent, CocoLoad.TransStayOption.Non);
        button.Category = category;
        button.name = category.ToString();
        // For example, Steam loads "spa/category/steam".
        TallenorSprite.SetSprite(button.m_Icon, "spa/category/" + category.ToString().ToLower());
        button.SetUnSelected();
        return button;
    }

    public void SetSelected()
    {
        if (m_Selected != null)
        {
            m_Selected.SetActive(true);
        }
    }

    public void SetUnSelected()
    {
        if (m_Selected != null)
        {
            m_Selected.SetActive(false);
        }
    }

    protected override void OnClick()
    {
        base.OnClick();
        // The base click runs first; with no handler assigned, nothing more happens.
        if (onCategoryClick != null)
        {
            onCategoryClick(this);
        }
    }
}
