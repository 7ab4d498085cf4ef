/*
 * Shared base for gameplay scenes: it subscribes injected signals to handlers, looks up the
 * current mission and gets or creates the main role for it, adds a mission popup, and drives the
 * next button and background music. initCharacter sets up roles from MissionController data, and
 * cleanCharacter deactivates those roles and zeroes their transforms rather than destroying them.
 * Mission progress runs from MissionComplete, which sets m_complete and completes the scene task,
 * to OnClickMissionItem and CheckMissionItemEquped, which re-check child tasks against the role's
 * items and reopen the popup when the result changes. Outside the map, Update polls
 * MissionController at most once per second.
 */
using System.Collections.Generic;
using System.Collections;
using ZenmeNia;
using UnityEngine;
using TabTale;
using Game;
using System;

namespace Game
{
    /// <summary>
    /// Subclasses adjust behaviour through the virtual hooks SceneComplete, EnterNextScene,
    /// PlaySceneBgMusic, Pause, HideMissionPopup and OnPopupClose.
    /// </summary>
    public class GameGenericSceneBase : CocoGenericSceneBase
    {
        [Inject]
        public CocoPopupClosedSignal popupCloseSignal { get; set; }
        [Inject]
        public CocoRoleControl roleControl { get; set; }
        [Inject]
        public TabTale.LocationClosedSignal locationClosedSignal { get; set; }
        [Inject]
        public GameGlobalData gameGlobalData { get; set; }
        [Inject]
        public GameRecordStateModel recordStateModel { get; set; }
        [Inject]
        public FinishedStarCompleteSignal finishedStarCompleteSignal { get; set; }
        [Inject]
        public GameRoleStateModel roleStateModel { get; set; }
        [Inject]
        public CategoryRVStateModel RvStateModel { get; set; }
        [Inject]
        public CocoDressStateModel dressStateModel { get; set; }
        [Inject]
        public GoldSocreBarCompleteSignal goldScoreBarCompleteSignal { get; set; }
        [Inject]
        public HideMissionPopupSignal hidMissionPopupSignal { get; set; }
        [Inject]
        public RewardedAdResultSignal rewardAdResultSignal { get; set; }

        /// <summary>
        /// Optional; SetNextButtonStatus returns at once while this is null.
        /// </summary>
        public GameObject nextButton;
        /// <summary>
        /// Assigned only in CreateCupidEntity, so it stays null in scenes that never call it;
        /// cleanCharacter checks it before use.
        /// </summary>
        protected CocoRoleEntity m_CupidRole { get; private set; }
        /// <summary>
        /// Main role for the current mission's main entity, set in initCharacter; it stays null
        /// when there is no mission or no main entity, and then item data is not initialised.
        /// </summary>
        protected CocoRoleEntity m_CurRole;

        /// <summary>
        /// Created in initUI only when a current mission exists; every use below checks it for null
        /// first.
        /// </summary>
        protected MissionScenePopup m_missionScenePopup;
        /// <summary>
        /// Base listeners are registered before this class's handlers.
        /// </summary>
        protected override void AddListeners()
        {
            base.AddListeners();
            finishedStarCompleteSignal.AddListener(SceneComplete);
            locationClosedSignal.AddListener(OnLocationClosed);
            popupCloseSignal.AddListener(OnPopupClose);
            goldScoreBarCompleteSignal.AddListener(MissionComplete);
            hidMissionPopupSignal.AddListener(HideMissionPopup);
            rewardAdResultSignal.AddListener(RewardResultEvent);
            StoreUpdateSingle.AddListener(OnStoreUpdate);
        }

        /// <summary>
        /// This class's handlers are removed before the base removes its own, the reverse of the
        /// order in AddListeners.
        /// </summary>
        protected override void RemoveListeners()
        {
            finishedStarCompleteSignal.RemoveListener(SceneComplete);
            locationClosedSignal.RemoveListener(OnLocationClosed);
            popupCloseSignal.RemoveListener(OnPopupClose);
            goldScoreBarCompleteSignal.RemoveListener(MissionComplete);
            rewardAdResultSignal.RemoveListener(RewardResultEvent);
            StoreUpdateSingle.RemoveListener(OnStoreUpdate);
            base.RemoveListeners();
        }


