/*
 * Game-wide state for the date game, built on CocoGlobalData. It answers questions about the
 * current mission's main role and maps scenes to store items to decide which scenes are locked. It
 * also keeps a set of role instance IDs, edits the main role's makeup list and fan counts, and
 * formats analytics strings such as coin-balance buckets. Init must run before role-name lookups
 * and makeup edits, because it fetches the role state model and fills the role tables. Most role
 * getters read MissionController's current mission on every call rather than caching it, and
 * purchases are read through the injected StoreControl.
 */
using System;
using System.Collections.Generic;
using ZenmeNia;
using strange.extensions.context.api;
using TabTale;
using UnityEngine;

namespace Game
{
    public class GameGlobalData : CocoGlobalData
    {
        public const float SCREEN_STANDARD_HEIGHT = 768;
        /// <summary>
        /// Computed once, when the type is initialised, from the screen's aspect, with the height
        /// held at 768; a 2048 x 1536 screen gives 768 * 2048 / 1536 = 1024. The float constant
        /// makes the whole expression float, so nothing is truncated to an integer.
        /// </summary>
        public static float SCREEN_STANDARD_WIDTH = SCREEN_STANDARD_HEIGHT * Screen.width / Screen.height;

        GameRoleStateModel _gameRoleStateModel;

        private CocoDetectableValue<GameRoleID> curGameRoleId;

        /// <summary>
        /// Used as a set: AddRoleInstanceID skips values already present, so each ID appears at
        /// most once.
        /// </summary>
        List<int> _RoleInstanceID = new List<int>();

        /// <summary>
        /// InitPlayer fills this with each of the three roles mapped to its own enum name.
        /// </summary>
        private Dictionary<GameRoleID, string> m_RoleIDDic;
        /// <summary>
        /// Display names in the order Tallenor, Mark, Cupid, with Tallenor shown as "Coco".
        /// </summary>
        private List<Pair<GameRoleID, string>> m_MainRoleNames;

        public int nailReleaseCategory;

        public CoverShootType CurShootType;

        public GameGlobalData()
        {
        }

        /// <summary>
        /// base.Init runs first; the role state model fetched here is what AddMakeupItem and
        /// RemoveMakeupItem save through.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            _gameRoleStateModel = CocoRoot.GetInstance<GameRoleStateModel>();
            InitPlayer();
            InitStoreData();
            
        }

        private GameRoleStateModel gameRoleStateModel
        {
            get { return _gameRoleStateModel; }
        }

        /// <summary>The current mission's main role; Tallenor, the date scenes' default main role, while no mission exists yet.</summary>
        public GameRoleID CurGameRoleId
        {
            get
            {
                MissionData mission = MissionController.GetInstance().GetCurMissionData();
                return mission == null ? GameRoleID.Tallenor : mission.GetMainEntity().roleID;
            }
        }

        /// <summary>
        /// Requires a current mission with exactly two players, since GetMainEntity gives null
        /// otherwise; CurRoleIsGirl and CurRoleID below read the same chain, with no fallback like
        /// the one in CurGameRoleId.
        /// </summary>
        public GameRoleDB curRoleDB
        {
            get { return MissionController.GetInstance().GetCurMissionData().GetMainEntity(); }
        }

        /// <summary>
        /// A role missing from the map is logged as an error but is still passed to GetValue, so
        /// the caller gets whatever that extension returns for a missing key.
        /// </summary>
        public string GetRoleConfigID(GameRoleID roleId)
        {
            if (!m_RoleIDDic.ContainsKey(roleId))
            {
                Debug.LogErrorFormat("{0}->GetRoleConfigID: role id [{1}] NOT configured! ",
                    GetType().Name, roleId);
            }

            return m_RoleIDDic.GetValue(roleId);
        }

        public List<Pair<GameRoleID, string>> MainRoleNames
        {
            get { return this.m_MainRoleNames; }
        }

        /// <summary>
        /// Gender comes from RoleUtils alone; m_RoleIDDic plays no part.
        /// </summary>
        public RoleGender GetRoleConfigSex(GameRoleID roleId)
        {
            return RoleUtils.Gender(roleId);
        }

