namespace ZenmeNia
{
	/// <summary>
	/// Debug switches. Both stay off in every build of this project: nothing turns them on.
	/// </summary>
	public class CocoDebugSettingsData
	{
		static readonly CocoDebugSettingsData s_Instance = new CocoDebugSettingsData();

		public static CocoDebugSettingsData Instance
		{
			get { return s_Instance; }
		}

		/// <summary>When on, store buttons would grant items without paying. Always off.</summary>
		public bool IsDebugStoreMode
		{
			get { return false; }
		}

		/// <summary>When on, debug shortcuts and speed-ups would run. Always off.</summary>
		public bool IsGodModeEnabled
		{
			get { return false; }
		}
	}
}
