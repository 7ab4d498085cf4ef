using UnityEngine;

namespace ZenmeNia
{
	/// <summary>Holds the asset configuration, read from a JSON TextAsset under Resources.</summary>
	public class CocoAssetControl
	{
		/// <summary>The configuration's TextAsset when no other path is given.</summary>
		public const string DefaultConfigPath = "asset_config";

		CocoAssetConfigHolder m_ConfigHolder;

		/// <summary>The configuration; read from the default path the first time it is needed if nothing loaded it yet.</summary>
		public CocoAssetConfigHolder ConfigHolder
		{
			get
			{
				if (m_ConfigHolder == null)
				{
					LoadConfigHolder(DefaultConfigPath);
				}
				return m_ConfigHolder;
			}
		}

		/// <summary>Reads the configuration from the TextAsset at the path (the default one for an empty path).</summary>
		public void LoadConfigHolder(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				path = DefaultConfigPath;
			}
			TextAsset asset = Resources.Load<TextAsset>(path);
			if (asset == null)
			{
				Debug.LogError("CocoAssetControl: no asset configuration at [" + path + "]");
				return;
			}
			m_ConfigHolder = new CocoAssetConfigHolder(asset.text);
		}
	}
}
