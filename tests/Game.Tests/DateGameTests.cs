using System;
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZenmeNia;
using Object = UnityEngine.Object;
using static Game.Tests.TestGame;

namespace Game.Tests
{
    /// <summary>Jobs 16 (date level in the eight date scenes) and 17 (love potion).</summary>
    public class DateGameTests
    {
        static readonly (Type manager, TallenorSceneID id, string scene)[] Scenes =
        {
            (typeof(DateGameParkSceneManager), TallenorSceneID.DateGame_Park, "DateGame_Park"),
            (typeof(DateGameRestaurantSceneManager), TallenorSceneID.DateGame_Restaurant, "DateGame_Restaurant"),
            (typeof(DateGameCinemaSceneManager), TallenorSceneID.DateGame_Cinema, "DateGame_Cinema"),
            (typeof(DateGameNightclubSceneManager), TallenorSceneID.DateGame_Nightclub, "DateGame_Nightclub"),
            (typeof(DateGameGYMSceneManager), TallenorSceneID.DateGame_GYM, "DateGame_GYM"),
            (typeof(DateGameHomeSceneManager), TallenorSceneID.DateGame_Home, "DateGame_Home"),
            (typeof(DateGameShoppingSceneManager), TallenorSceneID.DateGame_Shopping, "DateGame_Shopping"),
            (typeof(DateGameStorySceneManager), TallenorSceneID.DateGame_School, "DateGame_Story"),
        };

        // The scene as the engine holds it: the manager (with the time bar, observer server and couple
        // control it requires), cameras, the canvas with the bar, the warning HUD and the popup root.
        static void ComposeScene(Type manager, TallenorSceneID id)
        {
            GameObject root = new GameObject(id.ToString());
            root.SetActive(false);
            GameObject mainCamera = Node("Main Camera", root.transform);
            mainCamera.tag = "MainCamera";
            mainCamera.AddComponent<Camera>();
            Camera uiCamera = Node("UICamera", root.transform).AddComponent<Camera>();
            Canvas canvas = Node("Canvas", root.transform, true).AddComponent<Canvas>();
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = uiCamera;
            Node("MissionParent", canvas.transform, true);

            DateGameProcressBar bar = Node("ProcressBar", canvas.transform, true).AddComponent<DateGameProcressBar>();
            Set(bar, "m_BarImage", Node("Fill", bar.transform, true).AddComponent<Image>());
            Set(bar, "m_HeadTrans", Node("Head", bar.transform, true).transform);
            Set(bar, "m_RootTrans", bar.transform);
            Set(bar, "m_ProgressLight", Node("Light", bar.transform, true));
            Set(bar, "m_HeadLight", Node("HeadLight", bar.transform, true));

            DateGameWarningManager warnings = Node("Warnings", canvas.transform, true).AddComponent<DateGameWarningManager>();
            Set(warnings, "waringParentTransform", warnings.transform);
            Set(warnings, "UICanvas", canvas);
            Set(warnings, "m_LeftWarning", Node("LeftWarning", warnings.transform, true));

            DateGameSceneManagerBase scene = (DateGameSceneManagerBase)root.AddComponent(manager);
            Set(scene, "ObserverParent", Node("Observers", root.transform).transform);
            Set(scene, "m_ResultPopup", Node("ResultPopup", canvas.transform, true).transform);
            Set(scene, "m_LocalSceneID", id);
            scene.m_CupidCamera = Node("CupidCamera", root.transform).AddComponent<Camera>();

            DateGameTimeBar time = root.GetComponent<DateGameTimeBar>();
            time.m_Root = Node("TimeBar", canvas.transform, true).transform;
            time.m_Center = Node("Center", canvas.transform, true).transform;
            time.m_TimeBarImage = Node("Clock", time.m_Root, true).AddComponent<Image>();
            time.m_CountDown = Node("Count", time.m_Root, true).AddComponent<Text>();
            root.SetActive(true);
        }

