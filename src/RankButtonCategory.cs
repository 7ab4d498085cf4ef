/// <summary>Kind of a rank popup tab button.</summary>
public enum RankButtonCategory
{
}
