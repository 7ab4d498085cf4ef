namespace Game
{
	/// <summary>
	/// Which layer of the body a dress item covers, as the asset configuration gives it per category
	/// ("layer"). The nail salon hides Top_Gloves items while the hands are worked on.
	/// The one caller names it Game.TallenorDressCoverLayer, so it lives in namespace Game.
	/// </summary>
	public enum TallenorDressCoverLayer
	{
		None,
		Top_Gloves
	}
}