        public bool CurRoleIsGirl
        {
            get
            {
                return RoleUtils.IsGirl(MissionController.GetInstance().GetCurMissionData().GetMainEntity().roleID);
            }
        }

        public GameRoleID CurRoleID
        {
            get { return MissionController.GetInstance().GetCurMissionData().GetMainEntity().roleID; }
        }

        void InitPlayer()
        {
            m_RoleIDDic = new Dictionary<GameRoleID, string>();
            m_RoleIDDic.Add(GameRoleID.Tallenor, GameRoleID.Tallenor.ToString());
            m_RoleIDDic.Add(GameRoleID.Mark, GameRoleID.Mark.ToString());
            m_RoleIDDic.Add(GameRoleID.Cupid, GameRoleID.Cupid.ToString());
            m_MainRoleNames = new List<Pair<GameRoleID, string>>();
            m_MainRoleNames.Add(new Pair<GameRoleID, string>(GameRoleID.Tallenor, "Coco"));
            m_MainRoleNames.Add(new Pair<GameRoleID, string>(GameRoleID.Mark, "Mark"));
            m_MainRoleNames.Add(new Pair<GameRoleID, string>(GameRoleID.Cupid, "Cupid"));
        }

        /// <summary>
        /// Starts as true, so isInHairSalon reads true until something assigns it.
        /// </summary>
        private bool isHairSlon = true;

        public bool isInHairSalon
        {
            set
            {
                isHairSlon = value;
            }
            get
            {
                return isHairSlon;
            }
        }

        /// <summary>
        /// True when the screen is wider than 16:9 (1.7777778). For example, 2436 x 1125 gives
        /// about 2.17 and counts, while 1920 x 1080 gives exactly 1.7777778 and does not.
        /// </summary>
        public static bool IsIphoneX()
        {
            return (float)Screen.width / Screen.height > 1.7777778f;
        }

        public static bool IsSafeArea()
        {
            return false;
         }

        [Inject]
        public CocoStoreControl StoreControl { get; set; }

        [Inject]
        public CocoGlobalRecordModel globalRecordModel { get; set; }
        
        void InitStoreData()
        {
        }

        private void InitSceneStoreData()
        {
            m_SceneStoreData = new Dictionary<TallenorSceneID, TallenorStoreID>();
            m_SceneStoreData.Add(TallenorSceneID.Spa, TallenorStoreID.Spa);
            m_SceneStoreData.Add(TallenorSceneID.Hair, TallenorStoreID.HairSalon);
            m_SceneStoreData.Add(TallenorSceneID.Kiss, TallenorStoreID.Kiss);
        }

        private Dictionary<TallenorSceneID, TallenorStoreID> m_SceneStoreData;

        /// <summary>
        /// The map is built on the first call. Scenes other than Spa, Hair and Kiss give
        /// TallenorStoreID.None.
        /// </summary>
        public TallenorStoreID GetSceneStoreID(TallenorSceneID sceneID)
        {
            if (null == m_SceneStoreData)
            {
                InitSceneStoreData();
            }
            if (m_SceneStoreData.ContainsKey(sceneID))
            {
                return m_SceneStoreData[sceneID];
            }
            return TallenorStoreID.None;
        }

        public bool IsPurchased(TallenorStoreID storeID)
        {
            return StoreControl.IsPurchased(storeID);
        }

        /// <summary>
        /// Otherwise Spa, Kiss and Hair stay locked until their own store item is bought, and any
        /// other scene is never locked.
        /// </summary>
        public bool IsSceneLock(TallenorSceneID pSceneID)
        {
            if (IsPurchased(TallenorStoreID.FullVersion)) return false; // the full version unlocks every scene (MissionFactory.CheckIsLockedScene)
            bool tResult = false;
            switch (pSceneID)
            {
                case TallenorSceneID.Spa:
                {
                    tResult = !this.IsPurchased(TallenorStoreID.Spa);
                        break;
                }
                case TallenorSceneID.Kiss:
                {
                    tResult = !this.IsPurchased(TallenorStoreID.Kiss);
                    break;
                }
                case TallenorSceneID.Hair:
                {
                    tResult = !this.IsPurchased(TallenorStoreID.HairSalon);
                    break;
                }
            }
            return tResult;
        }

