/*
 * Drives the title screen through the test engine host: each test boots or restarts the game
 * through TestGame, then presses buttons with EventHost clicks and steps frames so the game's
 * handlers run. Open popups are read from the modality manager registered in CocoRoot, and the age
 * gate is found as the single open popup. Restart keeps the data folder of the last boot, so a
 * stored age or a purchase carries over to the next launch within one test.
 */
using System.Linq;
using TabTale;
using TabTale.Plugins.PSDK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZenmeNia;

namespace Game.Tests
{
    // Job 3: the title screen (CoverPage) as the start composes it: first-launch record, the age gate and sign-in,
    // the start button to the Map with the loading screen, the store button.
    public class TitleScreenTests
    {
        static ModalityManager Popups()
        {
            // The cast to the concrete ModalityManager exposes its Open list, which the tests read
            // to see which popups are shown.
            return (ModalityManager)CocoRoot.GetInstance<IModalityManager>();
        }

        static void Tap(GameObject button)
        {
            EventHost.Click(button);
            // Frames are stepped after the click so that what it triggers on the following frames
            // has happened before the test checks.
            EngineHost.Step(2);
        }

        // The age gate's button of this name.
        static void TapGate(AppModalHandle ageGate, string button)
        {
            // Buttons are found by child path under the popup's Panel; a renamed or moved button
            // makes Find return null, and reading gameObject then throws.
            Tap(ageGate.Popup.transform.Find("Panel/" + button).gameObject);
        }

        static AppModalHandle AgeGate()
        {
            // Assert.Single fails when no popup or more than one is open, so this also checks that
            // the gate is shown alone.
            EngineHost.Step(2);
            AppModalHandle ageGate = Assert.Single(Popups().Open);
            Assert.Equal("GameAgeGatePopup", ageGate.PrefabPath);
            return ageGate;
        }

