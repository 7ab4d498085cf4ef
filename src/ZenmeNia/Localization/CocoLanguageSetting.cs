namespace ZenmeNia.Localization
{
	/// <summary>The language the texts are shown in.</summary>
	public static class CocoLanguageSetting
	{
		public static CocoLanguage Language { get; set; } = CocoLanguage.English;
	}
}
