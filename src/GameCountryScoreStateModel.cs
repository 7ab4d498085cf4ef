using System.Collections.Generic;
using TabTale;

/// <summary>The saved country ranking; assigning the list saves it.</summary>
public class GameCountryScoreStateModel : StateModel<GameCountryScoreData>
{
    public List<CountryData> CountryDataList
    {
        get { return _data.countryDataList; }
        set { _data.countryDataList = value; Save(); }
    }
}