        [Fact]
        public void FirstLaunchAsksTheAgeThenStartEntersTheMapThroughTheLoadingScreen()
        {
            // Clearing the flag makes the boot act as a first start, so the final check that the
            // start button set it again means something.
            CocoGlobalData.m_GamePlayIsStarted = false; // a new run of the program
            CocoMainController controller = TestGame.Boot();
            var record = CocoRoot.GetInstance<GameRecordStateModel>();
            AppModalHandle ageGate = AgeGate();
            Assert.NotEqual(0, record.FirstEnterGameGameDateTimeTicker);

            int signIns = 0;
            CocoRoot.GetInstance<ISocialService>().onAuthenticateEvent += ok => signIns++;
            // Three ups and one down leave 2 on the Age label; AgeOk must then store that 2 under
            // GameAgeGateAgeKey and sign in exactly once.
            TapGate(ageGate, "AgeUp");
            TapGate(ageGate, "AgeUp");
            TapGate(ageGate, "AgeUp");
            TapGate(ageGate, "AgeDown");
            Assert.Equal("2", ageGate.Popup.transform.Find("Panel/Age").GetComponent<Text>().text);
            TapGate(ageGate, "AgeOk");
            EngineHost.RunSeconds(0.5f); // the popup shrinks out
            Assert.Empty(Popups().Open);
            Assert.Equal(2, record.GetInt("GameAgeGateAgeKey"));
            Assert.Equal(1, signIns);

            // The loading screen (the SceneTransition prefab) played for the boot's switch, and plays once for this one.
            GameSceneTransiotion loading = controller.GetComponentInChildren<GameSceneTransiotion>(true);
            // Inactive before the click means the transition of the boot has finished and hidden
            // itself.
            Assert.False(loading.gameObject.activeSelf);
            Image fill = loading.transform.Find("LoadingBar/Fill").GetComponent<Image>();
            int sessions = 0, plays = 0;
            bool shown = false;
            CocoRoot.GetInstance<PsdkSessionStartSignal>().AddListener(() => sessions++);
            EventHost.Click(Object.FindObjectOfType<GameStartButton>().gameObject);
            Assert.True(EngineHost.RunUntil(() =>
            {
                // A play is counted only on a change from hidden to shown, so one showing that
                // lasts many frames counts once and a second showing would count twice.
                if (loading.gameObject.activeSelf && !shown)
                    plays++;
                shown = loading.gameObject.activeSelf;
                return controller.CurrentSceneID == TallenorSceneID.Map && !controller.IsSwitchingScene;
            }, 600));
            Assert.Equal(1, plays);
            Assert.Equal(1f, fill.fillAmount);
            Assert.False(loading.gameObject.activeSelf);
            Assert.Equal(1, sessions);
            Assert.True(CocoGlobalData.m_GamePlayIsStarted);

            // Each switch reuses it: no object is left behind.
            TestGame.Enter(TallenorSceneID.CoverPage);
            TestGame.Enter(TallenorSceneID.Map);
            // After two more switches, exactly one child named SceneTransition shows that the
            // loading object is reused, not added again.
            Assert.Single(controller.transform.Cast<Transform>(), t => t.name.StartsWith("SceneTransition"));
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void StartWithTheGateUnansweredAsksAgainAtTheRelaunchAndAGivenAgeIsNotAskedAgain()
        {
            TestGame.Boot();
            AgeGate();
            Tap(Object.FindObjectOfType<GameStartButton>().gameObject);
            Assert.True(EngineHost.RunUntil(() => CocoMainController.Instance.CurrentSceneID == TallenorSceneID.Map && !CocoMainController.Instance.IsSwitchingScene, 600));
            Assert.Empty(Popups().Open); // leaving the title closes the gate, unanswered

            // The gate was left unanswered, so it is asked again; after AgeOk the next restart
            // opens no popup.
            TestGame.Restart();
            TapGate(AgeGate(), "AgeOk");
            TestGame.Restart();
            EngineHost.Step(2);
            Assert.Empty(Popups().Open);

            // With the age kept, the gate signs in at once; children never sign in.
            int signIns = 0;
            CocoRoot.GetInstance<ISocialService>().onAuthenticateEvent += ok => signIns++;
            // With the age stored, this call signs in directly, without opening the gate.
            CocoGcGpgsService.Instance.ShowAgeGatePopup();
            Assert.Equal(1, signIns);
            PsdkAudience audience = PSDKMgr.Instance.GetAudience();
            try
            {
                audience.SetAudienceModeForTest(PSDKAudienceMode.MIXED_CHILDREN);
                CocoGcGpgsService.Instance.ShowAgeGatePopup();
                audience.SetAudienceModeForTest(PSDKAudienceMode.CHILDREN);
                CocoGcGpgsService.Instance.ShowAgeGatePopup();
                Assert.Equal(1, signIns);
            }
            finally
            {
                // Resetting the mode in finally keeps the children modes from lasting past this
                // test, even when an assert fails.
                audience.SetAudienceModeForTest(PSDKAudienceMode.NON_CHILDREN);
            }
        }

        [Fact]
        public void TheStoreButtonOpensTheMainStore()
        {
            TestGame.Boot();
            TapGate(AgeGate(), "AgeOk");
            EngineHost.RunSeconds(0.5f);
            Tap(GameObject.Find("MapStore"));
            Assert.Equal("MainStore", Assert.Single(Popups().Open).PrefabPath);
            Assert.Equal(TallenorSceneID.CoverPage, CocoMainController.Instance.CurrentSceneID);
        }

        [Fact]
        public void AnOldSaveThatBoughtSpaIsGivenNoAds()
        {
            TestGame.Boot();
            var store = CocoRoot.GetInstance<CocoStoreControl>();
            Assert.False(store.IsPurchased(TallenorStoreID.NoAds));

            // A purchase of Spa stands for an old save; entering CoverPage again makes the title
            // grant NoAds into inventory and set IsUpdateBuyAds.
            BillingService.MarkPurchasedForTest("Spa");
            TestGame.Enter(TallenorSceneID.CoverPage);
            Assert.Equal(1, CocoRoot.GetInstance<InventoryStateModel>().GetQuantity(store.GetStoreKey(TallenorStoreID.NoAds)));
            Assert.False(store.IsPurchased(TallenorStoreID.NoAds)); // billing alone answers bought
            Assert.True(CocoRoot.GetInstance<GameRecordStateModel>().IsUpdateBuyAds);
        }
    }
}
