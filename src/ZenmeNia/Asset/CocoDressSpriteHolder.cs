namespace ZenmeNia
{
	/// <summary>An icon of a dress item: the sprite's Resources path and, when the icon is tinted, its material's.</summary>
	public class CocoDressSpriteHolder
	{
		public readonly string path;
		public readonly string materialHolder;

		public CocoDressSpriteHolder(string path, string materialHolder)
		{
			this.path = path;
			this.materialHolder = materialHolder;
		}
	}
}
