namespace ZenmeNia
{
	/// <summary>The skeleton bones CocoRoleBody.GetBone hands out: Root is "Bip001", Head is "Bip001 Head".</summary>
	public enum CocoRoleBoneID
	{
		Root,
		Head
	}
}
