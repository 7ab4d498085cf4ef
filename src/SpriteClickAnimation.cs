/*
 * Plays a frame-by-frame sprite animation on this object's Image from a coroutine. Each sprite
 * shows for timeDuration, except index 6, which holds for holdDuration. The animation starts on
 * enable when autoPlayOnActive is set, resets to the first sprite on disable, and either loops
 * forever or wraps playCount more times before calling m_endAction.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class SpriteClickAnimation : MonoBehaviour
{
    public Sprite[] m_Sprites;
    [SerializeField]
    private int StartFarme = 0;
    public System.Action m_endAction;

    public float timeDuration = 0.1f;
    public float holdDuration = 1.0f;
    [SerializeField]
    private bool autoPlayOnActive = true;

    [SerializeField]
    public bool loop = true;
    [SerializeField]
    public int playCount = 2;

    void OnEnable()
    {
        if (autoPlayOnActive)
        {
            Play();
        }
    }

    void OnDisable()
    {
        Stop();
    }

    public void Play()
    {
        Transform parent = this.gameObject.transform.parent;
        // Coroutines only start on an active object, so Play does nothing while the parent, or
        // this object when it has no parent, is inactive in the hierarchy.
        if ((parent != null && parent.gameObject.activeInHierarchy) || (parent == null && this.gameObject.activeInHierarchy))
        {
            StartCoroutine(play());
        }
    }

    public void Stop()
    {
        StopAllCoroutines();

        if (m_Sprites != null && m_Sprites.Length > 0)
        {
            this.transform.GetComponent<Image>().sprite = m_Sprites[0];
        }
    }

    IEnumerator play()
    {
        int i = StartFarme;
        while (i < m_Sprites.Length)
        {
            // The seventh sprite stays up for holdDuration (1 second by default) instead of the
            // short frame time.
            if (i == 6)
            {
                (this.transform).GetComponent<Image>().sprite = m_Sprites[i];
                i++;
                yield return new WaitForSeconds(holdDuration);
            }
            else
            {
                (this.transform).GetComponent<Image>().sprite = m_Sprites[i];
                i++;
                yield return new WaitForSeconds(timeDuration);
            }
            if (loop || playCount > 0)
            {
                // With loop off and playCount 2, the sprites wrap twice (playCount 1, then 0), so
                // three passes play before m_endAction runs.
                if (i >= m_Sprites.Length)
                {
                    i = 0;
                    playCount--;
                }
            }
        }
        if (!loop && playCount <= 0 && m_endAction != null)
        {
            m_endAction();
        }
    }
}