        protected override void PlayStart()
        {
            base.PlayStart();
            // Caches the purchase state so OnStoreUpdate can tell when it changes to purchased and
            // fire its achievement calls just once.
            _AllItemUnlock = m_StoreControl.IsPurchased(TallenorStoreID.AllItems);
        }
        protected override void cleanScene()
        {
            // When the current mission grabs an avatar, its main entity sprite is cleared with
            // null before the base tears the scene down.
            if (MissionController.GetInstance().GetCurMissionData() != null)
            {
                if (MissionController.GetInstance().GetCurMissionData().shouldGrabAvatar)
                {
                    MissionController.GetInstance().GetCurMissionData().MainEntitySprite(null);
                }
            }
            base.cleanScene();
        }

        protected override void PlayEnd()
        {
            // Temporary unlock flags last only for this scene, so they are cleared before the base
            // end logic runs.
            RvStateModel.ClearTempUnlockFlags();
            base.PlayEnd();
        }
        /// <summary>
        /// Kept across initCharacter calls and fetched only while it is still null.
        /// </summary>
        protected MissionData BaseMissionData { get; set; }
        protected override void initCharacter()
        {
            base.initCharacter();

            if (CocoDebugSettingsData.Instance.IsGodModeEnabled)
                Time.timeScale = CupidLevelControl.m_speed;

            // A second lookup runs only when the first returned null: with m_MissionCanEmpty it
            // repeats the same call, otherwise it asks GetCurMissionDataWithoutNull.
            if (BaseMissionData == null)
                BaseMissionData = MissionController.GetInstance().GetCurMissionData();
            if (BaseMissionData == null)
            {
                if (m_MissionCanEmpty)
                    BaseMissionData = MissionController.GetInstance().GetCurMissionData();
                else
                    BaseMissionData = MissionController.GetInstance().GetCurMissionDataWithoutNull();
            }

            if (BaseMissionData != null)
            {
                GameRoleDB roleInfo = BaseMissionData.GetMainEntity();
                if (roleInfo != null)
                {
                    string roleType = roleInfo.roleID.ToString();
                    string roleName = roleInfo.name;

                    // GetOrCreateMainRole can hand back an existing role, so the instance ID cache
                    // below decides whether first-time setup runs.
                    m_CurRole = roleControl.GetOrCreateMainRole(roleType, roleName);
                    roleControl.CurRole = m_CurRole;
                    // Only the role type "Cupid" skips the hair morph.
                    if (roleType != "Cupid")
                        GameCreateRoleTool.Instance.SetHairMorph(m_CurRole);
                    int instanceID = m_CurRole.GetInstanceID();
                    // The first time this component instance is seen, it is registered, dressed
                    // from roleInfo and left inactive; later passes skip all three steps.
                    if (gameGlobalData.CheckRoleInstanceIDExist(instanceID) == false)
                    {
                        gameGlobalData.AddRoleInstanceID(instanceID);
                        GameCreateRoleTool.Instance.SetRoleEntity(m_CurRole, roleInfo);
                        roleControl.CurRole.gameObject.SetActive(false);
                    }

                    // Material replacement and shadow follow run on every init, whether the role
                    // was cached or not.
                    GameDressupData.ReplaceDoubleMaterials(m_CurRole, roleInfo.roleID);
                    m_CurRole.Shadow.EnableFollowFreezeY();
                }
            }

            // The next button starts hidden; SceneComplete shows it.
            SetNextButtonStatus(false);

            if (m_CurRole != null)
            {
                // Runs only when a main role exists, which needs both mission data and a main
                // entity.
                CupidLevelControl.GetInstance().InitGameItemData(m_CurRole);
            }
        }

        public GameCupidAnimatorControl CupidAnimCtrl { get; private set; }
        /// <summary>
        /// Scans MainRoleNames for the Cupid entry, then gets or creates its role. On the first
        /// sight of its GameObject it assigns the cupid animator controller and turns auto
        /// switching off. Blend shapes and blow material are applied on every call. After the scan,
        /// CupidAnimCtrl is built from m_CupidRole, so MainRoleNames must hold a Cupid entry.
        /// </summary>
        protected void CreateCupidEntity()
        {
            GlobalData.MainRoleNames.ForEach(x =>
            {
                if (x.First == GameRoleID.Cupid)
                {
                    m_CupidRole = roleControl.GetOrCreateMainRole(GlobalData.GetRoleConfigID(x.First), x.Second);
                    if (GlobalData.GetRoleConfigID(x.First) != "Cupid")
                        GameCreateRoleTool.Instance.SetHairMorph(m_CupidRole);

                    //Check Cache Instance ID 
                    int instanceID = m_CupidRole.gameObject.GetInstanceID();
                    // Unlike initCharacter, this keys the cache on the GameObject's instance ID
                    // rather than the component's.
                    if (gameGlobalData.CheckRoleInstanceIDExist(instanceID) == false)
                    {
                        gameGlobalData.AddRoleInstanceID(instanceID);
                        m_CupidRole.Animation.SetAnimatorController("Animator/cupid_anim");
                        m_CupidRole.Animation.SetAutoSwithEnable(false);
                    }

                    CupidLevelControl.GetInstance().AdjustCupidModelBlendShape(m_CupidRole);

                    HairColorData.Instance.SetCupidBlowMaterial(m_CupidRole);
                }
            });

            CupidAnimCtrl = new GameCupidAnimatorControl();
            CupidAnimCtrl.SetAnimator(m_CupidRole.Animation.animator);

            GameCreateRoleTool.Instance.SetCupidBrowEffect(m_CupidRole);
        }


