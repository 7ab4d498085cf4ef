using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

/// <summary>
/// One row of the fans ranking (prefab "RankItemButton"): rank (level) with the medal for the top
/// three (RankItem), name, fans, head and country flag of its RankCharacterData.
/// </summary>
public class RankItemButton : MonoBehaviour
{
    [SerializeField]
    private RankItem m_RankItem;

    [SerializeField]
    private Image m_Head;

    [SerializeField]
    private RankCountryFlag m_Country;

    [SerializeField]
    private GameObject m_MyMark;

    public int level;

    public RankCharacterData MyData { get; private set; }

    public RankCountryFlag Country
    {
        get { return m_Country; }
    }

    public static RankItemButton Create(Transform parent, RankCharacterData data)
    {
        RankItemButton button = CocoLoad.InstantiateOrCreate<RankItemButton>("RankItemButton", parent, CocoLoad.TransStayOption.Non);
        button.MyData = data;
        return button;
    }

    /// <summary>Shows the row's rank (level) again after it moved.</summary>
    public void SetNumber()
    {
        if (m_RankItem != null)
        {
            m_RankItem.SetRank(level);
        }
    }

    public void SetData()
    {
        if (m_RankItem != null)
        {
            m_RankItem.SetRank(level);
            m_RankItem.SetRoleName(MyData.Name);
            m_RankItem.SetFans(MyData.fansNum);
        }
        TallenorSprite.SetSprite(m_Head, MyData.avatarImage);
        if (m_Country != null)
        {
            m_Country.SetSprite(MyData.countrySimpleName);
        }
        if (m_MyMark != null)
        {
            m_MyMark.SetActive(MyData.isMy);
        }
    }
}
