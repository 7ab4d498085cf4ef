using System.Linq;
using TabTale;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using ZenmeNia;

namespace Game.Tests
{
    // Job 21: stores and scene locks. The billing stand-in answers unpaid; only the test's own call buys.
    public class StoreTests
    {
        static GameSceneButton s_Kiss, s_Spa;
        static CocoUINormalButton s_MapStore;

        // The title scene with its scene buttons (a scene button names its scene by its key).
        static void CoverPage(string scene)
        {
            if (scene != "CoverPage")
                return;
            new GameObject("GameCoverSceneManage").AddComponent<GameCoverSceneManage>();
            s_Kiss = new GameObject("KissButton").AddComponent<GameSceneButton>();
            s_Kiss.ButtonKey = "Kiss";
            s_Spa = new GameObject("SpaButton").AddComponent<GameSceneButton>();
            s_Spa.ButtonKey = "Spa";
            s_MapStore = new GameObject("MapStore").AddComponent<CocoUINormalButton>();
            s_MapStore.ButtonKey = "MapStore";
        }

        static ModalityManager Popups()
        {
            return (ModalityManager)CocoRoot.GetInstance<IModalityManager>();
        }

        [Fact]
        public void ALockedSceneOpensItsMiniStoreAndOpensOnceBought()
        {
            CocoMainController controller = TestGame.Boot(CoverPage);
            EngineHost.Step(2);
            Popups().Open.ToList().ForEach(h => h.Close());
            EngineHost.Step(2);

            EventHost.Click(s_Kiss.gameObject);
            EngineHost.Step(2);
            Assert.Equal(TallenorSceneID.CoverPage, controller.CurrentSceneID);
            AppModalHandle miniStore = Assert.Single(Popups().Open);
            Assert.Equal("MiniStore", miniStore.PrefabPath);
            var items = miniStore.Popup.GetComponentsInChildren<GameStoreItemButton>();
            Assert.Equal(new[] { TallenorStoreID.FullVersion, TallenorStoreID.Kiss }, items.Select(i => i.StoreID));

            EventHost.Click(items[1].gameObject); // billing answers unpaid
            EngineHost.Step(2);
            Assert.True(MissionFactory.CheckIsLockedScene(TallenorSceneID.Kiss));
            miniStore.Close();
            EngineHost.Step(2);

            BillingService.MarkPurchasedForTest("Kiss");
            EventHost.Click(s_Kiss.gameObject);
            Assert.True(EngineHost.RunUntil(() => controller.CurrentSceneID == TallenorSceneID.Kiss && !controller.IsSwitchingScene, 600));
            EngineHost.Step(2);
            Assert.Empty(Popups().Open);
        }

        [Fact]
        public void NextIntoALockedSceneShowsItsLockPopupWhichTheUnpaidPlayerClosesToLeave()
        {
            CocoMainController controller = TestGame.Boot();
            var record = CocoRoot.GetInstance<GameRecordStateModel>();
            record.IsFirstTaskComplete = true;
            record.CreateMissionCount = 3; // the guided mission 3: nail salon (done), dress-up, kiss (a bought scene)
            var missions = Singleton<MissionController>.GetInstance();
            missions.HandleCreateMission();
            missions.HandleTaskComplete(TallenorSceneID.NailSalon);
            TestGame.Enter(TallenorSceneID.DressUp);
            EngineHost.RunSeconds(1);
            var role = CocoRoot.GetInstance<CocoRoleControl>().CurRole;
            foreach (var item in Object.FindObjectsOfType<CocoDressupItemButton>().Where(b => !role.Dress.ItemIsDressed(b.DressItemId)).Take(3))
                EventHost.Click(item.gameObject);
            foreach (var star in Object.FindObjectsOfType<GameGoldMoveView>())
                EventHost.Click(star.gameObject);
            Assert.True(EngineHost.RunUntil(() => missions.GetCurMissionData().CheckTaskComplete(TallenorSceneID.DressUp), 300));
            EngineHost.RunSeconds(1);
            EventHost.Click(Object.FindObjectOfType<GameDressupSceneManage>().nextButton);
            Assert.True(EngineHost.RunUntil(() => controller.CurrentSceneID == TallenorSceneID.Kiss && !controller.IsSwitchingScene, 600));
            EngineHost.Step(2);

            AppModalHandle lockPopup = Popups().Open.Last();
            Assert.Equal("SceneLockPopup", lockPopup.PrefabPath);
            EventHost.Click(lockPopup.Popup.transform.Find("Buy").gameObject);
            EngineHost.Step(2);
            AppModalHandle miniStore = Popups().Open.Last();
            var kiss = miniStore.Popup.GetComponentsInChildren<GameStoreItemButton>().Single(i => i.StoreID == TallenorStoreID.Kiss);
            EventHost.Click(kiss.gameObject); // billing answers unpaid
            CocoRoot.GetInstance<BackButtonService>().PressBackButton();
            EngineHost.Step(2);
            Assert.False(miniStore.IsOpen);
            Assert.True(MissionFactory.CheckIsLockedScene(TallenorSceneID.Kiss));

            EventHost.Click(lockPopup.Popup.transform.Find("Close").gameObject);
            Assert.True(EngineHost.RunUntil(() => controller.CurrentSceneID == TallenorSceneID.Map && !controller.IsSwitchingScene, 600));
            Assert.False(lockPopup.IsOpen);
            Assert.True(MissionFactory.CheckIsLockedScene(TallenorSceneID.Kiss));
        }

        [Fact]
        public void SpaOffersTheFullVersionWhichUnlocksEveryScene()
        {
            CocoMainController controller = TestGame.Boot(CoverPage);
            EngineHost.Step(2);
            Popups().Open.ToList().ForEach(h => h.Close());
            EngineHost.Step(2);
            Assert.True(new[] { TallenorSceneID.Kiss, TallenorSceneID.Spa, TallenorSceneID.Hair }.All(MissionFactory.CheckIsLockedScene));
            Assert.False(MissionFactory.CheckIsLockedScene(TallenorSceneID.Makeup));

            EventHost.Click(s_Spa.gameObject);
            EngineHost.Step(2);
            Assert.Equal("MainStore", Assert.Single(Popups().Open).PrefabPath);
            Popups().Open.Single().Close();
            EngineHost.Step(2);
            EventHost.Click(s_MapStore.gameObject); // the title screen's store button
            EngineHost.Step(2);
            AppModalHandle mainStore = Assert.Single(Popups().Open);
            EventHost.Click(mainStore.Popup.GetComponentInChildren<GameNoAdsButton>().gameObject);
            EngineHost.Step(2);
            Assert.False(CocoRoot.GetInstance<CocoStoreControl>().IsPurchased(TallenorStoreID.NoAds)); // billing answers unpaid
            mainStore.Close();
            EngineHost.Step(2);

            // The full version unlocks every scene, for the scene button and for the lock a scene shows on loading.
            BillingService.MarkPurchasedForTest("FullVersion");
            var global = CocoRoot.GetInstance<GameGlobalData>();
            foreach (TallenorSceneID scene in new[] { TallenorSceneID.Kiss, TallenorSceneID.Spa, TallenorSceneID.Hair })
            {
                Assert.False(MissionFactory.CheckIsLockedScene(scene));
                Assert.False(global.IsSceneLock(scene));
            }
            EventHost.Click(s_Spa.gameObject);
            Assert.True(EngineHost.RunUntil(() => controller.CurrentSceneID == TallenorSceneID.Spa && !controller.IsSwitchingScene, 600));
        }
    }
}
