/// <summary>The action an onlooker kind shows; no two onlookers of a level share one, None excepted.</summary>
public enum ObserverAction
{
    None,
    Talk,
    PlayPhone
}
