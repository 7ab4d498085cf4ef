/*
 * A clickable level marker that takes its own level number and the player's current level. It
 * picks a cycling balloon sprite and shows the number. It colors the number background by whether
 * the level is passed, current or ahead. It toggles three gift icons using a pattern that repeats
 * every five levels. Each visual reference is optional, and a null one is simply skipped.
 */
using ZenmeNia;


using UnityEngine;
using UnityEngine.UI;

public class CupidLevel : CocoUINormalButton
{
    public Image m_balloon;

    public Text m_num;

    public Transform m_node;

    public GameObject m_pinkGift;

    public GameObject m_yellowGift;

    public GameObject m_greenGift;

    public Image m_numBg;

    public bool m_isCurrentLevel;

    public void Show(int index, int curLevel)
    {
        var idx = 0;
        if (m_balloon != null) {
            // Balloons cycle through 1 to 3 with remainder 0 mapped to 3: index 4 gives
            // balloon_01, and index 6 gives balloon_03.
            idx = index % 3;
            if (idx == 0) {
                idx = 3;
            }
            var name = string.Format("balloon_0{0}", idx);
            m_balloon.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite>(name);
            m_balloon.SetNativeSize();
        }

        if (m_num != null) {
            m_num.text = index.ToString();
        }

        if (m_numBg != null) {
            var name = string.Empty;
            if (index < curLevel) {
                name = "number_01";
            }
            else if (index == curLevel) {
                // Only set true here and never reset, and only when m_numBg is assigned.
                m_isCurrentLevel = true;
                name = "number_02";
            }
            else {
                name = "number_03";
            }
            m_numBg.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite>(name);
        }

        // Remainder 1 shows pink and green, 2 shows yellow and green, 3 shows pink only, 4 shows
        // yellow and green, and 0 shows pink and yellow.
        idx = index % 5;
        if (m_pinkGift != null) {
            m_pinkGift.SetActive(idx == 1 || idx == 3 || idx == 0);
        }

        if (m_yellowGift != null) {
            m_yellowGift.SetActive(idx == 0 || idx == 4 || idx == 2);
        }

        if (m_greenGift != null) {
            m_greenGift.SetActive(idx == 1 || idx == 2 || idx == 4);
        }
    }

    public Transform GetNode()
    {
        return m_node;
    }

    protected override void OnClick()
    {
        base.OnClick();
    }

}
