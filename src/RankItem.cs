/*
 * Displays one leaderboard row: a rank badge or number, a head icon, a name and a fan count. Each
 * setter writes only to its own serialized widget and does nothing when that widget is unassigned.
 * This lets callers use the setters in any order, even on a prefab that lacks some of the widgets.
 */
using ZenmeNia;
using TabTale;
using UnityEngine;
using UnityEngine.UI;

public class RankItem : GameView
{
    [SerializeField]
    private GameObject m_bg1;
    [SerializeField]
    private Image m_rankImg;
    [SerializeField]
    private Text m_rankText;
    [SerializeField]
    private Image m_headIcon;
    [SerializeField]
    private Text m_name;
    [SerializeField]
    private Text m_fans;

    protected override void Start()
    {
        base.Start();
    }

    public void SetRoleName(string name)
    {
        if (m_name != null)
        {
            m_name.text = name;
        }
    }

    /// <summary>
    /// Only rank 1 turns on the extra background object.
    /// </summary>
    public void SetRank(int index)
    {
        if (m_bg1 != null)
        {
            m_bg1.SetActive(index == 1);
        }

        // Ranks up to 3 show a sprite badge and hide the number text. Any higher rank hides the
        // badge and prints the number instead. Zero and negative values also land in this branch,
        // and because they match none of the three cases below, the badge sprite is loaded with an
        // empty name.
        if (index <= 3)
        {
            if (m_rankImg != null)
            {
                m_rankImg.gameObject.SetActive(true);
                var name = string.Empty;
                if (index == 1)
                {
                    name = string.Format("ranking_{0}st", index);
                }
                else if (index == 2)
                {
                    name = string.Format("ranking_{0}nd", index);
                }
                else if (index == 3)
                {
                    name = string.Format("ranking_{0}rd", index);
                }

                // The suffix follows the rank, so index 2 builds the sprite name ranking_2nd.
                m_rankImg.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite>(name);
            }
            if (m_rankText != null)
            {
                m_rankText.gameObject.SetActive(false);
            }
        }
        else
        {
            if (m_rankText != null)
            {
                m_rankText.gameObject.SetActive(true);
                m_rankText.text = index.ToString();
            }
            if (m_rankImg != null)
            {
                m_rankImg.gameObject.SetActive(false);
            }
        }

    }

    public void SetHead(int index)
    {
        if (m_headIcon != null)
        {
            // The index is padded to two digits, so head 7 loads 50head/07 and head 50 loads
            // 50head/50.
            m_headIcon.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite>(string.Format("50head/{0}", index.ToString("00")));
        }
    }

    public void SetFans(int value)
    {
        if (m_fans != null)
        {
            m_fans.text = value.ToString();
        }
    }
}
