/*
 * Replaces only Y of a world or local position by reading the Vector3 copy, editing it and writing
 * it back.
 */
using UnityEngine;

/// <summary>Sets one coordinate of a position.</summary>
public static class CCPosition
{
	public static void Set_Y(Transform trans, float y)
	{
		Vector3 p = trans.position;
		p.y = y;
		trans.position = p;
	}

	public static void SetLocal_Y(Transform trans, float y)
	{
		Vector3 p = trans.localPosition;
		p.y = y;
		trans.localPosition = p;
	}
}
