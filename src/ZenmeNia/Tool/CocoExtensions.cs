/*
 * Extension methods that set one axis of a local position, find or destroy child transforms, and
 * read or resize RectTransforms along their current anchors. Others pass GameObject calls on to
 * CocoLoad and CCAction, set a graphic's alpha, pick a random list item, read a dictionary value
 * with a default, and run an action over items. The class keeps no state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

/// <summary>Extension methods on engine and collection types.</summary>
public static class CocoExtensions
{
	#region Transform

	public static void SetLocal_X(this Transform trans, float x)
	{
		Vector3 p = trans.localPosition;
		p.x = x;
		trans.localPosition = p;
	}

	public static void SetLocal_Y(this Transform trans, float y)
	{
		Vector3 p = trans.localPosition;
		p.y = y;
		trans.localPosition = p;
	}

	/// <summary>The child of this name (with recursive, searched depth first through all descendants); null when none.</summary>
	public static Transform FindNode(this Transform trans, string name, bool recursive)
	{
		// Checks every direct child before going deeper, so a direct child wins over any deeper
		// node of the same name.
		for (int i = 0; i < trans.childCount; i++)
		{
			Transform child = trans.GetChild(i);
			if (child.name == name)
				return child;
		}
		if (!recursive)
			return null;
		// Recurses into each child in order, and the first subtree holding the name wins. A
		// great-grandchild under child 0 is returned even when child 1 has a matching child.
		for (int i = 0; i < trans.childCount; i++)
		{
			Transform found = trans.GetChild(i).FindNode(name, true);
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>Destroys every child (they leave the hierarchy at once).</summary>
	public static void RemoveAllChildren(this Transform trans)
	{
		// Runs backward because unparenting a child shifts the later indices. Unparenting also
		// empties childCount at once, because Destroy only takes effect at the end of the frame.
		for (int i = trans.childCount - 1; i >= 0; i--)
		{
			Transform child = trans.GetChild(i);
			child.SetParent(null, false);
			UnityEngine.Object.Destroy(child.gameObject);
		}
	}

	#endregion

	#region RectTransform

	public static float GetWidth(this RectTransform trans)
	{
		return trans.rect.width;
	}

	public static float GetHeight(this RectTransform trans)
	{
		return trans.rect.height;
	}

	public static void SetWidth(this RectTransform trans, float width)
	{
		// SetSizeWithCurrentAnchors keeps the anchors and pivot, so the rect grows or shrinks
		// around its pivot.
		trans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
	}

	public static void SetHeight(this RectTransform trans, float height)
	{
		trans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
	}

	public static void SetSize(this RectTransform trans, Vector2 size)
	{
		trans.SetWidth(size.x);
		trans.SetHeight(size.y);
	}

	#endregion

	#region GameObject and UI

	public static T GetOrAddComponent<T>(this GameObject go) where T : Component
	{
		return CocoLoad.GetOrAddComponent<T>(go);
	}

	public static LTDescr MoveLocalY(this GameObject go, float y, float time)
	{
		return CCAction.MoveLocalY(go, y, time);
	}

	public static void SetAlpha(this Graphic graphic, float alpha)
	{
		Color c = graphic.color;
		c.a = alpha;
		graphic.color = c;
	}

	#endregion

	#region Collections

	/// <summary>An item picked at random (default when the list is empty).</summary>
	public static T GetRandomItem<T>(this IList<T> list)
	{
		if (list == null || list.Count == 0)
			return default(T);
		// The integer overload of Random.Range excludes the upper bound, so the index runs from 0
		// to Count - 1. For 3 items it is 0, 1 or 2.
		return list[UnityEngine.Random.Range(0, list.Count)];
	}

	/// <summary>The value of the key, default when the dictionary lacks it.</summary>
	public static TValue GetValue<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey key)
	{
		TValue value;
		return dic != null && dic.TryGetValue(key, out value) ? value : default(TValue);
	}

	public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
	{
		foreach (T item in items)
			action(item);
	}

	public static void ForEach<TKey, TValue>(this IDictionary<TKey, TValue> dic, Action<TKey, TValue> action)
	{
		// Iterates over a copied list of pairs, so the action can add or remove keys without
		// breaking the enumeration.
		foreach (KeyValuePair<TKey, TValue> pair in new List<KeyValuePair<TKey, TValue>>(dic))
			action(pair.Key, pair.Value);
	}

	#endregion
}
