using System.Collections.Generic;
using LitJson;
using UnityEngine;
using ZenmeNia.Localization;

namespace ZenmeNia
{
	/// <summary>
	/// The game's texts by key, for the current CocoLanguageSetting.Language, from the TextAsset
	/// "Localization/&lt;Language&gt;" (a JSON object of key: text). A key with no text comes back as it is.
	/// </summary>
	public static class GameLocalization
	{
		static CocoLanguage? s_Loaded;
		static readonly Dictionary<string, string> s_Texts = new Dictionary<string, string>();

		public static string Get(string key)
		{
			if (string.IsNullOrEmpty(key))
				return key;
			if (s_Loaded != CocoLanguageSetting.Language)
				Load(CocoLanguageSetting.Language);
			string text;
			return s_Texts.TryGetValue(key, out text) ? text : key;
		}

		static void Load(CocoLanguage language)
		{
			s_Loaded = language;
			s_Texts.Clear();
			TextAsset asset = Resources.Load<TextAsset>("Localization/" + language);
			if (asset == null)
				return;
			JsonData table = JsonMapper.ToObject(asset.text);
			foreach (string key in table.Keys)
				s_Texts[key] = table[key].ToString();
		}
	}
}
