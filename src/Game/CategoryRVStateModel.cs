using TabTale;

namespace Game
{
    /// <summary>The categories unlocked for a while by a watched video (dress-up tabs, makeup and nail categories).</summary>
    public class CategoryRVStateModel : StateModel<CategoryRVStateData>
    {
        public bool IsTempUnlocked(string category)
        {
            return !string.IsNullOrEmpty(category) && _data.tempUnlockedCategories.Contains(category);
        }

        public void SetTempUnlocked(string category)
        {
            if (string.IsNullOrEmpty(category) || _data.tempUnlockedCategories.Contains(category))
            {
                return;
            }
            _data.tempUnlockedCategories.Add(category);
            Save();
        }

        public void ClearTempUnlockFlags()
        {
            _data.tempUnlockedCategories.Clear();
            Save();
        }
    }
}