        // The standing flirt controllers hold the boy's phone pose behaviour, as the assets do.
        static void DescribeFlirtControllers()
        {
            DateGameAnimDate paths = Singleton<DateGameAnimDate>.GetInstance();
            foreach (var field in typeof(DateGameAnimDate).GetFields())
            {
                string path = field.GetValue(paths) as string;
                if (path != null && !path.EndsWith("seat_anim"))
                    Resources.Load<RuntimeAnimatorController>(path).AddStateBehaviour("pose_002", ScriptableObject.CreateInstance<BoyPlayPose02>());
            }
        }

        // Boots with the date scenes composed as they load; the save is past the tutorials unless told
        // otherwise, and the next guided mission is mission `missionCount` of mission_config.
        static GameRecordStateModel Boot(int missionCount = 9, bool tutorialsDone = true)
        {
            TestGame.Boot(name =>
            {
                foreach (var s in Scenes)
                    if (s.scene == name)
                        ComposeScene(s.manager, s.id);
            });
            DescribeFlirtControllers();
            GameRecordStateModel record = CocoRoot.GetInstance<GameRecordStateModel>();
            record.IsFirstTaskComplete = record.IsSecondTaskComplete = record.IsThirdTaskComplete = record.IsFourthTaskComplete = tutorialsDone;
            record.CreateMissionCount = missionCount;
            return record;
        }

        static DateGamePowerPotionPopup Popup()
        {
            DateGamePowerPotionPopup popup = null;
            Assert.True(EngineHost.RunUntil(() => (popup = Object.FindObjectOfType<DateGamePowerPotionPopup>()) != null, 300));
            EngineHost.Step(2);
            return popup;
        }

        // The play button shows after 1.5 s; the game starts after the clock moves and the countdown.
        static void Play(DateGamePowerPotionPopup popup)
        {
            GameObject play = Part(popup, "Play");
            Assert.True(EngineHost.RunUntil(() => play.activeInHierarchy, 300));
            EventHost.Click(play);
            EngineHost.RunSeconds(6);
        }

        static GameObject Part(Component popup, string path)
        {
            return popup.transform.Find("Panel/" + path).gameObject;
        }

        static DateGameProcressBar Bar { get { return Object.FindObjectOfType<DateGameProcressBar>(); } }

        static Animator MainRoleAnimator()
        {
            GameRoleDB main = MissionController.GetInstance().GetCurMissionData().GetMainEntity();
            return CocoRoot.GetInstance<CocoRoleControl>().GetOrCreateMainRole(main.roleID.ToString(), main.name).GetComponentInChildren<Animator>();
        }

        [Fact]
        public void DateLevel_HoldingWhileNobodyLooksFillsTheBar_WinPopupRecordsTheDate()
        {
            GameRecordStateModel record = Boot();
            int finished = record.DateGameFinishedTimes;
            TestGame.Enter(TallenorSceneID.DateGame_Park);
            Play(Popup());
            Animator couple = MainRoleAnimator();

            bool warningSeen = false;
            bool won = EngineHost.RunUntil(() =>
            {
                warningSeen |= GameObject.Find("Warning") != null;
                bool nobodyLooks = Object.FindObjectsOfType<DateGameObserverBase>().All(o => o.State == DateGameObserverState.Idle);
                EngineHost.SetMouseButton(0, nobodyLooks);
                return Object.FindObjectOfType<DateGameWinPopup>() != null;
            }, 60 * 90);
            EngineHost.SetMouseButton(0, false);

            Assert.True(won);
            Assert.True(warningSeen);
            Assert.True(Bar.finish);
            Assert.True(EngineHost.RunUntil(() => record.DateGameFinishedTimes == finished + 1, 120));
            Assert.True(couple.GetBool("kiss"));

            GameObject next = Object.FindObjectOfType<DateGameWinPopup>().transform.Find("Panel/Continue").gameObject;
            Assert.True(EngineHost.RunUntil(() => next.activeInHierarchy, 600));
            EventHost.Click(next);
            Assert.True(EngineHost.RunUntil(() => CocoMainController.Instance.CurrentSceneID == TallenorSceneID.Map, 600));
        }

