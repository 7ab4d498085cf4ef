using TabTale;

namespace ZenmeNia
{
	/// <summary>
	/// The lock state of dress, makeup and other items: which ids a rewarded video unlocked. Those
	/// unlocks last until ClearTempUnlockFlags (on each scene switch). Saved on each change.
	/// </summary>
	public class CocoDressStateModel : StateModel<CocoDressStateData>
	{
		public bool IsTempUnlocked(string itemId)
		{
			return !string.IsNullOrEmpty(itemId) && _data.tempUnlockedItems.Contains(itemId);
		}

		public void SetTempUnlocked(string itemId)
		{
			if (string.IsNullOrEmpty(itemId) || _data.tempUnlockedItems.Contains(itemId))
				return;
			_data.tempUnlockedItems.Add(itemId);
			Save();
		}

		public void ClearTempUnlockFlags()
		{
			if (_data.tempUnlockedItems.Count == 0)
				return;
			_data.tempUnlockedItems.Clear();
			Save();
		}
	}
}
