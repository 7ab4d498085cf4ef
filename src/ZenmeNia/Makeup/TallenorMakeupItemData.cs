namespace ZenmeNia
{
	/// <summary>A makeup item: its index in the category, icons, texture and id.</summary>
	public class TallenorMakeupItemData
	{
		public int m_Index;
		public TallenorMakeupCategory Category;
		public string[] m_IconPaths;
		public string m_TexturePath;
		public string m_id;

		public string ID { get { return m_id; } }
	}
}
