/*
 * Plays the date levels and the love potion popup through the running game. Boot sets the save
 * past the tutorials and chooses the next guided mission, and EnterMissionDate enters that
 * mission's date scene. Popup and Play find the potion popup and start the level. PlayDate then
 * presses or releases the mouse on every step, depending on the watchers' state, until a win or
 * lose popup shows. The tests also build a fresh GameRecordStateModel to read what was saved,
 * while Record returns the bound one.
 */
using System;
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZenmeNia;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>Jobs 16 (date level in the eight date scenes) and 17 (love potion).</summary>
    public class DateGameTests
    {
        // The eight date scenes, in the order of the first eight guided missions.
        static readonly TallenorSceneID[] Dates =
        {
            TallenorSceneID.DateGame_Park, TallenorSceneID.DateGame_Restaurant, TallenorSceneID.DateGame_Cinema, TallenorSceneID.DateGame_Nightclub,
            TallenorSceneID.DateGame_GYM, TallenorSceneID.DateGame_Home, TallenorSceneID.DateGame_Shopping, TallenorSceneID.DateGame_School,
        };

        /// <summary>
        /// Each read asks CocoRoot, so the model returned is the one bound by the latest boot.
        /// </summary>
        static GameRecordStateModel Record { get { return CocoRoot.GetInstance<GameRecordStateModel>(); } }

        // Boots (the date scenes load as the start composes them); the save is past the tutorials, and the next
        // guided mission is mission `missionCount` of mission_config.
        static GameRecordStateModel Boot(int missionCount = 9)
        {
            TestGame.Boot();
            GameRecordStateModel record = Record;
            // The chained assignment marks all four tutorial tasks complete.
            record.IsFirstTaskComplete = record.IsSecondTaskComplete = record.IsThirdTaskComplete = record.IsFourthTaskComplete = true;
            // The default of 9 is one past the eight guided date missions listed in Dates.
            record.CreateMissionCount = missionCount;
            return record;
        }

        static DateGamePowerPotionPopup Popup()
        {
            DateGamePowerPotionPopup popup = null;
            // The popup is captured inside the condition so the found instance can be returned;
            // the wait allows up to 300 steps.
            Assert.True(EngineHost.RunUntil(() => (popup = Object.FindObjectOfType<DateGamePowerPotionPopup>()) != null, 300));
            // Two more steps let the popup set up its parts before the caller looks them up.
            EngineHost.Step(2);
            return popup;
        }

        // The play button shows after 1.5 s; the game starts after the clock moves and the countdown.
        static void Play(DateGamePowerPotionPopup popup)
        {
            GameObject play = Part(popup, "Play");
            Assert.True(EngineHost.RunUntil(() => play.activeInHierarchy, 300));
            EventHost.Click(play);
            // Six seconds cover the clock moving and the countdown, so the level is running when
            // Play returns.
            EngineHost.RunSeconds(6);
        }

        static GameObject Part(Component popup, string path)
        {
            return popup.transform.Find("Panel/" + path).gameObject;
        }

        /// <summary>
        /// The bar is looked up again on every read, so it follows the bar of the current scene.
        /// </summary>
        static DateGameProcressBar Bar { get { return Object.FindObjectOfType<DateGameProcressBar>(); } }

        static Animator MainRoleAnimator()
        {
            GameRoleDB main = MissionController.GetInstance().GetCurMissionData().GetMainEntity();
            // The current mission's main role is fetched or created by role id and name, and its
            // first child Animator holds the couple's flags.
            return CocoRoot.GetInstance<CocoRoleControl>().GetOrCreateMainRole(main.roleID.ToString(), main.name).GetComponentInChildren<Animator>();
        }

        // The date of the current mission (made when there is none, as a balloon makes it), entered as the mission
        // popup's Date button enters it.
        static void EnterMissionDate()
        {
            // GetCurMissionDataWithoutNull makes the mission when there is none, so this works on
            // a fresh save as well.
            TestGame.Enter(Singleton<MissionController>.GetInstance().GetCurMissionDataWithoutNull().DateSceneID);
        }

        // What a player does from the date's start to its win or lose popup: the third tutorial's dialog tapped away,
        // the potion popup's Play (with the potion of the fourth tutorial), then the flirt held while no watcher looks
        // (or through a look when caught).
        static CocoGenericPopupBase PlayDate(bool caught = false)
        {
            GameRecordStateModel record = Record;
            // The start of the date depends on the tutorial stage. Between the second and third
            // tasks, a masked dialog is tapped away. Once the third is done, the potion popup is
            // played, with its potion taken first while the fourth is not done. Before the second
            // task is done, neither branch runs and play starts at once.
            if (record.IsSecondTaskComplete && !record.IsThirdTaskComplete)
            {
                Assert.True(EngineHost.RunUntil(() => CocoStoryDialogManager.Instance.isUseMask, 300));
                EngineHost.RunSeconds(1);
                EventHost.Click(CocoStoryDialogManager.Instance.transform.Find("Canvas/Mask").gameObject);
            }
            else if (record.IsThirdTaskComplete)
            {
                DateGamePowerPotionPopup popup = Popup();
                if (!record.IsFourthTaskComplete)
                {
                    EngineHost.RunSeconds(1);
                    EventHost.Click(Part(popup, "Potion"));
                }
                Play(popup);
            }
            CocoGenericPopupBase result = null;
            Assert.True(EngineHost.RunUntil(() =>
            {
                // The mouse is set on every step: held when caught is requested or when every
                // watcher is Idle, released as soon as one looks away from Idle.
                EngineHost.SetMouseButton(0, caught || Object.FindObjectsOfType<DateGameObserverBase>().All(o => o.State == DateGameObserverState.Idle));
                // FindObjectOfType returns a real null when nothing is found, so ?? falls through
                // to the lose popup correctly.
                return (result = (CocoGenericPopupBase)Object.FindObjectOfType<DateGameWinPopup>() ?? Object.FindObjectOfType<DateGameLosePopup>()) != null;
            }, 60 * 120));
            // The button is released so that the held state does not carry into the next step of
            // the test.
            EngineHost.SetMouseButton(0, false);
            return result;
        }

        [Fact]
        public void Dates_AFreshPlayerPlaysSixInARow_EachEndsInItsPopupAndMovesOnAfterThePromotion()
        {
            TestGame.Boot();
            GameRecordStateModel record = Record;
            var popups = (TabTale.ModalityManager)CocoRoot.GetInstance<TabTale.IModalityManager>();
            for (int date = 1; date <= 6; date++)
            {
                // Only the fifth date is played caught, so it is the only loss.
                bool caught = date == 5;
                EnterMissionDate();
                TallenorSceneID scene = CocoMainController.Instance.CurrentSceneID;
                // Worked through: dates 1 to 5 follow Dates[0..4], but the fifth, GYM, is lost and
                // the mission does not move on, so the sixth date is GYM again instead of Home.
                Assert.Equal(date == 6 ? TallenorSceneID.DateGame_GYM : Dates[date - 1], scene);
                // The first date has no watchers.
                if (date == 1)
                    Assert.Empty(Object.FindObjectsOfType<DateGameObserverBase>());
                // In a standing date the boy's phone pose is hooked up (Nightclub: the second role; GYM: the main).
                if (date >= 4)
                    Assert.Contains(Object.FindObjectsOfType<Animator>(), a => a.GetBehaviour<BoyPlayPose02>()?.open == true);
                // Both counts are taken before play, for the checks after a win.
                int finished = record.DateGameFinishedTimes, timeCount = record.CurTimeCount;

                CocoGenericPopupBase result = PlayDate(caught);
                GameObject next;
                if (caught)
                {
                    Assert.IsType<DateGameLosePopup>(result);
                    EngineHost.RunSeconds(1);
                    next = result.transform.Find("Panel/Close").gameObject;
                }
                else
                {
                    Assert.IsType<DateGameWinPopup>(result);
                    next = result.transform.Find("Panel/Continue").gameObject;
                    // Continue shows only after the win animation, so the test waits up to 600
                    // steps for it.
                    Assert.True(EngineHost.RunUntil(() => next.activeInHierarchy, 600));
                    // The win is recorded and saved; the hearts fly to the level's gift box; from the third date on the
                    // time left fills the time-bonus gift.
                    Assert.NotNull(result.transform.Find("Panel/Hearts/GiftBox").GetComponent<Image>().sprite);
                    // The fresh model reads the saved count, which has gone up by exactly one.
                    Assert.Equal(finished + 1, new GameRecordStateModel().DateGameFinishedTimes);
                    if (date >= 3)
                    {
                        // From the third date on, the time left raises CurTimeCount by at least
                        // one without passing MaxTimeCount, and two time-bonus gifts are drawn.
                        Assert.InRange(new GameRecordStateModel().CurTimeCount, timeCount + 1, record.MaxTimeCount);
                        Assert.Equal(2, new GameRecordStateModel().TimeBounsGiftIDs.Count);
                    }
                }
                EventHost.Click(next);
                // The third and fifth date end in the promotion (the full version unbought), whose close moves on.
                if (date == 3 || date == 5)
                {
                    TabTale.AppModalHandle promotion = null;
                    // Open modal handles are polled for the promotion's prefab path for up to 120
                    // steps.
                    Assert.True(EngineHost.RunUntil(() => (promotion = popups.Open.FirstOrDefault(h => h.PrefabPath == "Promotion_popup")) != null, 120));
                    EngineHost.RunSeconds(1);
                    // While the promotion is open, the scene does not change.
                    Assert.Equal(scene, CocoMainController.Instance.CurrentSceneID);
                    EventHost.Click(promotion.Popup.transform.Find("Panel/FullVersion").gameObject); // billing answers unpaid
                    Assert.False(CocoRoot.GetInstance<CocoStoreControl>().IsPurchased(TallenorStoreID.FullVersion));
                    EventHost.Click(promotion.Popup.transform.Find("Panel/Close").gameObject);
                }
                Assert.True(EngineHost.RunUntil(() => CocoMainController.Instance.CurrentSceneID == TallenorSceneID.Map && !CocoMainController.Instance.IsSwitchingScene, 600));
                // Back on the map, no modal is left open.
                Assert.Empty(popups.Open);
            }
            // Six dates with one loss give five finished dates in the saved record.
            Assert.Equal(5, new GameRecordStateModel().DateGameFinishedTimes);
            Assert.True(record.LastKissFail);
            Assert.True(record.IsFourthTaskComplete);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void LovePotion_AtTheFourthDateOneIsCountedAndUsed_ThenThePurchaseStaysUnpaid()
        {
            GameRecordStateModel record = Boot(4);
            record.IsFourthTaskComplete = false;
            record.PowerNumber = 0;
            EnterMissionDate();
            DateGamePowerPotionPopup popup = Popup();
            // The count reads 1 although PowerNumber was set to 0, so the fourth date gives one
            // potion. Close is hidden, so the popup cannot be dismissed.
            Assert.Equal("1", Part(popup, "Potion/Count/Number").GetComponent<Text>().text);
            Assert.False(Part(popup, "Close").activeSelf);
            EngineHost.RunSeconds(1);
            EventHost.Click(Part(popup, "Potion"));
            EventHost.Click(Part(popup, "Potion"));
            // After the two clicks the potion is marked for use.
            Assert.True(Part(popup, "Potion/Use").activeSelf);
            Play(popup);
            Assert.Equal(0, record.PowerNumber);
            // After Play the potion is spent, and the bar already stands between 0.1 and 0.25, the
            // same range that a potion from a video gives in the last test.
            Assert.InRange(Bar.progressAmount, 0.1f, 0.25f);

            // None left, and no video ready: the store is offered; its purchase stays unpaid.
            EnterMissionDate();
            popup = Popup();
            // With none left and no video ready, only the add button shows, and tapping the potion
            // opens the mini store.
            Assert.True(Part(popup, "Potion/Add").activeSelf);
            Assert.False(Part(popup, "Potion/RV").activeSelf);
            EngineHost.RunSeconds(1);
            EventHost.Click(Part(popup, "Potion"));
            GameMiniStoreManager store = Object.FindObjectOfType<GameMiniStoreManager>();
            // Single requires exactly one love potion button in the store.
            EventHost.Click(store.GetComponentsInChildren<GameStoreItemButton>().Single(b => b.StoreID == TallenorStoreID.LovePotion).gameObject);
            EngineHost.Step(2);
            Assert.Equal(0, record.PowerNumber);
            Assert.True(Part(popup, "Potion/Add").activeSelf);
            // The unpaid purchase leaves the count hidden and the add button shown.
            Assert.False(Part(popup, "Potion/Count").activeSelf);
        }

        [Fact]
        public void DateLevel_WatcherCatchesTheFlirtingCouple_LosePopupRetriesWithoutCounting()
        {
            GameRecordStateModel record = Boot();
            TestGame.Enter(TallenorSceneID.DateGame_Park);
            // The entry count is taken after entering, so the replay checked later can be compared
            // with it.
            int entries = record.DateEnterTime;
            Play(Popup());

            EngineHost.SetMouseButton(0, true);
            EngineHost.Step(2);
            Animator couple = MainRoleAnimator();
            // Holding the mouse sets flirt but not kiss on the couple's animator.
            Assert.True(couple.GetBool("flirt"));
            Assert.False(couple.GetBool("kiss"));

            DateGameLosePopup lose = null;
            // The mouse stays held until a watcher catches the couple, which may take up to 3600
            // steps.
            Assert.True(EngineHost.RunUntil(() => (lose = Object.FindObjectOfType<DateGameLosePopup>()) != null, 60 * 60));
            EngineHost.SetMouseButton(0, false);
            Assert.Contains(Object.FindObjectsOfType<DateGameObserverBase>(), o => o.State == DateGameObserverState.Catch);
            Assert.True(couple.GetBool("catch"));
            // The catch ends the level before the bar fills.
            Assert.True(Bar.progressAmount < 0.99f);

            EngineHost.RunSeconds(1);
            EventHost.Click(lose.transform.Find("Panel/Replay").gameObject);
            Assert.True(EngineHost.RunUntil(() => Object.FindObjectOfType<DateGameLosePopup>() == null && Object.FindObjectOfType<DateGamePowerPotionPopup>() != null, 600));
            // A replay brings back the potion popup without adding a date entry, and it sets
            // isReplayDataGame.
            Assert.Equal(entries, record.DateEnterTime);
            Assert.True(CocoRoot.GetInstance<GameGlobalData>().isReplayDataGame);
        }

        [Fact]
        public void DateLevel_EachOfTheEightScenesSetsUpTheMissionsObservers()
        {
            for (int k = 0; k < Dates.Length; k++)
            {
                // Booting with mission k + 1 makes that mission's date the one played; its config
                // must name the scene Dates[k].
                Boot(k + 1);
                MissionConfigData config = Singleton<CupidLevelControl>.GetInstance().MissionConfig.GetMissionConfigDataByID(k + 1);
                Assert.Equal(Dates[k], config.DateSceneID);
                TestGame.Enter(Dates[k]);
                Play(Popup());
                EngineHost.RunSeconds(1);

                var observers = Object.FindObjectsOfType<DateGameObserverBase>();
                Assert.NotEmpty(observers);
                // Every watcher in the scene must be named in the mission's observer list and have
                // an ObserverRole set.
                Assert.All(observers, o => Assert.Contains(o.gameObject.name, config.observers));
                Assert.All(observers, o => Assert.NotNull(o.ObserverRole));
                // Only exceptions whose stack trace mentions DateGame fail this check.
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
            // isGodTime is static, so the finally block resets it to keep it out of later tests in
            // the same process.
            DateGameObserversServer.isGodTime = true;
            try
            {
                EngineHost.SetMouseButton(0, true);
                EngineHost.RunSeconds(3);
                EngineHost.SetMouseButton(0, false);
                float held = Bar.progressAmount;
                EngineHost.RunSeconds(4);
                // Worked through: after a 3 s hold, 4 s of release must lower the bar by at least
                // 0.02 from its held value and keep it at 0.01 or more.
                Assert.InRange(Bar.progressAmount, 0.01f, held - 0.02f);
                // Without a hold, the level runs out of time and shows the lose popup; up to 12000
                // steps are allowed.
                Assert.True(EngineHost.RunUntil(() => Object.FindObjectOfType<DateGameLosePopup>() != null, 60 * 200));
                Bar.AddInitProcress(1);
                EngineHost.RunSeconds(8);
                // Filling the bar after the loss brings no win popup and leaves the finished count
                // unchanged, so only the first end counts.
                Assert.Null(Object.FindObjectOfType<DateGameWinPopup>());
                Assert.Equal(finished, record.DateGameFinishedTimes);
            }
            finally
            {
                DateGameObserversServer.isGodTime = false;
            }
        }

        [Fact]
        public void LovePotion_NoneLeft_AWatchedVideoGivesOne_OfferedOnlyInTheFirstTenDays()
        {
            GameRecordStateModel record = Boot();
            record.PowerNumber = 0;
            // The first entry is set eleven days back, outside the ten-day window for the video
            // offer.
            record.FirstEnterGameGameDateTimeTicker = DateTime.Now.AddDays(-11).Ticks;
            TabTale.Plugins.Ads.RewardedAds.SetReadyForTest(true);
            DateGamePowerPotionPopup popup;
            try
            {
                TestGame.Enter(TallenorSceneID.DateGame_Park);
                popup = Popup();
                Assert.True(Part(popup, "Potion/Add").activeSelf);
                // Although a video is ready, the offer is hidden this late.
                Assert.False(Part(popup, "Potion/RV").activeSelf);

                record.FirstEnterGameGameDateTimeTicker = DateTime.Now.Ticks;
                // After the first entry is moved to now, the status signal makes the popup show
                // the video offer again.
                CocoRoot.GetInstance<UpdateRvStatusSignal>().Dispatch();
                Assert.True(Part(popup, "Potion/RV").activeSelf);
                EngineHost.RunSeconds(1);
                EventHost.Click(Part(popup, "Potion"));
            }
            finally
            {
                // The ready flag is static test state and is reset here even when a check above
                // fails.
                TabTale.Plugins.Ads.RewardedAds.SetReadyForTest(false);
            }
            // The potion from the watched video is marked for use; after Play it is spent, leaving
            // PowerNumber at 0.
            Assert.True(Part(popup, "Potion/Use").activeSelf);
            Play(popup);
            Assert.Equal(0, record.PowerNumber);
            Assert.InRange(Bar.progressAmount, 0.1f, 0.25f);
        }
    }
}
