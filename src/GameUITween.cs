/*
 * Fades every child Image and Text in or out by animating their alpha between 0 and 1 over half a
 * second, or sets the end alpha at once when no tween is wanted. Each update collects the children
 * again, including inactive ones, so elements added during a fade are covered too. Images named
 * mask, GP_, GameCenter or circle keep their alpha. The circle ones are instead switched on once
 * the alpha reaches 0.1 and off below it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameUITween : MonoBehaviour
{
    private Image[] m_images;
    private Text[] m_texts;
    /// <summary>
    /// Id of the running value tween. It is cancelled when a new fade starts, so an old fade cannot
    /// keep writing alpha over the new one.
    /// </summary>
    private int m_tweenId;

    private void Start()
    {
    }

    public void PlayTween(bool active, bool needTween = true)
    {
        // active true fades from 0 to 1, false fades from 1 to 0.
        float from = !active ? 1f : 0f;
        float to = !active ? 0f : 1f;

        if (needTween)
        {
            LeanTween.cancel(m_tweenId);

            LTDescr tween = LeanTween.value(from, to, 0.5f).setEaseInOutSine().setOnUpdate((float f) =>
            {
                InitImagesAndTexts();

                // images
                for (int i = 0; i < m_images.Length; ++i)
                {
                    if (CheckIgnoreTweenImage(m_images[i]))
                    {
                        if (m_images[i].name.Contains("circle"))
						{
                            m_images[i].enabled = (f >= 0.1f);
                        }
                    }
                    else
                    {
                        Color color = m_images[i].color;
                        m_images[i].color = new Color(color.r, color.g, color.b, f);
                    }
                }

                // texts
                for (int i = 0; i < m_texts.Length; ++i)
                {
                    Color color = m_texts[i].color;
                    m_texts[i].color = new Color(color.r, color.g, color.b, f);
                }
            }).setOnComplete(() =>
            {
                // Reapplying the target on completion leaves the exact end value after the last
                // eased update.
                SetAlpha(to);
            });

            m_tweenId = tween.id;
        }
        else
        {
            SetAlpha(to);
        }
    }

    private void InitImagesAndTexts()
    {
        // The true argument makes inactive children count as well.
        m_images = GetComponentsInChildren<Image>(true);
        m_texts = GetComponentsInChildren<Text>(true);
    }

    private void SetAlpha(float value)
    {
        InitImagesAndTexts();

        // images
        for (int i = 0; i < m_images.Length; ++i)
        {
            if (CheckIgnoreTweenImage(m_images[i]))
            {
                if (m_images[i].name.Contains("circle"))
                {
                    m_images[i].enabled = (value >= 0.1f);
                }
            }
            else
            {
                Color color = m_images[i].color;
                m_images[i].color = new Color(color.r, color.g, color.b, value);
            }
        }

        // texts
        for (int i = 0; i < m_texts.Length; ++i)
        {
            Color color = m_texts[i].color;
            m_texts[i].color = new Color(color.r, color.g, color.b, value);
        }
    }

    /// <summary>
    /// Returns true for images the fade must not recolour: a null image, one named mask in any
    /// case, names containing GP_ or GameCenter, and names containing circle.
    /// </summary>
    private bool CheckIgnoreTweenImage(Image image)
    {
        bool isNull = image == null;
        bool isMask = image.name.ToLower() == "mask";
        bool isGameCenter = image.name.Contains("GP_") || image.name.Contains("GameCenter");
        bool isPer = image.name.Contains("circle");
        if (isNull || (!isNull && (isGameCenter || isMask || isPer)))
        {
            return true;
        }
        return false;
    }
}
