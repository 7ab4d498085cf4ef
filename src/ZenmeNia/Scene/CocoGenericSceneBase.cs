using System.Collections;
using Game;
using TabTale;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// The manager of a scene. On Start it tells CocoMainController it is the current scene and
	/// runs initScene, initCharacter, initUI and PlayStart; OnLoadingFinished runs when the switch
	/// to the scene is over. When the scene is left (or the manager destroyed) PlayEnd, cleanUI,
	/// cleanCharacter and cleanScene run. Button clicks (CocoUIButtonClickSignal) come to
	/// OnButtonClickWithButtonId / OnButtonClickWithButtonName; the back button and the
	/// Common_Back button to OnBackButtonClick, which goes back one scene.
	/// </summary>
	public class CocoGenericSceneBase : GameView, IBackButtonListener
	{
		[Inject]
		public CocoUIButtonClickSignal uiButtonClickSignal { get; set; }

		[Inject]
		public CocoSceneLoadingFinishSignal sceneLoadingFinishSignal { get; set; }

		[Inject]
		public BackButtonService backButtonService { get; set; }

		/// <summary>This scene's id; when the scene does not set it, the id the controller entered.</summary>
		[SerializeField]
		protected TallenorSceneID m_SceneID = TallenorSceneID.None;

		protected CocoMainController m_MainController;

		bool m_Started;
		bool m_Ended;

		/// <summary>The game's global data.</summary>
		protected GameGlobalData GlobalData
		{
			get { return CocoRoot.GetInstance<GameGlobalData>(); }
		}

		#region Life cycle

		protected override void Start()
		{
			base.Start();
			m_MainController = CocoMainController.Instance;
			if (m_MainController != null)
			{
				if (m_SceneID == TallenorSceneID.None)
					m_SceneID = m_MainController.CurrentSceneID;
				m_MainController.SetCurrentScene(this, EndScene);
			}
			m_Started = true;

			initScene();
			initCharacter();
			initUI();
			PlayStart();

			// Entered through EnterScene: the loading is over when the controller says so.
			// Otherwise (the scene was there already) it is over once this first frame is.
			if (m_MainController != null && m_MainController.IsSwitchingScene)
				sceneLoadingFinishSignal.AddOnce(OnSceneLoadingFinish);
			else
				StartCoroutine(LoadingFinishNextFrame());
		}

		IEnumerator LoadingFinishNextFrame()
		{
			yield return null;
			OnSceneLoadingFinish();
		}

		void OnSceneLoadingFinish()
		{
			if (!m_Ended)
				OnLoadingFinished();
		}

		protected override void OnDestroy()
		{
			EndScene();
			if (m_MainController != null && m_MainController.CurrentScene == this)
				m_MainController.SetCurrentScene(null, null);
			if (sceneLoadingFinishSignal != null)
				sceneLoadingFinishSignal.RemoveListener(OnSceneLoadingFinish);
			base.OnDestroy();
		}

		/// <summary>Runs the end steps once: PlayEnd, cleanUI, cleanCharacter, cleanScene.</summary>
		public void EndScene()
		{
			if (!m_Started || m_Ended)
				return;
			m_Ended = true;
			PlayEnd();
			cleanUI();
			cleanCharacter();
			cleanScene();
		}

		protected virtual void initScene() { }
		protected virtual void initCharacter() { }
		protected virtual void initUI() { }
		protected virtual void PlayStart() { }
		protected virtual void OnLoadingFinished() { }
		protected virtual void PlayEnd() { }
		protected virtual void cleanUI() { }
		protected virtual void cleanCharacter() { }
		protected virtual void cleanScene() { }

		#endregion

		#region Buttons

		protected override void AddListeners()
		{
			base.AddListeners();
			uiButtonClickSignal.AddListener(OnUIButtonClick);
			backButtonService.AddListener(this);
		}

		protected override void RemoveListeners()
		{
			uiButtonClickSignal.RemoveListener(OnUIButtonClick);
			backButtonService.RemoveListener(this);
			base.RemoveListeners();
		}

		void OnUIButtonClick(CocoUINormalButton button)
		{
			if (m_Ended)
				return;
			if (button.UseButtonID)
				OnButtonClickWithButtonId(button, button.ButtonID);
			else
				OnButtonClickWithButtonName(button, button.ButtonKey);
		}

		/// <summary>Common_Back goes back.</summary>
		protected virtual void OnButtonClickWithButtonId(CocoUINormalButton button, TallenorUIButtonID buttonID)
		{
			if (buttonID == TallenorUIButtonID.Common_Back)
				OnBackButtonClick();
		}

		protected virtual void OnButtonClickWithButtonName(CocoUINormalButton button, string pButtonName)
		{
		}

		/// <summary>The back press, taken (and ignored) while touch is off.</summary>
		public bool HandleBackButtonPress()
		{
			if (m_Ended || (m_MainController != null && !m_MainController.TouchEnable))
				return true;
			OnBackButtonClick();
			return true;
		}

		/// <summary>Goes back to the scene this one was entered from (nothing on the first scene).</summary>
		protected virtual void OnBackButtonClick()
		{
			if (m_MainController == null)
				return;
			TallenorSceneID back = m_MainController.BackSceneID;
			if (back != TallenorSceneID.None)
				CocoMainController.EnterScene(back);
		}

		#endregion
	}
}
