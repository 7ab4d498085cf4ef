/// <summary>Which face area a makeup clear button (and the particles tagged with it) clears.</summary>
public enum MakeupClearTag
{
    Non,
    Cheek,
    Eye,
    Mouth,
    face
}
