/*
 * Once started, blinks the inspector-assigned child object on and off at m_Time intervals and
 * plays an attention sound on this object at the start of each blink.
 */
using System.Collections.Generic;
using TabTale;
using ZenmeNia;
using UnityEngine;

public class DateGameWarningAutoFlash : GameView
{
    [SerializeField]
    private GameObject m_Child;

    [SerializeField]
    private float m_Time = 0.15f;

    void Start ()
    {
        StartCoroutine(AutoFlash());
    }

    /// <summary>
    /// Each pass turns the child on, waits m_Time, turns it off and waits m_Time again, so with the
    /// default 0.15 s a cycle lasts 0.3 s.
    /// </summary>
    System.Collections.IEnumerator AutoFlash()
    {
        while (true)
        {
            m_Child.SetActive(true);
            CocoAudio.PlayOnTarget(gameObject, "sound_effect/watcher_attention-2.12", false);
            yield return new WaitForSeconds(m_Time);
            m_Child.SetActive(false);
            yield return new WaitForSeconds(m_Time);
            m_Child.SetActive(true);
        }
    }

}
