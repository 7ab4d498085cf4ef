using System.Collections.Generic;

/// <summary>The ranking's fixed tables: the country group of each AI row, top row first.</summary>
public class RankData
{
    static RankData _instance;

    public static RankData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new RankData();
            }
            return _instance;
        }
    }

    public List<EGroupType> GameCountryGroups = new List<EGroupType>
    {
        EGroupType.A, EGroupType.A, EGroupType.B, EGroupType.B, EGroupType.B,
        EGroupType.C, EGroupType.C, EGroupType.C, EGroupType.D, EGroupType.D
    };
}
