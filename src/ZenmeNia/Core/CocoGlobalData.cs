using Game;

namespace ZenmeNia
{
	/// <summary>
	/// App-wide state shared by the scenes: which scene is on and which one was left. The game
	/// derives from it (GameGlobalData) and binds the instance; TallenorStartModule runs Init once
	/// the datas are bound, and CocoMainController.EnterScene keeps the scene ids.
	/// </summary>
	public class CocoGlobalData
	{
		/// <summary>Set by the start button on the first tap of a run.</summary>
		public static bool m_GamePlayIsStarted;

		bool m_Inited;

		public TallenorSceneID CurSceneID { get; set; }

		/// <summary>The scene the back button goes to from the current one (None on the first scene).</summary>
		public TallenorSceneID BackToSceneID { get; set; }

		/// <summary>Runs Init the first time only.</summary>
		public void InitOnce()
		{
			if (m_Inited)
				return;
			m_Inited = true;
			Init();
		}

		protected virtual void Init()
		{
			CurSceneID = TallenorSceneID.None;
			BackToSceneID = TallenorSceneID.None;
		}

		/// <summary>
		/// Drops what a rewarded video unlocked for the scene being left; called on each scene
		/// switch.
		/// </summary>
		public virtual void ClearRvRelease()
		{
		}
	}
}