        /// <summary>
        /// Roles are hidden and their transforms reset, not destroyed, so a later
        /// GetOrCreateMainRole can return the same objects. The main role also loses its animator
        /// controller, auto switching and animation data.
        /// </summary>
        protected override void cleanCharacter()
        {
            if (m_CurRole != null)
            {
                m_CurRole.Animation.CleanAnimatorController();
                m_CurRole.Animation.SetAutoSwithEnable(false);
                m_CurRole.Animation.SetAnimationData(null);
                m_CurRole.Animation.SetCrossEnable(false);

                m_CurRole.gameObject.SetActive(false);
                CommonTransform.SetTransformZero(m_CurRole.transform);
            }
            // Uses the Unity object truth test, so a destroyed Cupid counts as absent as well as a
            // null one.
            if (m_CupidRole)
            {
                m_CupidRole.Animation.SetCrossEnable(false);
                m_CupidRole.gameObject.SetActive(false);
                CommonTransform.SetTransformZero(m_CupidRole.transform);
            }
            base.cleanCharacter();
        }
        protected override void initUI()
        {
            base.initUI();
            // Resets m_clickItem so an item click from an earlier scene does not carry over.
            m_clickItem = false;
            if (MissionController.GetInstance().GetCurMissionData() != null)
            {

                Debug.LogError("11111");
                Transform parent = CommonTransform.GetChild(gameObject, "MissionParent");
                // The popup is created under this scene's MissionParent child.
                m_missionScenePopup = CocoLoad.InstantiateOrCreate<MissionScenePopup>("MissionScenePopup", parent);
            }

            GameObject af = GameObject.Find("iphonexAdapt");
            // The range test depends on the enum order from BasicSceneStart to BasicSceneEnd. Sibling
            // index 0 puts the mask before the other children of iphonexAdapt.
            if (af != null && (GlobalData.CurSceneID >= TallenorSceneID.BasicSceneStart && GlobalData.CurSceneID <= TallenorSceneID.BasicSceneEnd))
            {
                Debug.LogError("sss");
                // The mask is loaded under a new container instead of directly under iphonexAdapt,
                // with local position and scale reset.
                GameObject go = new GameObject("subGo");
                go.transform.parent = af.transform;
                go.transform.SetSiblingIndex(0);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                CocoLoad.InstantiateOrCreate("SceneMissionMask", go.transform);
            }
        }
        /// <summary>
        /// Returns early when the button is already in the requested state, so repeat calls do not
        /// restart the tween. Showing it scales from zero to one with an elastic ease over one
        /// second, then loops between 1 and 1.1 in a ping-pong.
        /// </summary>
        protected virtual void SetNextButtonStatus(bool pEnable)
        {
            if (nextButton == null || nextButton.activeSelf == pEnable)
            {
                return;
            }
            nextButton.SetActive(pEnable);
            if (pEnable)
            {
                nextButton.transform.localScale = Vector3.zero;
                LeanTween.scale(nextButton, Vector3.one * 1.0f, 1.0f).setEase(LeanTweenType.easeOutElastic).setOnComplete(() =>
                {
                    LeanTween.scale(nextButton, Vector3.one * 1.1f, 1.0f).setLoopPingPong();
                });
            }
        }


