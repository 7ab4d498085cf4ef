/*
 * Holds the country ranking as one list saved under "GameCountryScoreState".
 */
using System.Collections.Generic;
using TabTale;

/// <summary>Saved country ranking.</summary>
public class GameCountryScoreData : IStateData
{
    public List<CountryData> countryDataList = new List<CountryData>();

    public string GetStateName() { return "GameCountryScoreState"; }
    public string ToLogString() { return "GameCountryScoreState: countries=" + countryDataList.Count; }
    /// <summary>
    /// The copy gets a new list, but the same entries.
    /// </summary>
    public IStateData Clone() { return new GameCountryScoreData { countryDataList = new List<CountryData>(countryDataList) }; }
}
