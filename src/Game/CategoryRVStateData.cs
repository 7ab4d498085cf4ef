using System.Collections.Generic;
using TabTale;

namespace Game
{
    /// <summary>Saved video unlocks of item categories (by category name), until the temporary unlocks are cleared.</summary>
    public class CategoryRVStateData : IStateData
    {
        public List<string> tempUnlockedCategories = new List<string>();

        public string GetStateName() { return "CategoryRVState"; }
        public string ToLogString() { return "CategoryRVState: " + string.Join(",", tempUnlockedCategories); }
        public IStateData Clone() { return new CategoryRVStateData { tempUnlockedCategories = new List<string>(tempUnlockedCategories) }; }
    }
}