        [Inject]
        public ITallenorAudioData audioData { get; set; }
        /// <summary>
        /// Casts audioData to GameAudioData and looks up the music by m_SceneID.
        /// </summary>
        protected virtual void PlaySceneBgMusic()
        {
            GameAudioData data = audioData as GameAudioData;
            CocoAudio.PlayBgMusic(data.GetSceneBgMusicID(m_SceneID));
        }
        /// <summary>
        /// Order after loading: record the scene, apply any scene lock, start music, then show the
        /// challenge panel with the enter animation after 0.4 s when the current task for this
        /// scene has child tasks.
        /// </summary>
        protected override void OnLoadingFinished()
        {
            base.OnLoadingFinished();
            // A None scene records Map as the current scene.
            if (GlobalData.CurSceneID == TallenorSceneID.None)
                recordStateModel.CurSceneId = TallenorSceneID.Map;
            AddSceneLock();
            PlaySceneBgMusic();
            if (m_missionScenePopup != null)
            {
                MissionData curData = MissionController.GetInstance().GetCurMissionData();
                if (curData == null)
                    return;

                TaskData targetData = curData.GetTaskDataBySceneID(gameGlobalData.CurSceneID);
                if (targetData == null)
                    return;
                if (targetData.HasChildTask)
                {
                    ShowChallengePanel(0.4f, null, true);
                }
            }

        }
        /// <summary>
        /// For a locked scene it sets m_SceneLock, stores the scene's store ID for
        /// GameSceneLockManage and opens the lock popup with that ID.
        /// </summary>
        protected virtual void AddSceneLock()
        {
            if (GlobalData.IsSceneLock(GlobalData.CurSceneID))
            {
                m_SceneLock = true;
                GameSceneLockManage.OpenMiniStoreID = GlobalData.GetSceneStoreID(GlobalData.CurSceneID);
                CocoMainController.ShowSceneLockPopup(GlobalData.GetSceneStoreID(GlobalData.CurSceneID));
            }
        }
        protected virtual void OnPopupClose(string key)
        {
        }

        [SerializeField]
        bool m_MissionCanEmpty = false;
        protected bool m_SceneLock = false;

        /// <summary>
        /// Set by MissionComplete; after it is set, OnClickMissionItem re-checks child tasks on
        /// each click.
        /// </summary>
        bool m_complete = false;
        /// <summary>
        /// Set when a clicked id matches one of the task's scene items; cleared only in initUI.
        /// </summary>
        bool m_clickItem = false;

        /// <summary>
        /// Unity calls this on pause and resume; on resume a coroutine is started before Pause is
        /// forwarded.
        /// </summary>
        void OnApplicationPause(bool isPause)
        {
            if (isPause == false)
            {
                StartCoroutine(RVrefresh());
            }
            Pause(isPause);
        }

        protected virtual void Pause(bool isPause)
        {

        }

        IEnumerator RVrefresh()
        {
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
        }
        /// <summary>
        /// Common_Complete moves on to nextSceneId, and any button click hides the mission popup.
        /// </summary>
        protected override void OnButtonClickWithButtonId(ZenmeNia.CocoUINormalButton button, TallenorUIButtonID buttonID)
        {
            base.OnButtonClickWithButtonId(button, buttonID);

            if (button.ButtonID == TallenorUIButtonID.Common_Complete)
            {
                EnterNextScene();
            }
            Debug.LogError("buttonID:" + buttonID);
            if (m_missionScenePopup != null)
            {
                m_missionScenePopup.HidePopup();
            }
        }
        protected virtual void SceneComplete()
        {
            SetNextButtonStatus(true);
        }

        protected virtual void EnterNextScene()
        {
            // Records the done click as the entry source before entering the next scene.
            GameGlobalData.m_SpecialSceneEntryFrom = SceneEntryFrom.From_Done_Click;
            CocoMainController.EnterScene(nextSceneId);
        }

        /// <summary>
        /// Defaults to Map and can be set per scene in the inspector.
        /// </summary>
        public TallenorSceneID nextSceneId = TallenorSceneID.Map;

        private void OnLocationClosed(LocationResult result)
        {
            // The app-loaded location is ignored when no source was assigned; any other closed
            // location restores the music.
            if (result.location == ApplicationLocation.AppLoaded && result.sourceAssigned == false)
                return;

            ResumeBGMusic();
        }

        /// <summary>
        /// Stops the current music first. With audio off it stops every sound; otherwise it unmutes
        /// and replays the scene music after the end of the frame.
        /// </summary>
        protected void ResumeBGMusic()
        {
            CocoAudio.StopBgMusic();

            if (!CocoAudio.IsOn)
                CocoAudio.StopAll();
            else
            {
                CocoAudio.MuteAll(false);
                StartCoroutine(PlayBgMusic());
            }
        }

