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
    // Job 3: the title screen (CoverPage): first-launch record, the age gate and sign-in, the start button to the Map.
    public class TitleScreenTests
    {
        static GameStartButton s_StartButton;

        // CoverPage as the scene holds it: the scene manager and the start button (Common_Complete).
        static void CoverPage(string scene)
        {
            if (scene != "CoverPage")
                return;
            new GameObject("GameCoverSceneManage").AddComponent<GameCoverSceneManage>();
            s_StartButton = new GameObject("StartButton").AddComponent<GameStartButton>();
            s_StartButton.ButtonID = TallenorUIButtonID.Common_Complete;
        }

        [Fact]
        public void FirstLaunchAsksTheAgeThenStartEntersTheMap()
        {
            CocoGlobalData.m_GamePlayIsStarted = false; // a new run of the program
            CocoMainController controller = TestGame.Boot(CoverPage);
            EngineHost.Step(2);
            var record = CocoRoot.GetInstance<GameRecordStateModel>();
            Assert.NotEqual(0, record.FirstEnterGameGameDateTimeTicker);

            var modality = (ModalityManager)CocoRoot.GetInstance<IModalityManager>();
            AppModalHandle ageGate = Assert.Single(modality.Open);
            Assert.Equal("GameAgeGatePopup", ageGate.PrefabPath);
            int signIns = 0;
            CocoRoot.GetInstance<ISocialService>().onAuthenticateEvent += ok => signIns++;
            CocoGcGpgsService.Instance.SetAgeGateAge(16); // the popup's answer
            ageGate.Close();
            EngineHost.Step(2);
            Assert.Equal(1, signIns);

            // The first scene's loading screen, under the start object: its bar and dots.
            var loading = new GameObject("Loading").AddComponent<GameSceneTransiotion>();
            loading.transform.SetParent(controller.transform, false);
            var fill = new GameObject("Fill").AddComponent<Image>();
            fill.transform.SetParent(loading.transform, false);
            EngineHost.SetSerializedField(loading, "m_FillImage", fill);
            EngineHost.SetSerializedField(loading, "loadingSpot", new GameObject("Dots").AddComponent<Text>());

            int sessions = 0;
            CocoRoot.GetInstance<PsdkSessionStartSignal>().AddListener(() => sessions++);
            EventHost.Click(s_StartButton.gameObject);
            Assert.True(EngineHost.RunUntil(() => controller.CurrentSceneID == TallenorSceneID.Map && !controller.IsSwitchingScene, 600));
            Assert.Equal(1, sessions);
            Assert.True(CocoGlobalData.m_GamePlayIsStarted);
            Assert.Equal(1f, fill.fillAmount);
            Assert.False(loading.gameObject.activeSelf);
        }

        [Fact]
        public void SavedAgeSkipsThePopupAndChildrenNeverSignIn()
        {
            TestGame.Boot(CoverPage);
            EngineHost.Step(2);
            CocoGcGpgsService.Instance.SetAgeGateAge(0);
            ((ModalityManager)CocoRoot.GetInstance<IModalityManager>()).Open.Single().Close();
            EngineHost.Step(2);
            int signIns = 0;
            CocoRoot.GetInstance<ISocialService>().onAuthenticateEvent += ok => signIns++;
            TestGame.Enter(TallenorSceneID.CoverPage);
            EngineHost.Step(2);
            Assert.Empty(((ModalityManager)CocoRoot.GetInstance<IModalityManager>()).Open);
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
                audience.SetAudienceModeForTest(PSDKAudienceMode.NON_CHILDREN);
            }
        }

        [Fact]
        public void AnOldSaveThatBoughtSpaIsGivenNoAds()
        {
            TestGame.Boot(CoverPage);
            var store = CocoRoot.GetInstance<CocoStoreControl>();
            Assert.False(store.IsPurchased(TallenorStoreID.NoAds));

            BillingService.MarkPurchasedForTest("Spa");
            TestGame.Enter(TallenorSceneID.CoverPage);
            Assert.True(store.IsPurchased(TallenorStoreID.NoAds));
            Assert.True(CocoRoot.GetInstance<GameRecordStateModel>().IsUpdateBuyAds);
        }
    }
}
