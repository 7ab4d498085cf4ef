using System.IO;
using UnityEngine;

/// <summary>Screen shots: cameras rendered into a texture, textures written as PNG files.</summary>
public static class CCShot
{
	/// <summary>The area (screen pixels) of what the cameras see, in their order.</summary>
	public static Texture2D CaptureCameras(Rect rect, Camera[] cameras)
	{
		RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
		foreach (Camera camera in cameras)
		{
			if (camera == null)
				continue;
			RenderTexture old = camera.targetTexture;
			camera.targetTexture = rt;
			camera.Render();
			camera.targetTexture = old;
		}
		RenderTexture active = RenderTexture.active;
		RenderTexture.active = rt;
		Texture2D texture = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
		texture.ReadPixels(rect, 0, 0);
		texture.Apply();
		RenderTexture.active = active;
		Object.Destroy(rt);
		return texture;
	}

	/// <summary>Writes the texture as a PNG file of this name under the persistent data folder; returns its path.</summary>
	public static string SaveTexture(string fileName, Texture2D texture)
	{
		string path = Path.Combine(Application.persistentDataPath, fileName);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, texture.EncodeToPNG());
		return path;
	}
}
