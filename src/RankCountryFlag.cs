/*
 * Shows a flag sprite by path, using the Image on its own object when none was assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

/// <summary>The country flag of a rank row.</summary>
public class RankCountryFlag : MonoBehaviour
{
    [SerializeField]
    private Image m_Image;

    public void SetSprite(string path)
    {
        if (m_Image == null)
        {
            m_Image = GetComponent<Image>();
        }
        TallenorSprite.SetSprite(m_Image, path);
    }
}
