using System.Collections.Generic;

namespace ZenmeNia
{
	/// <summary>The game's makeup tables: categories, their items, and the shader property of each paint layer.</summary>
	public interface ITallenorMakeupData
	{
		List<TallenorMakeupCategoryData> GetCategoryList();

		TallenorMakeupCategoryData GetCategoryData(TallenorMakeupCategory category);

		List<TallenorMakeupItemData> GetItemList(TallenorMakeupCategory category);

		string GetMaterialProperty(TallenorMakeupPaintLayer layer);
	}
}
