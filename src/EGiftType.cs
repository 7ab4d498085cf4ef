/// <summary>The kind of a Cupid gift.</summary>
public enum EGiftType
{
    Dressup,
    Potion,
    Gold
}