        [Fact]
        public void DateLevel_GivingUpAfterALoss_FailsTheMissionAndMovesOn()
        {
            GameRecordStateModel record = Boot();
            TestGame.Enter(TallenorSceneID.DateGame_Park);
            Play(Popup());
            EngineHost.SetMouseButton(0, true);
            DateGameLosePopup lose = null;
            Assert.True(EngineHost.RunUntil(() => (lose = Object.FindObjectOfType<DateGameLosePopup>()) != null, 60 * 60));
            EngineHost.SetMouseButton(0, false);
            EngineHost.RunSeconds(1);
            EventHost.Click(lose.transform.Find("Panel/Close").gameObject);
            Assert.True(EngineHost.RunUntil(() => CocoMainController.Instance.CurrentSceneID == TallenorSceneID.Map, 600));
            Assert.True(record.LastKissFail);
            Assert.False(CocoRoot.GetInstance<GameGlobalData>().isReplayDataGame);
        }

        [Fact]
        public void DateLevel_WatcherCatchesTheFlirtingCouple_LosePopupRetriesWithoutCounting()
        {
            GameRecordStateModel record = Boot();
            TestGame.Enter(TallenorSceneID.DateGame_Park);
            int entries = record.DateEnterTime;
            Play(Popup());

            EngineHost.SetMouseButton(0, true);
            EngineHost.Step(2);
            Animator couple = MainRoleAnimator();
            Assert.True(couple.GetBool("flirt"));
            Assert.False(couple.GetBool("kiss"));

            DateGameLosePopup lose = null;
            Assert.True(EngineHost.RunUntil(() => (lose = Object.FindObjectOfType<DateGameLosePopup>()) != null, 60 * 60));
            EngineHost.SetMouseButton(0, false);
            Assert.Contains(Object.FindObjectsOfType<DateGameObserverBase>(), o => o.State == DateGameObserverState.Catch);
            Assert.True(couple.GetBool("catch"));
            Assert.True(Bar.progressAmount < 0.99f);

            EngineHost.RunSeconds(1);
            EventHost.Click(lose.transform.Find("Panel/Replay").gameObject);
            Assert.True(EngineHost.RunUntil(() => Object.FindObjectOfType<DateGameLosePopup>() == null && Object.FindObjectOfType<DateGamePowerPotionPopup>() != null, 600));
            Assert.Equal(entries, record.DateEnterTime);
            Assert.True(CocoRoot.GetInstance<GameGlobalData>().isReplayDataGame);
        }

        [Fact]
        public void DateLevel_EachOfTheEightScenesSetsUpTheMissionsObservers()
        {
            for (int k = 0; k < Scenes.Length; k++)
            {
                Boot(k + 1);
                MissionConfigData config = Singleton<CupidLevelControl>.GetInstance().MissionConfig.GetMissionConfigDataByID(k + 1);
                Assert.Equal(Scenes[k].id, config.DateSceneID);
                TestGame.Enter(Scenes[k].id);
                Play(Popup());
                EngineHost.RunSeconds(1);

                var observers = Object.FindObjectsOfType<DateGameObserverBase>();
                Assert.NotEmpty(observers);
                Assert.All(observers, o => Assert.Contains(o.gameObject.name, config.observers));
                Assert.All(observers, o => Assert.NotNull(o.ObserverRole));
                Assert.DoesNotContain(EngineHost.Exceptions, e => e.StackTrace.Contains("DateGame"));
            }
        }

        [Fact]
        public void DateLevel_ReleasingDrainsTheBar_TimeRunningOutLoses_AndOnlyTheFirstEndCounts()
        {
            GameRecordStateModel record = Boot();
            int finished = record.DateGameFinishedTimes;
            TestGame.Enter(TallenorSceneID.DateGame_Park);
            Play(Popup());
            DateGameObserversServer.isGodTime = true;
            try
            {
                EngineHost.SetMouseButton(0, true);
                EngineHost.RunSeconds(3);
                EngineHost.SetMouseButton(0, false);
                float held = Bar.progressAmount;
                EngineHost.RunSeconds(4);
                Assert.InRange(Bar.progressAmount, 0.01f, held - 0.02f);
                Assert.True(EngineHost.RunUntil(() => Object.FindObjectOfType<DateGameLosePopup>() != null, 60 * 200));
                Bar.AddInitProcress(1);
                EngineHost.RunSeconds(8);
                Assert.Null(Object.FindObjectOfType<DateGameWinPopup>());
                Assert.Equal(finished, record.DateGameFinishedTimes);
            }
            finally
            {
                DateGameObserversServer.isGodTime = false;
            }
        }

