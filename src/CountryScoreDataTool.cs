/*
 * Lazy singleton over the per-country score list in the country score state model. On construction
 * it fills the list only if it is empty, sorts it by score from highest to lowest, and finds the
 * player's rank against it. Building it also builds CountryJsonData if that does not exist yet.
 */
using System.Linq;
using UnityEngine;
using TabTale;
using Game;
using ZenmeNia;

public class CountryScoreDataTool
{
    #region Singleton

    private static CountryScoreDataTool _this;

    private CountryScoreDataTool()
    {
        countryScoreState = ZenmeNia.CocoRoot.GetInstance<GameCountryScoreStateModel>();
        recordState = ZenmeNia.CocoRoot.GetInstance<Game.GameRecordStateModel>();
        Init();
    }

    public static CountryScoreDataTool Instance
    {
        get
        {
            if (_this == null)
            {
                _this = new CountryScoreDataTool();
            }
            return _this;
        }
    }
    #endregion
    
    GameCountryScoreStateModel countryScoreState;
    Game.GameRecordStateModel recordState;

    /// <summary>
    /// One-based rank of the player; keeps its previous value when no row scores below the player.
    /// </summary>
    public int curCountryIndex = 8;

    #region Public Method

    /// <summary>
    /// The saved country list is made once, a row for each country of countryjson (the player's
    /// own marked); it is sorted and the player ranked among the countries.
    /// </summary>
    public void Init()
    {
        CountryJsonData countries = CountryJsonData.Instance;
        if (countryScoreState.CountryDataList.Count == 0)
        {
            // One row per country; isMy is true where the position equals the stored record index,
            // and score keeps CountryData's default.
            countryScoreState.CountryDataList = Enumerable.Range(0, countries.GetCountryCount()).Select(i => new CountryData() {
                countryName = countries.GetCountryName(i), countrySimpleName = countries.GetCountryIcon(i), isMy = i == countries.RecordCountryIndex
            }).ToList();
        }
        SortCountryDataList();
        CheckLevel();
    }

    /// <summary>
    /// Runs on the descending list, so the first row scoring below the player gives the rank.
    /// Example: scores 900, 700, 500 and player 600 stop at i = 2, giving rank 3. Equal scores are
    /// not passed, so ties rank above the player.
    /// </summary>
    public void CheckLevel()
    {
        for (int i = 0; i < countryScoreState.CountryDataList.Count; i++)
        {
            if (recordState.CountryScore > countryScoreState.CountryDataList[i].score)
            {
                curCountryIndex = i + 1;
                break;
            }
        }
    }

    public void SortCountryDataList()
    {
        // OrderByDescending is stable, so rows with equal scores keep their previous relative
        // order.
        countryScoreState.CountryDataList = countryScoreState.CountryDataList.OrderByDescending(x => x.score).ToList<CountryData>();
    }
    #endregion
}
