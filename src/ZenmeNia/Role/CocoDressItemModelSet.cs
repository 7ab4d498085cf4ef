using System.Collections.Generic;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>A dress item worn by a role: the object made from the item's model and its renderers.</summary>
	public class CocoDressItemModelSet
	{
		public CocoDressItemHolder ItemHolder { get; private set; }

		public GameObject ItemObject { get; private set; }

		public List<SkinnedMeshRenderer> ItemRenderers { get; private set; }

		public CocoDressItemModelSet(CocoDressItemHolder holder, GameObject itemObject)
		{
			ItemHolder = holder;
			ItemObject = itemObject;
			ItemRenderers = new List<SkinnedMeshRenderer>(itemObject.GetComponentsInChildren<SkinnedMeshRenderer>(true));
		}

		/// <summary>Shows or hides the item; it stays worn either way.</summary>
		public bool IsActive
		{
			get { return ItemObject != null && ItemObject.activeSelf; }
			set
			{
				if (ItemObject != null)
				{
					ItemObject.SetActive(value);
				}
			}
		}
	}
}
