using System.Collections.Generic;
using UnityEngine;

/// <summary>Rays from screen positions into colliders (through the main camera unless one is given).</summary>
public static class CCCollider
{
	/// <summary>Whether the touch now (Input.mousePosition) is on the collider, seen by the camera.</summary>
	public static bool IsTouchCollider(Camera camera, Collider collider)
	{
		return IsTouchCollider(camera, collider, Input.mousePosition);
	}

	public static bool IsTouchCollider(Camera camera, Collider collider, Vector3 screenPos)
	{
		if (camera == null || collider == null)
			return false;
		RaycastHit hit;
		return collider.Raycast(camera.ScreenPointToRay(screenPos), out hit, float.MaxValue);
	}

	/// <summary>Where the ray at the screen position meets the collider (hit.collider null when it misses).</summary>
	public static RaycastHit GetColliderHit(Collider collider, Vector3 screenPos)
	{
		RaycastHit hit = new RaycastHit();
		Camera camera = Camera.main;
		if (camera != null && collider != null)
			collider.Raycast(camera.ScreenPointToRay(screenPos), out hit, float.MaxValue);
		return hit;
	}

	public static bool GetHitEnable(Collider collider, Vector3 screenPos)
	{
		return GetColliderHit(collider, screenPos).collider != null;
	}

	/// <summary>Every collider the ray at the screen position meets.</summary>
	public static List<RaycastHit> GetHitList(Vector3 screenPos)
	{
		Camera camera = Camera.main;
		if (camera == null)
			return new List<RaycastHit>();
		return new List<RaycastHit>(Physics.RaycastAll(camera.ScreenPointToRay(screenPos)));
	}
}
