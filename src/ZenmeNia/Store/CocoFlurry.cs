/*
 * Writes each analytics event to the Unity log as its name followed by its parameters in braces.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>Analytics events; the stand-in logs them.</summary>
	public static class CocoFlurry
	{
		public static void LogEventDeltaDNA(string eventName, Dictionary<string, object> parameters)
		{
			// Null parameters give empty braces; parameters a=1 and b=2 give "a=1, b=2".
			string args = parameters == null ? "" : string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
			Debug.Log("CocoFlurry: " + eventName + " {" + args + "}");
		}
	}
}
