using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ZenmeNia
{
	/// <summary>A dress item of the asset configuration: its id, category, model, icon, price and lock type.</summary>
	public class CocoDressItemHolder
	{
		public readonly string id;
		/// <summary>The category the item belongs to.</summary>
		public readonly CocoDressCategoryHolder ParentHolder;
		public readonly int price;
		public readonly CocoLockType lockType;
		/// <summary>The Resources path of the item's model.</summary>
		public readonly string modelPath;
		/// <summary>The item's icons; the first is the one shown.</summary>
		public readonly List<CocoDressSpriteHolder> spriteHolders = new List<CocoDressSpriteHolder>();

		public CocoDressItemHolder(string id, CocoDressCategoryHolder parent, int price, string lockType, string iconPath, string modelPath)
		{
			this.id = id;
			ParentHolder = parent;
			this.price = price;
			this.lockType = lockType == null ? CocoLockType.Non : (CocoLockType)Enum.Parse(typeof(CocoLockType), lockType);
			this.modelPath = modelPath ?? "role/" + parent.id + "/common/models/" + id;
			spriteHolders.Add(new CocoDressSpriteHolder(iconPath ?? "role/" + parent.id + "/common/icons/" + id, null));
		}

		public Game.TallenorDressCoverLayer CoverLayer { get { return ParentHolder.coverLayer; } }

		/// <summary>Shows the item's first icon (with its material, if it has one) on the image.</summary>
		public void LoadIconImage(Image image)
		{
			if (image == null || spriteHolders.Count == 0)
			{
				return;
			}
			CocoDressSpriteHolder sprite = spriteHolders[0];
			image.sprite = Resources.Load<Sprite>(sprite.path);
			if (sprite.materialHolder != null)
			{
				image.material = Resources.Load<Material>(sprite.materialHolder);
			}
		}
	}
}
