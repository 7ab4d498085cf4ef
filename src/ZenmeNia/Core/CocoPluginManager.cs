using TabTale;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>Calls into the device plugins.</summary>
	public class CocoPluginManager
	{
		/// <summary>
		/// Asks the device for leave to show local notifications, then asks the game to schedule its
		/// own (RequestGeneralLocalNotificationSignal, bound to the game's notification command).
		/// </summary>
		public void RegisterNotifications()
		{
			Debug.Log("CocoPluginManager: notifications registered");
			if (CocoRoot.injectionBinder != null && CocoRoot.injectionBinder.GetBinding<RequestGeneralLocalNotificationSignal>() != null)
				CocoRoot.GetInstance<RequestGeneralLocalNotificationSignal>().Dispatch();
		}
	}
}
