using System.Collections.Generic;

namespace ZenmeNia
{
	/// <summary>A dress scene: the categories it offers, each key ("girl_top", ...) with its items in order.</summary>
	public class TallenorRoleDressSceneHolder
	{
		public readonly string id;
		public readonly Dictionary<string, List<CocoRoleDressItemHolder>> CategoryItemHolderDic = new Dictionary<string, List<CocoRoleDressItemHolder>>();

		public TallenorRoleDressSceneHolder(string id, List<CocoDressCategoryHolder> categories)
		{
			this.id = id;
			foreach (CocoDressCategoryHolder category in categories)
			{
				CategoryItemHolderDic[category.id] = category.itemHolders.ConvertAll(item => new CocoRoleDressItemHolder(this, item, category.itemHolders.IndexOf(item)));
			}
		}
	}
}