        [Fact]
        public void DateLevel_FirstDateIsTheTutorial_NoWatchersAndTheWinCompletesItsStep()
        {
            GameRecordStateModel record = Boot(1, false);
            TestGame.Enter(TallenorSceneID.DateGame_Park);
            EngineHost.RunSeconds(2);
            Assert.Null(Object.FindObjectOfType<DateGamePowerPotionPopup>());
            Assert.Empty(Object.FindObjectsOfType<DateGameObserverBase>());

            EngineHost.SetMouseButton(0, true);
            Assert.True(EngineHost.RunUntil(() => Object.FindObjectOfType<DateGameWinPopup>() != null, 60 * 60));
            EngineHost.SetMouseButton(0, false);
            Assert.True(EngineHost.RunUntil(() => record.IsFirstTaskComplete, 120));
        }

        [Fact]
        public void LovePotion_ChosenInThePopupIsUsedOnceAndAddsTheStartFill()
        {
            GameRecordStateModel record = Boot();
            record.PowerNumber = 2;
            TestGame.Enter(TallenorSceneID.DateGame_Park);
            DateGamePowerPotionPopup popup = Popup();
            Assert.Equal("2", Part(popup, "Potion/Count/Number").GetComponent<Text>().text);

            GameObject potion = Part(popup, "Potion");
            EngineHost.RunSeconds(1);
            EventHost.Click(potion);
            EventHost.Click(potion);
            EventHost.Click(potion);
            Assert.True(Part(popup, "Potion/Use").activeSelf);
            Play(popup);

            Assert.Equal(1, record.PowerNumber);
            Assert.InRange(Bar.progressAmount, 0.1f, 0.25f);
        }

        [Fact]
        public void LovePotion_NoneLeft_OffersTheStoreOrAWatchedVideoGivesOne()
        {
            GameRecordStateModel record = Boot();
            record.PowerNumber = 0;
            record.FirstEnterGameGameDateTimeTicker = DateTime.Now.Ticks;
            TestGame.Enter(TallenorSceneID.DateGame_Park);
            DateGamePowerPotionPopup popup = Popup();
            EngineHost.RunSeconds(1);
            Assert.True(Part(popup, "Potion/Add").activeSelf);
            Assert.False(Part(popup, "Potion/RV").activeSelf);

            TabTale.Plugins.Ads.RewardedAds.SetReadyForTest(true);
            try
            {
                CocoRoot.GetInstance<UpdateRvStatusSignal>().Dispatch();
                Assert.True(Part(popup, "Potion/RV").activeSelf);
                EventHost.Click(Part(popup, "Potion"));
            }
            finally
            {
                TabTale.Plugins.Ads.RewardedAds.SetReadyForTest(false);
            }
            Assert.True(Part(popup, "Potion/Use").activeSelf);
            Play(popup);
            Assert.Equal(0, record.PowerNumber);
            Assert.InRange(Bar.progressAmount, 0.1f, 0.25f);
        }

        [Fact]
        public void LovePotion_TheFourthTutorialGrantsOneAndTheVideoIsOfferedOnlyInTheFirstTenDays()
        {
            GameRecordStateModel record = Boot();
            record.IsFourthTaskComplete = false;
            record.PowerNumber = 0;
            TestGame.Enter(TallenorSceneID.DateGame_Park);
            Assert.Equal(1, record.PowerNumber);
            Assert.True(Part(Popup(), "Potion/Count").activeSelf);

            record.PowerNumber = 0;
            record.FirstEnterGameGameDateTimeTicker = DateTime.Now.AddDays(-11).Ticks;
            TabTale.Plugins.Ads.RewardedAds.SetReadyForTest(true);
            try
            {
                CocoRoot.GetInstance<UpdateRvStatusSignal>().Dispatch();
                Assert.True(Part(Popup(), "Potion/Add").activeSelf);
            }
            finally
            {
                TabTale.Plugins.Ads.RewardedAds.SetReadyForTest(false);
            }
        }
    }
}
