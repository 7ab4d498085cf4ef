/*
 * Holds a UI text field and a coroutine that animates it as a growing row of dots, like a thinking
 * indicator.
 */
using System.Collections.Generic;
using TabTale;
using ZenmeNia;
using UnityEngine;
using UnityEngine.UI;

public class DateGameThinkBubbleTextControl : MonoBehaviour 
{
    [SerializeField]
    private Text m_thinkBubblePopupText;

    private float _IntervalTime = 0.2f;

	void Start ()
    {
        
    }

    /// <summary>
    /// Loops until stopped: each pass shows empty text, then one, two and three dots, each for
    /// _IntervalTime, so with 0.2 s a full cycle takes 0.8 s.
    /// </summary>
    System.Collections.IEnumerator Anim()
    {
        while (true)
        {
            m_thinkBubblePopupText.text = string.Empty;
            yield return new WaitForSeconds(_IntervalTime);
            m_thinkBubblePopupText.text = ".";
            yield return new WaitForSeconds(_IntervalTime);
            m_thinkBubblePopupText.text = "..";
            yield return new WaitForSeconds(_IntervalTime);
            m_thinkBubblePopupText.text = "...";
            yield return new WaitForSeconds(_IntervalTime);
        }
    }
}