        /// <summary>
        /// The base reset runs first; then the dress model's temporary unlock flags and the button
        /// state data are cleared.
        /// </summary>
        public override void ClearRvRelease()
        {
            base.ClearRvRelease();
            CocoRoot.GetInstance<CocoDressStateModel>().ClearTempUnlockFlags();
            ButtonStateData.Instance.Clear();
        }

        /// <summary>
        /// Every scene maps to "Map", so the names built from it differ only in their lock and
        /// back-scene parts.
        /// </summary>
        public static string GetFlurrySceneName(TallenorSceneID sceneID)
        {
            string str = "Map";
            return str;
        }

        public bool IsFlurrySceneLocked(TallenorSceneID sceneID)
        {
            return IsSceneLock(sceneID);
        }

        /// <summary>
        /// Builds the name for the current scene from BackToSceneID, CurSceneID and the current
        /// scene's lock state.
        /// </summary>
        public string GetFromOtherValue()
        {
            string fromOther = string.Empty;
            fromOther = GetSceneNameLock(BackToSceneID, CurSceneID, IsFlurrySceneLocked(CurSceneID));
            return fromOther;
        }

        /// <summary>
        /// Appends "_locked" or "_unlocked", then prefixes the back scene's name when a different
        /// back scene is set. With back scene Spa and current scene Hair locked, the result is
        /// "Map_Map_locked"; with back scene None or the same scene, it is "Map_locked".
        /// </summary>
        public static string GetSceneNameLock(TallenorSceneID backSceneID, TallenorSceneID curSceneID, bool isLock)
        {
            string sceneName = GetFlurrySceneName(curSceneID) + (isLock ? "_locked" : "_unlocked");

            if (backSceneID != TallenorSceneID.None && backSceneID != curSceneID)
            {
                sceneName = GetFlurrySceneName(backSceneID) + "_" + sceneName;
            }

            return sceneName;
        }

        public static string GetSceneStateName(TallenorSceneID ID, bool isLock)
        {
            string curProgress = GetFlurrySceneName(ID) + (isLock ? "_locked" : "_unlocked");

            return curProgress;
        }

        /// <summary>
        /// Buckets a coin count into 50-wide ranges for reporting: 50 or less, negatives included,
        /// gives "0_50"; above 25000 gives "25000+"; otherwise the count minus one is floored to a
        /// multiple of 50. For 51 or 100 that floor is 50, giving "51_100", and 25000 gives
        /// "24951_25000".
        /// </summary>
        public static string GetCoinsBallance(int coins)
        {
            const int balance = 50;
            const int num = 500;

            if (coins <= balance)
            {
                return string.Format("0_{0}", balance);
            }

            // 50 * 500 = 25000, the top of the bucketed range.
            int lbound = balance * num;
            if (coins > lbound)
            {
                return string.Format("{0}+", lbound);
            }

            // Subtracting one keeps each upper bound in its own bucket: 100 becomes 99 and stays
            // in "51_100" instead of starting "101_150".
            coins -= 1;
            int zeroBased = (coins / balance) * balance;
            return string.Format("{0}_{1}", zeroBased + 1, zeroBased + balance);
        }

        public string GetCurCoinBallance()
        {
            return "0";
        }


        /// <summary>
        /// Role instance id check in roles array
        /// </summary>
        /// <returns><c>true</c>, if role instance idexist was checked, <c>false</c> otherwise.</returns>
        /// <param name="pIndex">P index.</param>
        public bool CheckRoleInstanceIDExist(int pIndex)
        {
            return _RoleInstanceID.Contains(pIndex);
        }

        /// <summary>
        /// Adds the role instance ID.
        /// </summary>
        /// <param name="pIndex">P index.</param>
        public void AddRoleInstanceID(int pIndex)
        {
            if (!CheckRoleInstanceIDExist(pIndex))
            {
                _RoleInstanceID.Add(pIndex);
            }
        }

