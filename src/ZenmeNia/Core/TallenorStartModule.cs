using strange.extensions.command.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using TabTale;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// The root context, on the object the first scene holds. On Awake it makes the root injection
	/// context (kept across scenes), hands its binders to CocoRoot and runs InitSignals, InitDatas,
	/// InitSceneModuleDatas, InitSubModules, InitObjects and StartGame; on destroy the Clean* steps
	/// undo them. The game derives from it and adds its own bindings, scene table and sub-modules.
	/// </summary>
	public class TallenorStartModule : MonoBehaviour
	{
		MVCSContext m_Context;
		CocoMainController m_MainController;

		protected virtual void Awake()
		{
			DontDestroyOnLoad(gameObject);
			// The root context: the one views are injected from.
			m_Context = new MVCSContext(this);
			Context.firstContext = m_Context;
			CocoRoot.injectionBinder = m_Context.injectionBinder;
			CocoRoot.commandBinder = m_Context.commandBinder;
			m_MainController = gameObject.AddComponent<CocoMainController>();

			InitSignals();
			InitDatas();
			InitSceneModuleDatas();
			InitSubModules();
			InitGlobalData();
			InitObjects();
			StartGame();
		}

		protected virtual void OnDestroy()
		{
			if (m_Context == null)
				return;
			// By reference: the controller on this object may be torn down first.
			if ((object)m_MainController != null)
				m_MainController.LeaveCurrentScene();
			CleanObjects();
			CleanSubModules();
			CleanDatas();
			CleanSignals();
			m_Context.OnRemove();
			if (CocoRoot.injectionBinder == m_Context.injectionBinder)
			{
				CocoRoot.injectionBinder = null;
				CocoRoot.commandBinder = null;
			}
			m_Context = null;
		}

		#region Steps

		/// <summary>
		/// The signals the framework itself dispatches or listens to: buttons, popups, scene
		/// loading, touch input, and the publisher SDK's.
		/// </summary>
		protected virtual void InitSignals()
		{
			Bind<CocoUIButtonClickSignal>();
			Bind<CocoUIButtonTriggerClickSignal>();
			Bind<CocoPopupClosedSignal>();
			Bind<CocoRemovePopupSignal>();
			Bind<CocoSceneLoadingFinishSignal>();
			Bind<DownEventSignal>();
			Bind<UpEventSignal>();
			Bind<TapGestureSignal>();
			Bind<DragGestureSignal>();
			Bind<PinchGestureSignal>();
			Bind<RewardedAdResultSignal>();
			Bind<LocationClosedSignal>();
			Bind<PsdkSessionStartSignal>();
			Bind<RequestShowLeaderboardSignal>();
			Bind<RequestShowAchievementsSignal>();
		}

		protected virtual void CleanSignals()
		{
			Unbind<CocoUIButtonClickSignal>();
			Unbind<CocoUIButtonTriggerClickSignal>();
			Unbind<CocoPopupClosedSignal>();
			Unbind<CocoRemovePopupSignal>();
			Unbind<CocoSceneLoadingFinishSignal>();
			Unbind<DownEventSignal>();
			Unbind<UpEventSignal>();
			Unbind<TapGestureSignal>();
			Unbind<DragGestureSignal>();
			Unbind<PinchGestureSignal>();
			Unbind<RewardedAdResultSignal>();
			Unbind<LocationClosedSignal>();
			Unbind<PsdkSessionStartSignal>();
			Unbind<RequestShowLeaderboardSignal>();
			Unbind<RequestShowAchievementsSignal>();
		}

		/// <summary>
		/// The framework's models and services (the controller, the popup stack, the back button,
		/// the publisher SDK's services); the game binds its own after calling this.
		/// </summary>
		protected virtual void InitDatas()
		{
			BindValue(m_MainController);
			Bind<CocoGlobalRecordModel>();
			BindValue<IModalityManager>(new ModalityManager { Root = CocoMainController.DialogRoot });
			Bind<BackButtonService>();
			BindType<IRateUsService, RateUsService>();
			BindType<ISocialService, SocialService>();
			Bind<NetworkCheck>();
			Bind<LeaderboardConfigModel>();
			Bind<AchievementsConfigModel>();
			Bind<SoundManager>();
		}

		protected virtual void CleanDatas()
		{
			Unbind<CocoMainController>();
			Unbind<CocoGlobalRecordModel>();
			Unbind<CocoGlobalData>();
			Unbind<IModalityManager>();
			Unbind<BackButtonService>();
			Unbind<IRateUsService>();
			Unbind<ISocialService>();
			Unbind<NetworkCheck>();
			Unbind<LeaderboardConfigModel>();
			Unbind<AchievementsConfigModel>();
			Unbind<SoundManager>();
		}

		/// <summary>
		/// Runs once the datas and sub-modules are bound: binds CocoGlobalData when the game bound
		/// none, fills its [Inject] members and runs its Init.
		/// </summary>
		void InitGlobalData()
		{
			if (CocoRoot.injectionBinder.GetBinding<CocoGlobalData>() == null)
				BindValue(new CocoGlobalData());
			CocoGlobalData globalData = (CocoGlobalData)CocoRoot.injectionBinder.GetBinding<CocoGlobalData>().value;
			CocoRoot.Inject(globalData);
			globalData.InitOnce();
		}

		/// <summary>The scene table: one AddSceneModuleData a scene.</summary>
		protected virtual void InitSceneModuleDatas()
		{
		}

		protected virtual void InitSubModules()
		{
		}

		protected virtual void CleanSubModules()
		{
		}

		protected virtual void InitObjects()
		{
		}

		protected virtual void CleanObjects()
		{
		}

		/// <summary>Counts a session and enters the first scene of the table.</summary>
		public virtual void StartGame()
		{
			CocoRoot.GetInstance<CocoGlobalRecordModel>().StartSession();
			TallenorSceneModuleData first = m_MainController.FirstSceneData;
			if (first != null)
				CocoMainController.EnterScene(first.SceneID);
			else
				Debug.LogError(GetType().Name + "->StartGame: the scene table is empty");
		}

		#endregion

		#region Helpers

		protected void AddSceneModuleData(TallenorSceneModuleData data)
		{
			m_MainController.AddSceneModuleData(data);
		}

		protected IInjectionBinding Bind<T>()
		{
			return CocoRoot.injectionBinder.Bind<T>().ToSingleton();
		}

		protected IInjectionBinding BindValue<T>(T value)
		{
			return CocoRoot.injectionBinder.Bind<T>().ToValue(value);
		}

		protected IInjectionBinding BindType<TKey, TValue>()
		{
			return CocoRoot.injectionBinder.Bind<TKey>().To<TValue>().ToSingleton();
		}

		protected ICommandBinding BindCommand<TSignal, TCommand>()
		{
			return CocoRoot.commandBinder.Bind<TSignal>().To<TCommand>();
		}

		protected void Unbind<T>()
		{
			CocoRoot.injectionBinder.Unbind<T>();
		}

		protected void UnbindCommand<TSignal>()
		{
			CocoRoot.commandBinder.Unbind<TSignal>();
		}

		#endregion
	}
}
