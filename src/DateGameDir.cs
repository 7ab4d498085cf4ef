/// <summary>The side an onlooker or watch point faces.</summary>
public enum DateGameDir
{
    Left,
    Right
}
