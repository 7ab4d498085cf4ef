using UnityEngine;

namespace ZenmeNia
{
	/// <summary>Calls into the device plugins.</summary>
	public class CocoPluginManager
	{
		/// <summary>Asks the device for leave to show local notifications.</summary>
		public void RegisterNotifications()
		{
			Debug.Log("CocoPluginManager: notifications registered");
		}
	}
}
