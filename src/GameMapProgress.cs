/*
 * Pushes a fill amount, a label and a level number to up to three UI elements, skipping any that
 * are unassigned, and reads the fill back.
 */
using ZenmeNia;
using TabTale;
using UnityEngine;
using UnityEngine.UI;

public class GameMapProgress : GameView
{
    [SerializeField]
    private Image m_progress;

    [SerializeField]
    private Text m_text;

    [SerializeField]
    private Text m_level;

    public void SetValue(float value, string text, int level)
    {
        if(m_progress != null)
        {
            m_progress.fillAmount = value;
        }
        if(m_text != null)
        {
            m_text.text = text;
        }
        if(m_level != null)
        {
            m_level.text = level.ToString();
        }
    }

    public float GetValue()
    {
        // Unlike SetValue, this has no null check, so m_progress must be assigned.
        return m_progress.fillAmount;
    }
}
