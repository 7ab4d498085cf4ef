using UnityEngine;
using UnityEngine.UI;

namespace ZenmeNia
{
	/// <summary>Puts a sprite from Resources on an Image.</summary>
	public static class TallenorSprite
	{
		/// <summary>Loads the sprite at path onto the image (nothing when either is missing); nativeSize sizes the image to it.</summary>
		public static void SetSprite(Image image, string path, bool nativeSize = false)
		{
			if (image == null || string.IsNullOrEmpty(path))
				return;
			Sprite sprite = Resources.Load<Sprite>(path);
			if (sprite == null)
			{
				Debug.LogWarning("TallenorSprite: no sprite at [" + path + "]");
				return;
			}
			image.sprite = sprite;
			if (nativeSize)
				image.SetNativeSize();
		}
	}
}
