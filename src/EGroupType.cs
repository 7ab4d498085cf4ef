/// <summary>Ranking groups that countries are sorted into.</summary>
public enum EGroupType
{
    A,
    B,
    C,
    D
}