        protected virtual IEnumerator PlayBgMusic()
        {
            yield return new WaitForEndOfFrame();
            PlaySceneBgMusic();
        }

        /// <summary>
        /// m_complete is set even without a mission. The scene task is completed only when it
        /// exists and is not yet complete; child tasks are re-checked if an item was clicked, then
        /// the panel opens and UpdateChallenge marks the scene complete.
        /// </summary>
        protected virtual void MissionComplete()
        {
            m_complete = true;
            MissionData missionData = MissionController.GetInstance().GetCurMissionData();
            if (missionData != null)
            {
                if (missionData.CheckHasTask(gameGlobalData.CurSceneID) && missionData.CheckTaskComplete(gameGlobalData.CurSceneID) == false)
                {
                    MissionController.GetInstance().HandleTaskComplete(gameGlobalData.CurSceneID);

                    if (m_clickItem)
                    {
                        CheckMissionItemEquped();
                    }
                    ShowChallengePanel(0.4f, UpdateChallenge);

                }
            }

        }
        /// <summary>
        /// The default of 4 s is used only when no time is given; every call in this class passes
        /// 0.4.
        /// </summary>
        void ShowChallengePanel(float time = 4.0f, Action action = null, bool enterSceneAnim = false)
        {
            if (m_missionScenePopup != null)
            {
                m_missionScenePopup.ShowPopup(Vector3.zero, time, action, true, true, enterSceneAnim);
            }
        }

        /// <summary>
        /// Callback for the panel opened in MissionComplete; it looks the mission up again and
        /// skips the update if the mission is gone.
        /// </summary>
        void UpdateChallenge()
        {
            var data = MissionController.GetInstance().GetCurMissionData();
            if (data != null)
                data.SetComplete(gameGlobalData.CurSceneID);
        }


        /// <summary>
        /// ButtonNext advances the mission and CloseSceneMissionPopup hides the popup. After that,
        /// any button whose key is not SceneMission also hides it.
        /// </summary>
        protected override void OnButtonClickWithButtonName(CocoUINormalButton button, string pButtonName)
        {
            base.OnButtonClickWithButtonName(button, pButtonName);

            switch (pButtonName)
            {
                case "ButtonNext":
                {
                    MissionController.GetInstance().OnClickNextButton();
                    break;
                }
                case "CloseSceneMissionPopup":
                {
                    if (m_missionScenePopup != null)
                    {
                        m_missionScenePopup.HidePopup();
                    }
                    break;
                }
            }

            if (button.ButtonKey != "SceneMission" && m_missionScenePopup != null)
            {
                m_missionScenePopup.HidePopup();
            }
        }


