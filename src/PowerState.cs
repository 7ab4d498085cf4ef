/// <summary>What the love-potion popup offers: the potions owned, a rewarded video, or the store.</summary>
public enum PowerState
{
    ShowNumber,
    RV,
    Add
}
