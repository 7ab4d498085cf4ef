namespace ZenmeNia.Localization
{
	/// <summary>The languages of the texts.</summary>
	public enum CocoLanguage
	{
		English = 0,
	}
}
