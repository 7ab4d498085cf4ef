/// <summary>One country of the country ranking: its score, names and whether it is the player's.</summary>
public class CountryData
{
    public int score;
    public string countryName;
    public string countrySimpleName;
    public bool isMy;
}
