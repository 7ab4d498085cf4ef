/*
 * Thin static wrappers over LeanTween. Each starts a tween on a GameObject with an ease (linear
 * unless one is given) and returns the LTDescr, so callers can chain more settings such as
 * completion callbacks. Stop cancels the object's LeanTween tweens and leaves it wherever they had
 * brought it.
 */
using UnityEngine;

/// <summary>Moves, turns and scales objects over time (LeanTween tweens).</summary>
public static class CCAction
{
	public static LTDescr Move(GameObject go, Vector3 to, float time, LeanTweenType ease = LeanTweenType.linear)
	{
		return LeanTween.move(go, to, time).setEase(ease);
	}

	public static LTDescr MoveLocal(GameObject go, Vector3 to, float time, LeanTweenType ease = LeanTweenType.linear)
	{
		return LeanTween.moveLocal(go, to, time).setEase(ease);
	}

	public static LTDescr MoveLocalY(GameObject go, float to, float time, LeanTweenType ease = LeanTweenType.linear)
	{
		return LeanTween.moveLocalY(go, to, time).setEase(ease);
	}

	/// <summary>Turns to the euler angles given.</summary>
	public static LTDescr RotateTo(GameObject go, Vector3 euler, float time, LeanTweenType ease = LeanTweenType.linear)
	{
		return LeanTween.rotate(go, euler, time).setEase(ease);
	}

	public static LTDescr RotateToX(GameObject go, float x, float time, LeanTweenType ease = LeanTweenType.linear)
	{
		// Reads the current euler angles so only X changes; an object at (10, 90, 0) told x = 45
		// turns toward (45, 90, 0).
		Vector3 euler = go.transform.eulerAngles;
		return RotateTo(go, new Vector3(x, euler.y, euler.z), time, ease);
	}

	public static LTDescr ScaleTo(GameObject go, Vector3 to, float time, LeanTweenType ease = LeanTweenType.linear)
	{
		return LeanTween.scale(go, to, time).setEase(ease);
	}

	/// <summary>Stops every action on the object where it is.</summary>
	public static void Stop(GameObject go)
	{
		LeanTween.cancel(go);
	}
}
