using System;
using UnityEngine;
using ZenmeNia;

/// <summary>Small helpers: time stamps, sprites from textures and positions between the scene, the screen and the UI.</summary>
public static class CCTool
{
	/// <summary>The time now as a file-name stamp (yyyyMMddHHmmssfff).</summary>
	public static string GetTime()
	{
		return DateTime.Now.ToString("yyyyMMddHHmmssfff");
	}

	/// <summary>A sprite of the whole texture, pivot in the middle.</summary>
	public static Sprite TextureToSprite(this Texture2D texture)
	{
		if (texture == null)
			return null;
		return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
	}

	/// <summary>The screen position of a UI world position (seen by the UI camera).</summary>
	public static Vector3 GetUIToScreenPos(Vector3 uiWorldPos)
	{
		Camera camera = CocoMainController.UICamera;
		return camera != null ? camera.WorldToScreenPoint(uiWorldPos) : uiWorldPos;
	}

	/// <summary>The UI world position (on the UI canvas plane) under a screen position.</summary>
	public static Vector3 GetScreenToUIWorldPos(Vector3 screenPos)
	{
		Camera camera = CocoMainController.UICamera;
		if (camera == null)
			return screenPos;
		Canvas canvas = CocoMainController.Canvas_UI;
		screenPos.z = canvas != null ? camera.WorldToScreenPoint(canvas.transform.position).z : camera.nearClipPlane;
		return camera.ScreenToWorldPoint(screenPos);
	}

	/// <summary>The UI world position over a scene position (seen by the main camera).</summary>
	public static Vector3 GetSceneToUIWorldPos(Vector3 sceneWorldPos)
	{
		Camera camera = Camera.main;
		return GetScreenToUIWorldPos(camera != null ? camera.WorldToScreenPoint(sceneWorldPos) : sceneWorldPos);
	}
}
