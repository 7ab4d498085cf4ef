using UnityEngine;

public static class CCRandom
{
	/// <summary>True or false, even odds.</summary>
	public static bool Bool
	{
		get { return Random.value < 0.5f; }
	}
}
