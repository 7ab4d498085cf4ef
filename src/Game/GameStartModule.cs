/*
 * Sets up the game's root start module by filling in TallenorStartModule's setup hooks. It binds
 * signals and commands, registers data models and the shared global data, and maps each scene ID
 * to a scene name and an optional scene module type. It also attaches sub-modules to
 * CocoMainController and provides the story dialog manager. Most Init overrides call their base
 * first; InitDatas registers UnityTypeBindings ahead of its base, and InitSceneModuleDatas does
 * not call its base. The Clean overrides remove the game-specific bindings and modules before
 * calling their base.
 */
using UnityEngine;
using ZenmeNia;
using LitJson;
using strange.extensions.mediation.impl;
using TabTale;

namespace Game
{
	public class GameStartModule : TallenorStartModule
	{
		protected override void InitSignals()
		{
			base.InitSignals();

			Bind<SaveImageSignal>();
			// BindCommand ties SaveImageSignal to SaveImageCommand, so each dispatch runs the
			// command; the other signals here are only bound so views can inject and dispatch
			// them.
			BindCommand<SaveImageSignal, SaveImageCommand>();

			BindCommand<RequestGeneralLocalNotificationSignal, GameNotificationCommand>();
			Bind<HideMissionPopupSignal>();

			Bind<OnItemClickSignal>();
			Bind<TaskCompleteAnimSignal>();

			Bind<GetAllDressItemSignal>();
			Bind<ShowTaskTextSignal>();
		}

		protected override void InitDatas()
		{
			// UnityTypeBindings.Register is called before base.InitDatas, so it is in place before
			// any of the base data setup runs.
			UnityTypeBindings.Register();
			base.InitDatas();

			Bind<GameRoleStateModel>();
			// One GameGlobalData object is bound under both CocoGlobalData and its own type, so
			// code that injects either type shares the same state.
			GameGlobalData gameGlobalData = new GameGlobalData();
			BindValue<CocoGlobalData>(gameGlobalData);
			BindValue<GameGlobalData>(gameGlobalData);
			Bind<GameRecordStateModel>();
			Bind<GameCenterRecordModel>();
			Bind<GameCountryScoreStateModel>();
			Bind<GameTimeRecordStateModel>();
			this.BindType<ITallenorAudioData, GameAudioData>();
            // CrossContext exposes this makeup data binding to other contexts as well;
            // LocalInventoryStateModel below is likewise a singleton shared across contexts.
            this.BindType<ITallenorMakeupData, GameMakeupData>().CrossContext();

            Bind<CategoryRVStateModel>();
			Bind<LocalInventoryStateModel>().ToSingleton().CrossContext();

			// Starts the Google-sheet download singleton for date-game scene levels after the data
			// bindings above exist.
			GoogleSheetDownloadSingleton<DateGameGLDSynchronize, DateGameSceneLevel>.Instance.Init();
		}

		protected override void CleanDatas()
		{
			// Only the bindings listed here are removed before base.CleanDatas; the makeup data
			// and local inventory bindings made in InitDatas are not unbound here.
			Unbind<CocoGlobalData>();
			Unbind<GameGlobalData>();
			Unbind<GameRecordStateModel>();
			Unbind<GameRoleStateModel>();
			Unbind<GameCenterRecordModel>();
			Unbind<GameCountryScoreStateModel>();
			Unbind<GameTimeRecordStateModel>();
			Unbind<ITallenorAudioData>();
			Unbind<CategoryRVStateModel>();

			base.CleanDatas();
		}

