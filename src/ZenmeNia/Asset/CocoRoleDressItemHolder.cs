namespace ZenmeNia
{
	/// <summary>
	/// A dress item as a dress scene offers it: linked to the configuration's item, with the order,
	/// price and lock type the scene's lists show (the game sets order and lock type as it lists them).
	/// </summary>
	public class CocoRoleDressItemHolder
	{
		public readonly string id;
		/// <summary>The dress scene the item is offered in.</summary>
		public readonly TallenorRoleDressSceneHolder ParentHolder;
		/// <summary>The configuration's item (its category is LinkedDressItemHolder.ParentHolder).</summary>
		public readonly CocoDressItemHolder LinkedDressItemHolder;
		public int order;
		public int price;
		public CocoLockType lockType;

		public CocoRoleDressItemHolder(TallenorRoleDressSceneHolder parent, CocoDressItemHolder linked, int order)
		{
			id = linked.id;
			ParentHolder = parent;
			LinkedDressItemHolder = linked;
			this.order = order;
			price = linked.price;
			lockType = linked.lockType;
		}
	}
}
