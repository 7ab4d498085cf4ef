/*
 * Switch sets a background Image to the girl sprite when the global game data says the current
 * role is a girl, and to the boy sprite otherwise, including when no global data exists.
 */
using ZenmeNia;
using Game;
using UnityEngine;
using UnityEngine.UI;

public class BgSwitch : MonoBehaviour
{
    [SerializeField]
    private Image m_bg;

    [SerializeField]
    private Sprite m_boySpr;
    [SerializeField]
    private Sprite m_girlSpr;

    // Use this for initialization
    void Start()
    {

    }

    public void Switch()
    {
        var globalData = CocoRoot.GetInstance<GameGlobalData>();
        var sprite = globalData != null && globalData.CurRoleIsGirl ? m_girlSpr : m_boySpr;
        if (m_bg != null)
        {
            m_bg.sprite = sprite;
        }
    }

    void OnDestroy()
    {
        m_bg = null;
    }
}
