using System;
using System.Collections;
using System.Collections.Generic;
using Game;
using TabTale;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ZenmeNia
{
	/// <summary>
	/// The app's controller, made by TallenorStartModule and kept across scenes: sub-modules, the
	/// scene table and scene switching (EnterScene), popups through the modality manager, the
	/// touch switch, the UI camera and canvas, rewarded videos and the plugin calls.
	/// </summary>
	public class CocoMainController : MonoBehaviour
	{
		/// <summary>The controller (it stays set while the start object is torn down, so its Clean steps can reach it).</summary>
		public static CocoMainController Instance { get; private set; }

		#region Life

		protected virtual void Awake()
		{
			Instance = this;
			TouchEnable = true;
			MakeUIRoot();
		}

		CocoGlobalRecordModel m_GlobalRecord;

		/// <summary>Adds each frame's real time to the saved play time.</summary>
		void Update()
		{
			if (m_GlobalRecord == null && CocoRoot.injectionBinder != null)
				m_GlobalRecord = CocoRoot.GetInstance<CocoGlobalRecordModel>();
			if (m_GlobalRecord != null)
				m_GlobalRecord.AddPlayTime(Time.unscaledDeltaTime);
			DispatchFinger();
		}

		/// <summary>The finger (the pointer's first button) touching and leaving the screen, as FingerGestures reports them: DownEventSignal and UpEventSignal.</summary>
		void DispatchFinger()
		{
			if (CocoRoot.injectionBinder == null)
				return;
			if (Input.GetMouseButtonDown(0))
				CocoRoot.GetInstance<DownEventSignal>().Dispatch(new FingerDownEvent { Position = Input.mousePosition });
			if (Input.GetMouseButtonUp(0))
				CocoRoot.GetInstance<UpEventSignal>().Dispatch(new FingerUpEvent { Position = Input.mousePosition });
			DispatchGestures();
		}

		const float DragThreshold = 5f;
		Vector2 m_PressPos, m_LastPos;
		bool m_Dragging;
		float m_PinchDistance = -1f;

		/// <summary>
		/// The gestures FingerGestures recognizes in the finger's moves: a drag (DragGestureSignal: Started once
		/// the finger moved past the threshold, Updated with each move, Ended when it is lifted), a tap
		/// (TapGestureSignal: lifted without dragging) and a pinch (PinchGestureSignal: two touches, Delta the
		/// change of their distance).
		/// </summary>
		void DispatchGestures()
		{
			Vector2 pos = Input.mousePosition;
			if (Input.GetMouseButtonDown(0))
			{
				m_PressPos = m_LastPos = pos;
				m_Dragging = false;
			}
			else if (Input.GetMouseButton(0))
			{
				if (!m_Dragging && (pos - m_PressPos).magnitude > DragThreshold)
				{
					m_Dragging = true;
					DispatchDrag(ContinuousGesturePhase.Started, pos, pos - m_PressPos);
				}
				else if (m_Dragging && pos != m_LastPos)
					DispatchDrag(ContinuousGesturePhase.Updated, pos, pos - m_LastPos);
				m_LastPos = pos;
			}
			if (Input.GetMouseButtonUp(0))
			{
				if (m_Dragging)
					DispatchDrag(ContinuousGesturePhase.Ended, pos, Vector2.zero);
				else
					CocoRoot.GetInstance<TapGestureSignal>().Dispatch(new TapGesture { Position = pos });
				m_Dragging = false;
			}

			float distance = Input.touchCount == 2 ? Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) : -1f;
			if (distance >= 0f || m_PinchDistance >= 0f)
			{
				ContinuousGesturePhase phase = distance < 0f ? ContinuousGesturePhase.Ended : m_PinchDistance < 0f ? ContinuousGesturePhase.Started : ContinuousGesturePhase.Updated;
				float delta = phase == ContinuousGesturePhase.Updated ? distance - m_PinchDistance : 0f;
				CocoRoot.GetInstance<PinchGestureSignal>().Dispatch(new PinchGesture { Phase = phase, Delta = delta });
				m_PinchDistance = distance;
			}
		}

		static void DispatchDrag(ContinuousGesturePhase phase, Vector2 position, Vector2 move)
		{
			CocoRoot.GetInstance<DragGestureSignal>().Dispatch(new DragGesture { Phase = phase, Position = position, DeltaMove = move });
		}

		#endregion

		#region Touch, camera and canvas

		/// <summary>While false, buttons and back presses are ignored (set off during scene switches).</summary>
		public bool TouchEnable { get; set; }

		static Camera s_UICamera;
		static Canvas s_CanvasUI;
		static Transform s_DialogRoot;

		/// <summary>The camera that renders the UI (tagged "UICamera").</summary>
		public static Camera UICamera
		{
			get { return s_UICamera; }
			set { s_UICamera = value; }
		}

		/// <summary>The canvas shared UI goes under, drawn by UICamera.</summary>
		public static Canvas Canvas_UI
		{
			get { return s_CanvasUI; }
			set { s_CanvasUI = value; }
		}

		/// <summary>Where popups open: the dialog canvas, drawn by "DialogCanvas Camera" above the UI.</summary>
		public static Transform DialogRoot
		{
			get { return s_DialogRoot; }
		}

		/// <summary>
		/// The UI root kept across scenes under the controller: "UICamera" with "Canvas_UI", and
		/// "DialogCanvas" with its "DialogCanvas Camera" for popups.
		/// </summary>
		void MakeUIRoot()
		{
			s_UICamera = MakeCamera("UICamera", 10);
			s_UICamera.tag = "UICamera";
			s_CanvasUI = MakeCanvas("Canvas_UI", s_UICamera);
			Camera dialogCamera = MakeCamera("DialogCanvas Camera", 20);
			s_DialogRoot = MakeCanvas("DialogCanvas", dialogCamera).transform;
		}

		Camera MakeCamera(string cameraName, float depth)
		{
			GameObject cameraObject = new GameObject(cameraName);
			cameraObject.transform.SetParent(transform, false);
			Camera uiCamera = cameraObject.AddComponent<Camera>();
			uiCamera.orthographic = true;
			uiCamera.clearFlags = CameraClearFlags.Depth;
			uiCamera.depth = depth;
			return uiCamera;
		}

		Canvas MakeCanvas(string canvasName, Camera canvasCamera)
		{
			GameObject canvasObject = new GameObject(canvasName);
			canvasObject.transform.SetParent(transform, false);
			Canvas canvas = canvasObject.AddComponent<Canvas>();
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			canvas.worldCamera = canvasCamera;
			return canvas;
		}

		#endregion

		#region Modules

		readonly Dictionary<KeyValuePair<TallenorModuleBase, Type>, TallenorModuleBase> m_Modules =
			new Dictionary<KeyValuePair<TallenorModuleBase, Type>, TallenorModuleBase>();

		/// <summary>
		/// Makes a module of type T under the parent module (null: the root), lets onCreated see it
		/// and runs its Init steps. A module of that type already under that parent is returned as is.
		/// </summary>
		public T AddModule<T>(TallenorModuleBase parent, Action<T> onCreated) where T : TallenorModuleBase, new()
		{
			var key = new KeyValuePair<TallenorModuleBase, Type>(parent, typeof(T));
			TallenorModuleBase existing;
			if (m_Modules.TryGetValue(key, out existing))
				return (T)existing;
			T module = new T();
			m_Modules[key] = module;
			if (onCreated != null)
				onCreated(module);
			module.Init();
			return module;
		}

		/// <summary>Runs the Clean steps of the module of type T under the parent and drops it.</summary>
		public void RemoveModule<T>(TallenorModuleBase parent) where T : TallenorModuleBase
		{
			var key = new KeyValuePair<TallenorModuleBase, Type>(parent, typeof(T));
			TallenorModuleBase module;
			if (!m_Modules.TryGetValue(key, out module))
				return;
			m_Modules.Remove(key);
			module.Clean();
		}

		#endregion

		#region Scenes

		readonly List<TallenorSceneModuleData> m_SceneTable = new List<TallenorSceneModuleData>();
		readonly List<TallenorSceneID> m_History = new List<TallenorSceneID>();
		CocoSceneModuleBase m_SceneModule;
		MonoBehaviour m_CurrentScene;
		Action m_EndCurrentScene;
		CocoSceneTransitionBase m_DefaultTransition;
		bool m_Switching;

		public void AddSceneModuleData(TallenorSceneModuleData data)
		{
			m_SceneTable.RemoveAll(d => d.SceneID == data.SceneID);
			m_SceneTable.Add(data);
		}

		public TallenorSceneModuleData GetSceneModuleData(TallenorSceneID sceneID)
		{
			return m_SceneTable.Find(d => d.SceneID == sceneID);
		}

		/// <summary>The first row of the scene table: the scene StartGame enters.</summary>
		public TallenorSceneModuleData FirstSceneData
		{
			get { return m_SceneTable.Count > 0 ? m_SceneTable[0] : null; }
		}

		/// <summary>The scene on (None before the first one is entered).</summary>
		public TallenorSceneID CurrentSceneID { get; private set; }

		/// <summary>
		/// The scene the back button goes to: the one below the current in the history. Entering
		/// a scene already in the history goes back to it, so the history holds no loop.
		/// </summary>
		public TallenorSceneID BackSceneID
		{
			get { return m_History.Count > 1 ? m_History[m_History.Count - 2] : TallenorSceneID.None; }
		}

		/// <summary>The current scene's module (null when its row names none).</summary>
		public CocoSceneModuleBase CurrentSceneModule
		{
			get { return m_SceneModule; }
		}

		/// <summary>The current scene's manager, set when it starts.</summary>
		public MonoBehaviour CurrentScene
		{
			get { return m_CurrentScene; }
		}

		/// <summary>The scene manager that started tells it is on, with what ends it when it is left.</summary>
		public void SetCurrentScene(MonoBehaviour scene, Action endScene)
		{
			m_CurrentScene = scene;
			m_EndCurrentScene = endScene;
		}

		/// <summary>True from EnterScene until the new scene's loading has finished.</summary>
		public bool IsSwitchingScene
		{
			get { return m_Switching; }
		}

		/// <summary>
		/// Switches to the scene of the table row with this id: the transition covers the screen,
		/// the current scene ends and its module's bindings go out, the new module's bindings come
		/// in, the scene is loaded by its name, the transition uncovers it and
		/// CocoSceneLoadingFinishSignal is dispatched.
		/// </summary>
		public static void EnterScene(TallenorSceneID sceneID)
		{
			if (Instance == null)
			{
				Debug.LogError("CocoMainController->EnterScene: no controller (TallenorStartModule has not started)");
				return;
			}
			Instance.StartEnterScene(sceneID);
		}

		void StartEnterScene(TallenorSceneID sceneID)
		{
			TallenorSceneModuleData data = GetSceneModuleData(sceneID);
			if (data == null)
			{
				Debug.LogError("CocoMainController->EnterScene: scene [" + sceneID + "] is not in the scene table");
				return;
			}
			if (m_Switching)
			{
				Debug.LogWarning("CocoMainController->EnterScene: already switching, [" + sceneID + "] ignored");
				return;
			}
			m_Switching = true;
			StartCoroutine(EnterSceneAsync(data));
		}

		IEnumerator EnterSceneAsync(TallenorSceneModuleData data)
		{
			TouchEnable = false;
			// Starts on the next frame, so the objects made with the caller (the start object's
			// children among them) are all there.
			yield return null;
			CocoSceneTransitionBase transition = GetTransition(data);
			if (transition != null)
			{
				transition.gameObject.SetActive(true);
				yield return transition.TransitionInAsync();
			}

			if (popManager != null)
				popManager.CloseAllModals();
			LeaveCurrentScene();

			int index = m_History.IndexOf(data.SceneID);
			if (index >= 0)
				m_History.RemoveRange(index, m_History.Count - index);
			m_History.Add(data.SceneID);
			CurrentSceneID = data.SceneID;
			CocoGlobalData globalData = CocoRoot.GetInstance<CocoGlobalData>();
			if (globalData != null)
			{
				globalData.ClearRvRelease();
				globalData.BackToSceneID = BackSceneID;
				globalData.CurSceneID = data.SceneID;
			}
			if (data.ModuleType != null)
			{
				m_SceneModule = (CocoSceneModuleBase)Activator.CreateInstance(data.ModuleType);
				m_SceneModule.Init();
			}

			SceneManager.LoadScene(data.SceneName);
			// A frame for the new scene's objects to wake up and start.
			yield return null;

			if (transition != null)
			{
				yield return transition.TransitionOutAsync();
				if (transition != null)
					transition.gameObject.SetActive(false);
			}
			m_Switching = false;
			TouchEnable = true;
			CocoSceneLoadingFinishSignal finishSignal = CocoRoot.GetInstance<CocoSceneLoadingFinishSignal>();
			if (finishSignal != null)
				finishSignal.Dispatch();
		}

		/// <summary>Ends the current scene (its clean steps) and takes its module's bindings out.</summary>
		public void LeaveCurrentScene()
		{
			Action endScene = m_EndCurrentScene;
			m_CurrentScene = null;
			m_EndCurrentScene = null;
			if (endScene != null)
				endScene();
			if (m_SceneModule != null)
			{
				CocoSceneModuleBase module = m_SceneModule;
				m_SceneModule = null;
				module.Clean();
			}
		}

		/// <summary>
		/// The row's transition prefab when it names one; else the default one: a
		/// CocoSceneTransitionBase under the start object, or the "SceneTransition" prefab.
		/// </summary>
		CocoSceneTransitionBase GetTransition(TallenorSceneModuleData data)
		{
			if (!string.IsNullOrEmpty(data.TransitionName))
				return LoadTransition(data.TransitionName);
			if (m_DefaultTransition == null)
				m_DefaultTransition = GetComponentInChildren<CocoSceneTransitionBase>(true);
			if (m_DefaultTransition == null)
				m_DefaultTransition = LoadTransition("SceneTransition");
			return m_DefaultTransition;
		}

		CocoSceneTransitionBase LoadTransition(string prefabName)
		{
			GameObject prefab = Resources.Load<GameObject>(prefabName);
			if (prefab == null)
				return null;
			GameObject go = Instantiate(prefab, transform);
			CocoSceneTransitionBase transition = go.GetComponent<CocoSceneTransitionBase>();
			go.SetActive(false);
			return transition;
		}

		#endregion

		#region Popups

		/// <summary>The modality manager: the stack of popups on screen.</summary>
		public IModalityManager popManager
		{
			get { return CocoRoot.injectionBinder == null ? null : CocoRoot.GetInstance<IModalityManager>(); }
		}

		/// <summary>Opens the popup (prefab) of this name through the modality manager, playing the sound first.</summary>
		public static IModalHandle ShowPopup(string popupName, IModalMaskType maskType, CocoAudioID audioID = CocoAudioID.None)
		{
			if (audioID != CocoAudioID.None)
				CocoAudio.PlaySound(audioID);
			IModalityManager manager = Instance != null ? Instance.popManager : null;
			if (manager == null)
			{
				Debug.LogError("CocoMainController->ShowPopup: no modality manager for [" + popupName + "]");
				return null;
			}
			return manager.Add(new AppModalHandle(popupName, maskType), true, false);
		}

		/// <summary>True while a popup is open.</summary>
		public static bool isPopupShowing
		{
			get
			{
				ModalityManager manager = (Instance != null ? Instance.popManager : null) as ModalityManager;
				return manager != null && manager.Open.Count > 0;
			}
		}

		public const string MainStorePopupName = "MainStore";
		public const string MiniStorePopupName = "MiniStore";
		public const string SceneLockPopupName = "SceneLockPopup";

		/// <summary>The position the last store popup was opened from (its button).</summary>
		public Vector3 StoreOpenPosition { get; private set; }

		/// <summary>The product the last main store was opened for (None: the whole store).</summary>
		public TallenorStoreID MainStoreFocusID { get; private set; }

		/// <summary>Opens the main store, grown from the button at position, showing storeID first.</summary>
		public void ShowMainStorePopup(Vector3 position, TallenorStoreID storeID = TallenorStoreID.None)
		{
			StoreOpenPosition = position;
			MainStoreFocusID = storeID;
			ShowPopup(MainStorePopupName, IModalMaskType.Masked);
		}

		/// <summary>Opens the mini store for one product.</summary>
		public void ShowMiniStorePopup(TallenorStoreID storeID, CocoMiniStoreOpenType openType)
		{
			MiniStoreManager.MiniStoreID = storeID;
			MiniStoreOpenType = openType;
			ShowPopup(MiniStorePopupName, IModalMaskType.Masked);
		}

		/// <summary>How the last mini store was opened.</summary>
		public CocoMiniStoreOpenType MiniStoreOpenType { get; private set; }

		/// <summary>Opens the popup of a scene locked behind a purchase (the product given).</summary>
		public static void ShowSceneLockPopup(TallenorStoreID storeID)
		{
			MiniStoreManager.MiniStoreID = storeID;
			ShowPopup(SceneLockPopupName, IModalMaskType.Masked);
		}

		#endregion

		#region Ads and plugins

		static readonly CocoAdsControl s_AdsControl = new CocoAdsControl();
		static readonly CocoPluginManager s_PluginManager = new CocoPluginManager();

		/// <summary>Rewarded videos.</summary>
		public static CocoAdsControl AdsControl
		{
			get { return s_AdsControl; }
		}

		/// <summary>Calls into the device plugins (notifications).</summary>
		public static CocoPluginManager PluginManager
		{
			get { return s_PluginManager; }
		}

		#endregion
	}
}
