/*
 * Category tab button that switches its icons between normal and focus sprites and recolours its
 * label on selection. It reports clicks to whoever set onButtonClick.
 */
using UnityEngine;
using ZenmeNia;
using UnityEngine.UI;
using Game;
using System;

public class RankCategoryButton : CocoUINormalButton
{
    public Action<RankCategoryButton> onButtonClick;

    [SerializeField]
    Sprite[] m_NormalSprites;

    [SerializeField]
    Sprite[] m_FocusSprites;

    [SerializeField]
    Image[] m_Icons;

    [SerializeField]
    Text m_Text;

    public RankButtonCategory m_category;
    bool isSelect;

    /// <summary>
    /// Both sprite arrays are indexed by icon position, so each must have at least as many entries
    /// as m_Icons.
    /// </summary>
    public void SetSelect(bool select)
    {
        isSelect = select;
        if (isSelect)
        {
            for (int i = 0; i < m_Icons.Length; i++)
            {
                m_Icons[i].sprite = m_FocusSprites[i];
            }

            m_Text.color = new Color32(145, 96, 31, 255);
        }
        else
        {
            for (int i = 0; i < m_Icons.Length; i++)
            {
                m_Icons[i].sprite = m_NormalSprites[i];
            }
            m_Text.color = new Color32(255, 255, 255, 255);
        }
    }

    protected override void OnClick()
    {
        base.OnClick();

        // Called without a null check, so onButtonClick must be assigned before the button can be
        // clicked.
        onButtonClick(this);
    }
}
