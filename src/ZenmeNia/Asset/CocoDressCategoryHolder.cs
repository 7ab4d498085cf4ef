using System.Collections.Generic;

namespace ZenmeNia
{
	/// <summary>A dress category of the asset configuration ("girl_top", "boy_hair", "basic", ...) with its items.</summary>
	public class CocoDressCategoryHolder
	{
		public readonly string id;
		public readonly List<CocoDressItemHolder> itemHolders = new List<CocoDressItemHolder>();
		/// <summary>Whether a role may wear several items of this category at once.</summary>
		public readonly bool multiple;
		/// <summary>Categories whose items come off when an item of this one goes on (and the reverse).</summary>
		public readonly List<string> replaces;
		public readonly Game.TallenorDressCoverLayer coverLayer;

		public CocoDressCategoryHolder(string id, bool multiple, List<string> replaces, Game.TallenorDressCoverLayer coverLayer)
		{
			this.id = id;
			this.multiple = multiple;
			this.replaces = replaces;
			this.coverLayer = coverLayer;
		}

		/// <summary>Whether wearing an item of one of the two categories takes off the items of the other.</summary>
		public bool Replaces(CocoDressCategoryHolder other)
		{
			return replaces.Contains(other.id) || other.replaces.Contains(id);
		}
	}
}
