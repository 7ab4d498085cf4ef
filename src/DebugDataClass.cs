/*
 * Plain holder of a flag name, an extra score and a country class, filled by the three-argument
 * constructor or field by field.
 */
using UnityEngine;

public class DebugDataClass
{
    public string flagName;
    public int extraScore;
    public string countryClass;

    public DebugDataClass() { }

    public DebugDataClass(string pFlagName, int pExtraScore, string pCountryClass)
    {
        flagName = pFlagName;
        extraScore = pExtraScore;
        countryClass = pCountryClass;
    }
}
