/*
 * Loading screen for scene changes: TransitionInAsync fills m_FillImage to 0.3 and
 * TransitionOutAsync carries it on to 1, then plays the loadingAni clip, while Update cycles
 * trailing dots under the text.
 */
using UnityEngine;
using ZenmeNia;
using System.Collections;

public class GameSceneTransiotion : CocoSceneTransitionBase {

    [SerializeField]
    public Animation loadingAni;

    [SerializeField]
    private UnityEngine.UI.Image m_FillImage;

    [SerializeField]
    private UnityEngine.UI.Text loadingSpot;

    private float m_LoadingFontValue;

    float timer = .2f;
    float time = 0.01f;

    public override IEnumerator TransitionInAsync()
    {
        float pTime = 1.5f;
        // Saved so TransitionOutAsync starts its tween where this one stops; this tween starts
        // after 1 s and ends at 1.5 s, when the wait ends.
        m_LoadingFontValue = 0.3f;
        m_FillImage.fillAmount = 0f;
        LeanTween.value(gameObject, 0, m_LoadingFontValue, 0.5f).setOnUpdate((value) =>
        {
            m_FillImage.fillAmount = value;
        }).setDelay(1f);

        yield return new WaitForSeconds(pTime);
    }

    public override IEnumerator TransitionOutAsync()
    {
        float pTime = 1.0f;
        LeanTween.value(gameObject, m_LoadingFontValue, 1f, 1f).setOnUpdate((value) => {
            m_FillImage.fillAmount = value;
        });
        yield return new WaitForSeconds(1);

        if (loadingAni != null)
        {
            loadingAni.Play("loadingAni");
        }

        yield return new WaitForSeconds(pTime);
    }

    void Update()
    {
        time += Time.deltaTime;

        // With timer at 0.2 the text goes empty, then shows one, two and three dots, and time
        // resets on three: at 0.65 s it shows three dots and restarts.
        if (time < timer)
        {
            loadingSpot.text = string.Empty;
        }
        else if (time < 2 * timer)
        {
            loadingSpot.text = ".";
        }
        else if (time > 2 * timer && time < 3 * timer)
        {
            loadingSpot.text = "..";
        }
        else if (time > 3 * timer && time < 4 * timer)
        {
            loadingSpot.text = "...";
            time = 0;
        }
    }
}