        /// <summary>
        /// Removes the role instance ID.
        /// </summary>
        /// <param name="pIndex">P index.</param>
        public void RemoveRoleInstanceID(int pIndex)
        {
            if (CheckRoleInstanceIDExist(pIndex))
            {
                _RoleInstanceID.Remove(pIndex);
            }
        }

        /// <summary>
        /// Upserts one makeup entry per category on the current main role, then saves. A
        /// BoyHairColor item is filed under the colour category of the part being edited, so one
        /// colour item can set hair, beard and moustache separately; for example, with
        /// makeUpcategory Beards it is stored as BoyBeardColor.
        /// </summary>
        public void AddMakeupItem(TallenorMakeupItemData pData, TallenorMakeupCategory makeUpcategory)
        {
            TallenorMakeupCategory category = pData.Category;
            // Items of any other category, and a BoyHairColor item edited under some other part,
            // keep their own category.
            if (category == TallenorMakeupCategory.BoyHairColor)
            {
                if (makeUpcategory == TallenorMakeupCategory.Hair_Boy)
                {
                    category = TallenorMakeupCategory.BoyHairColor;
                }
                else if (makeUpcategory == TallenorMakeupCategory.Beards)
                {
                    category = TallenorMakeupCategory.BoyBeardColor;
                }
                else if (makeUpcategory == TallenorMakeupCategory.Moustache)
                {
                    category = TallenorMakeupCategory.BoyMoustacheColor;
                }
            }
            // Only the first entry in the category is updated, taking the new index; a new entry
            // is added only when none exists.
            var list = curRoleDB.makeupData;
            var result = list.Find(item => { return item.m_CurMakeupCategory == category; });
            if (result != null)
            {
                result.m_Index = pData.m_Index;
            }
            else
            {
                GameCharacterMakeupData item = new GameCharacterMakeupData(category, pData.m_Index);
                list.Add(item);
            }
            // Saves through the role state model after every change.
            _gameRoleStateModel.PublicSave();
        }

        /// <summary>
        /// Removes the first entry in the category, if there is one, and saves either way.
        /// </summary>
        public void RemoveMakeupItem(TallenorMakeupCategory pCategory)
        {
            var list = curRoleDB.makeupData;
            var result = list.Find(item => { return item.m_CurMakeupCategory == pCategory; });
            if (result != null)
            {
                list.Remove(result);
            }
            _gameRoleStateModel.PublicSave();
        }

        [Inject]
        public GameRecordStateModel recordStateModel { get; set; }

        /// <summary>
        /// Resets the bonus counter and empties the bonus item list on the record model.
        /// </summary>
        public void ResetBounsData()
        {
            recordStateModel.BounsCount = 0;
            recordStateModel.BounsItemList.Clear();
        }

        /// <summary>
        /// Swaps the stored girl and boy fan counts.
        /// </summary>
        public void InitFansData(RoleGender gender)
        {
            int tTemp = recordStateModel.GirlFans;
            recordStateModel.GirlFans = recordStateModel.BoyFans;
            recordStateModel.BoyFans = tTemp;
        }

        /// <summary>
        /// Credits fans to the girl or boy counter according to the current main role's gender, so
        /// it needs a current mission, just as CurRoleIsGirl does.
        /// </summary>
        public void AddFans(int fansNum)
        {
            if (CurRoleIsGirl)
            {
                recordStateModel.GirlFans += fansNum;
            }
            else
            {
                recordStateModel.BoyFans += fansNum;
            }
        }
        
        public bool GuideSwitchCharacter { get; set; }

        public bool isReplayDataGame { get; set; }

        /// <summary>
        /// Static, so these scene-entry values are shared across instances and keep their value for
        /// the whole run until reassigned.
        /// </summary>
        public static SceneEntryFrom m_CurSceneEntryFrom = SceneEntryFrom.From_Other;
        public static SceneProgressType m_CurProgressType = SceneProgressType.Progress_2;
        public static SceneEntryFrom m_SpecialSceneEntryFrom = SceneEntryFrom.None;
    }
}