		protected override void InitSceneModuleDatas()
		{
			// Each entry pairs a scene ID with a scene name and an optional module type; CoverPage
			// and Dance pass null, so they get no scene module type.
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.CoverPage, "CoverPage", null, null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.Map, "Map", typeof(GameMapSceneModule), null));
            AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.DressUp, "Dressup", typeof(TallenorDressupSceneModule), null));
            AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.Makeup, "Makeup", typeof(GameMakeupSceneModule), null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.NailSalon, "Nail", typeof(NailSceneModule), null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.Spa, "Spa", typeof(SpaSceneModule), null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.CoverShoot, "CoverShoot", typeof(TallenorCoverShootModule), null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.Kiss, "Kiss", typeof(KissSceneModule), null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.Dance, "Dance", null, null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.Gym, "Gym", typeof(GymSceneModule), null));
            // Hair reuses GameMakeupSceneModule, the same module type as Makeup.
            AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.Hair, "HairSalon", typeof(GameMakeupSceneModule), null));

            // All eight date-game scenes share one module type, and DateGame_School is mapped to
            // the scene name "DateGame_Story".
            var dateGameModule = typeof(DateGameGameModule);
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.DateGame_Nightclub, "DateGame_Nightclub", dateGameModule, null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.DateGame_Park, "DateGame_Park", dateGameModule, null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.DateGame_Home, "DateGame_Home", dateGameModule, null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.DateGame_Cinema, "DateGame_Cinema", dateGameModule, null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.DateGame_Restaurant, "DateGame_Restaurant", dateGameModule, null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.DateGame_School, "DateGame_Story", dateGameModule, null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.DateGame_GYM, "DateGame_GYM", dateGameModule, null));
			AddSceneModuleData(new TallenorSceneModuleData(TallenorSceneID.DateGame_Shopping, "DateGame_Shopping", dateGameModule, null));
		}

		protected override void InitSubModules()
		{
			base.InitSubModules();

			// These four modules are added after base.InitSubModules, and CleanSubModules removes
			// them before base.CleanSubModules.
			CocoMainController.Instance.AddModule<TallenorAssetModule>(null, null);
			CocoMainController.Instance.AddModule<TallenorStoreModule>(null, null);
			CocoMainController.Instance.AddModule<ProgressModule>(null, null);
			CocoMainController.Instance.AddModule<GameBounsModule>(null, null);
		}

		protected override void CleanSubModules()
		{
			CocoMainController.Instance.RemoveModule<TallenorAssetModule>(null);
			CocoMainController.Instance.RemoveModule<TallenorStoreModule>(null);
			CocoMainController.Instance.RemoveModule<ProgressModule>(null);
			CocoMainController.Instance.RemoveModule<GameBounsModule>(null);

			base.CleanSubModules();
		}

		protected override void InitObjects()
		{
			base.InitObjects();

			// Reuses a dialog manager that already exists and otherwise instantiates the prefab
			// loaded from Resources; either way it is parented under this module's object and
			// bound so it can be injected.
			CocoStoryDialogManager dialogManager = CocoStoryDialogManager.Instance;
			if (dialogManager == null)
			{
				GameObject dialogManagerObject = GameObject.Instantiate(Resources.Load<GameObject>("TallenorStoryDialogManager"));
				dialogManager = dialogManagerObject.GetComponent<CocoStoryDialogManager>();
			}
			dialogManager.transform.SetParent(gameObject.transform);
			BindValue(dialogManager);
		}

		public override void StartGame()
		{
			base.StartGame();
			// GetOrAddComponent reuses an existing HUD component instead of adding a second one,
			// then configures it as draggable.
			TallenorHudFPS tallenorHudFPS = gameObject.GetOrAddComponent<TallenorHudFPS>();
			tallenorHudFPS.allowDrag = true;
			tallenorHudFPS.startPos = new Vector2(0.010f, 0.2f);
			tallenorHudFPS.displayRect = new Rect(10, 10, 75, 50);

			// Multi-touch is turned off for the whole app here; SpaSceneManager turns it back on
			// in PlayEnd.
			UnityEngine.Input.multiTouchEnabled = false;
			InitRole();
			ChallengCharacterImageGraber.Instance.Init();


		}

		private void InitRole()
		{
			// Dispatches the asset load-config signal obtained from CocoRoot.
			TallenorAssetLoadConfigHolderSignal loadConfigSignal = CocoRoot.GetInstance<TallenorAssetLoadConfigHolderSignal>();
			loadConfigSignal.Dispatch(string.Empty);

			CocoRoleControl roleControl = CocoRoot.GetInstance<CocoRoleControl>();
			GameGlobalData gameGlobalData = CocoRoot.GetInstance<GameGlobalData>();
		}

		void OnGUI()
		{
		}
	}
}
