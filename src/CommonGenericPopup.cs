using ZenmeNia;

/// <summary>The game's plain popup: the framework popup with its close button and back key.</summary>
public class CommonGenericPopup : CocoGenericPopupBase
{
}
