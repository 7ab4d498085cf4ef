/*
 * One row of the country ranking list: shows the country's name, score and flag, marks the
 * player's own row with the focus background, and shows the rank as a top-three icon or as a
 * number. Create instantiates the row and stores its data, and Start draws it, so Index has to be
 * set before Start runs for the rank to show.
 */
using ZenmeNia;
using Game;
using TabTale;
using UnityEngine;
using UnityEngine.UI;

[CocoRes(CocoResType.Non, "Res/Prefab/Common/RankContryItem")]
public class CountryItemButtton : GameView
{
    #region Public Serializable Fields

    public Image m_FlagImage;
    public Text m_CountryText;
    public Text m_ScoreText;
    public Image rankIcon;
    public Text rankText;
    public Image m_Bg;
    public Text m_UpScore;

    [SerializeField]
    Sprite commonSpr;
    [SerializeField]
    Sprite focusSpr;

    CountryData m_CountryData;
    private int m_Index;

    #endregion

    #region Inject Attributes

    [Inject]
    public GameRecordStateModel stateModel { get; set; }

    #endregion

    #region Public Methods

    /// <summary>
    /// The data is only stored here; nothing is drawn until Start calls SetData.
    /// </summary>
    public static CountryItemButtton Create(Transform parent, CountryData _data)
    {
        CountryItemButtton t_CountryItemButtton = CocoLoad.InstantiateOrCreate<CountryItemButtton>("RankContryItem", parent);
        t_CountryItemButtton.m_CountryData = _data;
        return t_CountryItemButtton;
    }

    public CountryData CountryData
    {
        get
        {
            return m_CountryData;
        }
    }

    public int Index
    {
        get
        {
            return m_Index;
        }
        set
        {
            m_Index = value;
        }
    }

    #endregion

    #region Monobehaviour Life Cycle

    /// <summary>
    /// Draws the data stored by Create; that data must be non-null, since SetData reads its fields
    /// directly.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        SetData(m_CountryData);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// The background follows isMy, focus sprite for the player's country, common sprite otherwise;
    /// it ends with SetNumber, which uses the current Index.
    /// </summary>
    public void SetData(CountryData data)
    {

        m_CountryData = new CountryData();
        m_CountryData = data;
        m_ScoreText.text = m_CountryData.score.ToString();
        m_CountryText.text = m_CountryData.countryName;
        TallenorSprite.SetSprite(m_FlagImage, m_CountryData.countrySimpleName);
        if (m_CountryData.isMy)
        {
            m_Bg.sprite = focusSpr;
        }
        else
        {
            m_Bg.sprite = commonSpr;
        }

        SetNumber();
    }

    /// <summary>
    /// Redraws only name and flag, leaving score, background and rank as they were.
    /// </summary>
    public void RefreshCountry()
    {
        m_CountryText.text = m_CountryData.countryName;
        TallenorSprite.SetSprite(m_FlagImage, m_CountryData.countrySimpleName);
    }

    /// <summary>
    /// Index 1 to 3 shows icons ico_top1 to ico_top3 and hides the text; any other value, including
    /// 0 or a negative one, shows the number itself, e.g. Index 7 shows "7".
    /// </summary>
    public void SetNumber()
    {
        if (m_Index == 1)
        {
            rankIcon.gameObject.SetActive(true);
            TallenorSprite.SetSprite(rankIcon, "ico_top1", true);
            rankText.gameObject.SetActive(false);
        }
        else if (m_Index == 2)
        {
            rankIcon.gameObject.SetActive(true);
            TallenorSprite.SetSprite(rankIcon, "ico_top2", true);
            rankText.gameObject.SetActive(false);
        }
        else if (m_Index == 3)
        {
            rankIcon.gameObject.SetActive(true);
            TallenorSprite.SetSprite(rankIcon, "ico_top3", true);
            rankText.gameObject.SetActive(false);
        }
        else
        {
            rankIcon.gameObject.SetActive(false);
            rankText.gameObject.SetActive(true);
            rankText.text = m_Index.ToString();
        }
    }

    #endregion
}