        /// <summary>
        /// DressUp stops at the first dress id that matches. Makeup and NailSalon test every item
        /// and call SetChildTaskComplete(true) for each match. If nothing matched, the scene is
        /// another one or the task has no child tasks, it calls SetChildTaskComplete(false). It
        /// returns m_sceneChildTaskComplete as it stands after those calls. DressUp and NailSalon
        /// need m_CurRole set.
        /// </summary>
        protected bool CheckMissionItemEquped()
        {
            MissionData missionData = MissionController.GetInstance().GetCurMissionData();
            if (missionData == null)
            {
                return false;
            }
            TaskData task = missionData.GetTaskDataBySceneID(gameGlobalData.CurSceneID);
            if (task == null)
            {
                return false;
            }

            bool setComplete = false;
            bool hasChildTask = task.HasChildTask;

            if (hasChildTask)
            {
                if (GlobalData.CurSceneID == TallenorSceneID.DressUp)
                {
                    var allItemId = m_CurRole.Dress.GetAllDressIds();
                    for (int i = 0; i < allItemId.Count; i++)
                    {
                        bool b = task.CheckClickTaskItem(allItemId[i]);
                        if (b)
                        {
                            task.SetChildTaskComplete(b);
                            setComplete = true;
                            break;
                        }
                    }
                }
                else if (GlobalData.CurSceneID == TallenorSceneID.Makeup)
                {

                    gameGlobalData.curRoleDB.makeupData.ForEach((data) =>
                    {
                        // Builds the item id from the makeup category and index so it can be
                        // compared with the task's item ids.
                        string id = GameMakeupData.GetMakeupItemId(data.m_CurMakeupCategory, data.m_Index);
                        bool b = task.CheckClickTaskItem(id);
                        if (b)
                        {
                            task.SetChildTaskComplete(b);
                            setComplete = true;
                        }
                    });
                }
                else if (GlobalData.CurSceneID == TallenorSceneID.NailSalon)
                {
                    bool b = false;
                    var nailObj = m_CurRole.GetComponentInChildren<CCNailControl>();
                    if (nailObj != null)
                    {
                        foreach (NailCategory category in nailObj.m_NailTagDict.Keys)
                        {
                            List<NailItemTag> tags = nailObj.m_NailTagDict[category];
                            if (tags != null)
                            {
                                for (int i = 0; i < tags.Count; i++)
                                {
                                    // The nail id comes from the tag's category and texture index.
                                    string id = tags[i].category.GetNailId(tags[i].texture_index);
                                    b = task.CheckClickTaskItem(id);
                                    if (b)
                                    {
                                        task.SetChildTaskComplete(b);
                                        setComplete = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (!setComplete)
            {
                task.SetChildTaskComplete(false);
            }
            return task.m_sceneChildTaskComplete;
        }
        /// <summary>
        /// The id is lowercased and tested as a substring of each scene item id. For example,
        /// "Hat_01" becomes "hat_01" and matches "dress_hat_01". With ignoreCheck, m_clickItem is
        /// not set. Before m_complete nothing more happens; after it, the check reruns and the
        /// panel opens only when the child-task flag changed.
        /// </summary>
        protected void OnClickMissionItem(string id, bool ignoreCheck = false)
        {
            MissionData data = MissionController.GetInstance().GetCurMissionData();

            if (data == null)
            {
                return;
            }
            TaskData task = data.GetTaskDataBySceneID(gameGlobalData.CurSceneID);
            if (task == null)
            {
                return;
            }

            if (task.m_sceneItemIds == null)
                return;

            string lowerId = id.ToLower();
            for (int i = 0; i < task.m_sceneItemIds.Count; i++)
            {
                if (task.m_sceneItemIds[i].Contains(lowerId) && !ignoreCheck)
                {
                    m_clickItem = true;
                    break;
                }
            }

            if (m_complete)
            {
                if (m_clickItem == false)
                    return;

                bool oldValue = task.m_sceneChildTaskComplete;
                bool newValue = CheckMissionItemEquped();
                if (oldValue == newValue)
                    return;
                ShowChallengePanel(0.4f);
            }
        }
        protected virtual void HideMissionPopup()
        {
            if (m_missionScenePopup != null)
            {
                m_missionScenePopup.HidePopup();
            }
        }

        protected void RewardResultEvent(bool result, GameElementData pData)
        {
            // Only successful ad results report to GameCenterData.
            if (!result)
                return;
            GameCenterData.Instance.CupidWatcher();
        }



        [Inject]
        public TabTale.InventoryStateModel m_Inventory { get; set; }
        [Inject]
        public ICocoStoreConfigData m_ConfigData { get; set; }
        [Inject]
        public CocoStoreControl m_StoreControl { get; set; }
        [Inject]
        public CocoStoreUpdateStateSignal StoreUpdateSingle { get; set; }

        bool _AllItemUnlock { get; set; }
        /// <summary>
        /// The purchase branch runs only on the change from not purchased to purchased, because
        /// _AllItemUnlock is set inside it.
        /// </summary>
        protected void OnStoreUpdate()
        {
            if (!_AllItemUnlock && m_StoreControl.IsPurchased(TallenorStoreID.AllItems))
            {
                _AllItemUnlock = true;
                GameCenterData.Instance.StylishCupid();
                GameCenterData.Instance.StylishCupid();
            }

            // While IsUpdateBuyAds is set, every store update sets the NoAds key's quantity to 1.
            if (recordStateModel.IsUpdateBuyAds)
            {
                string removeKey = m_ConfigData.GetStoreKey(TallenorStoreID.NoAds);
                m_Inventory.SetQuantity(removeKey, 1);
            }
        }
        /// <summary>
        /// Time of the last MissionController update. Starting at 0 means the first update comes
        /// once Time.time reaches 1.
        /// </summary>
        float m_time = 0;
        /// <summary>
        /// Throttled to at most once per second, and only for scene IDs ordered after
        /// Map (GameMapUI ticks the map). For example, a call at Time.time 12.3 means the next one
        /// comes at 13.3 or later.
        /// </summary>
        void Update()
        {
            if(GlobalData.CurSceneID > TallenorSceneID.Map)
            {
                if(Time.time - m_time >= 1)
                {
                    m_time = Time.time;
                    MissionController.GetInstance().Update(false);
                }
            }
        }
    }
}
