using System.Collections.Generic;
using TabTale;

namespace ZenmeNia
{
	/// <summary>The saved lock state of items: the ids a rewarded video unlocked for now.</summary>
	public class CocoDressStateData : IStateData
	{
		public List<string> tempUnlockedItems = new List<string>();

		public string GetStateName()
		{
			return "CocoDressState";
		}

		public string ToLogString()
		{
			return "tempUnlockedItems: " + string.Join(",", tempUnlockedItems);
		}

		public IStateData Clone()
		{
			CocoDressStateData clone = new CocoDressStateData();
			clone.tempUnlockedItems.AddRange(tempUnlockedItems);
			return clone;
		}
	}
}
