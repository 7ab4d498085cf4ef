using System;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

/// <summary>
/// A practice bubble of the kiss and dance scenes: it shows the current action's icon; a tap pops
/// it (OnButtonClick(true)) and sends its score as stars to the star bar.
/// </summary>
public class SmallBubbleButton : CocoUINormalButton
{
    [SerializeField]
    private Image m_Icon;

    [Inject]
    public GenerateStarSingal generateStarSingal { get; set; }

    public event Action<bool> OnButtonClick;

    private int m_Score;

    public void initButton(Sprite icon, int score)
    {
        if (m_Icon != null)
        {
            m_Icon.sprite = icon;
        }
        m_Score = score;
    }

    protected override void OnClick()
    {
        base.OnClick();
        if (OnButtonClick != null)
        {
            OnButtonClick(true);
        }
        if (generateStarSingal != null)
        {
            generateStarSingal.Dispatch(1, m_Score, CCTool.GetUIToScreenPos(transform.position));
        }
        Destroy(gameObject);
    }
}
