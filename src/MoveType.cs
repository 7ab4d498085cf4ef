/// <summary>The two bubble move patterns of an action button.</summary>
public enum MoveType
{
    moveType1,
    moveType2
}
