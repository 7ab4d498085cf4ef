/*
 * Checks the paths from a locked scene to a store and from a purchase to an unlocked scene: the
 * map's mission popup, the next button of a finished scene, the mini store, the scene lock popup
 * and the main store. GoButton picks the mission popup row for a scene and checks its lock badge
 * against MissionFactory.CheckIsLockedScene, and Popups gives the open modals. Each test taps
 * through, checks that an unpaid tap leaves the scene locked, and then buys through TestGame.Buy.
 * The shared rule is that only a purchase unlocks: neither a store tap answered as unpaid nor an
 * inventory count does.
 */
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
        // The shown go button of the map's mission popup row whose task is in the scene (the game keys it by the
        // scene); the row shows its lock while the scene is locked.
        static GameSceneButton GoButton(MissionPopup popup, TallenorSceneID scene)
        {
            // Single fails if no row, or more than one row, goes to this scene.
            TaskUI row = ((TaskUI[])MapScene.Get(popup, "m_tasks")).Single(t => ((GameSceneButton)MapScene.Get(t, "m_goButton")).ButtonKey == scene.ToString());
            Assert.Equal(MissionFactory.CheckIsLockedScene(scene), ((GameObject)MapScene.Get(row, "m_lock")).activeSelf);
            var go = (GameSceneButton)MapScene.Get(row, "m_goButton");
            // The button must be shown, or the taps the tests make on it would go nowhere.
            Assert.True(go.gameObject.activeInHierarchy);
            return go;
        }

        static ModalityManager Popups()
        {
            return (ModalityManager)CocoRoot.GetInstance<IModalityManager>();
        }

        [Fact]
        public void ALockedSceneOpensItsMiniStoreAndOpensOnceBought()
        {
            MapTests.EnterMap(1, created: 3); // the guided mission 3: nail salon, dress-up, kiss (a bought scene)
            CocoMainController controller = CocoMainController.Instance;
            GameSceneButton kiss = GoButton(MapTests.OpenMissionPopup(), TallenorSceneID.Kiss);

            EventHost.Click(kiss.gameObject);
            EngineHost.Step(2);
            // A locked scene is not entered: the map stays current and only the mini store opens.
            Assert.Equal(TallenorSceneID.Map, controller.CurrentSceneID);
            AppModalHandle miniStore = Assert.Single(Popups().Open);
            Assert.Equal("MiniStore", miniStore.PrefabPath);
            var items = miniStore.Popup.GetComponentsInChildren<GameStoreItemButton>();
            // The full version comes first and the scene's own item second, which is why items[1]
            // below is the kiss item.
            Assert.Equal(new[] { TallenorStoreID.FullVersion, TallenorStoreID.Kiss }, items.Select(i => i.StoreID));

            EventHost.Click(items[1].gameObject); // billing answers unpaid
            EngineHost.Step(2);
            Assert.True(MissionFactory.CheckIsLockedScene(TallenorSceneID.Kiss));
            // Setting the inventory count by hand leaves the scene locked, so the lock follows the
            // purchase record and not the inventory.
            CocoRoot.GetInstance<InventoryStateModel>().SetQuantity("Kiss", 1); // a saved inventory line is no purchase
            Assert.True(MissionFactory.CheckIsLockedScene(TallenorSceneID.Kiss));
            EventHost.Click(miniStore.Popup.transform.Find("Close").gameObject);
            EngineHost.Step(2);
            Assert.False(miniStore.IsOpen);

            // After the purchase the same go button enters the scene; waiting also for
            // IsSwitchingScene to clear means the load has finished.
            TestGame.Buy(TallenorStoreID.Kiss);
            EventHost.Click(kiss.gameObject);
            Assert.True(EngineHost.RunUntil(() => controller.CurrentSceneID == TallenorSceneID.Kiss && !controller.IsSwitchingScene, 600));
            EngineHost.Step(2);
            // Bought, the kiss scene loads without its lock popup.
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
            // Creates the third mission and completes its nail salon task, so dress-up is the next
            // task.
            missions.HandleCreateMission();
            missions.HandleTaskComplete(TallenorSceneID.NailSalon);
            TestGame.Enter(TallenorSceneID.DressUp);
            EngineHost.RunSeconds(1);
            var role = CocoRoot.GetInstance<CocoRoleControl>().CurRole;
            // Three items not yet worn are put on, and every star that moves out is tapped, until
            // the dress-up task counts as done.
            foreach (var item in Object.FindObjectsOfType<CocoDressupItemButton>().Where(b => !role.Dress.ItemIsDressed(b.DressItemId)).Take(3))
                EventHost.Click(item.gameObject);
            foreach (var star in Object.FindObjectsOfType<GameGoldMoveView>())
                EventHost.Click(star.gameObject);
            Assert.True(EngineHost.RunUntil(() => missions.GetCurMissionData().CheckTaskComplete(TallenorSceneID.DressUp), 300));
            EngineHost.RunSeconds(1);
            EventHost.Click(Object.FindObjectOfType<GameDressupSceneManage>().nextButton);
            // The next button still loads the locked kiss scene; the lock is shown there as a
            // popup.
            Assert.True(EngineHost.RunUntil(() => controller.CurrentSceneID == TallenorSceneID.Kiss && !controller.IsSwitchingScene, 600));
            EngineHost.Step(2);

            AppModalHandle lockPopup = Popups().Open.Last();
            Assert.Equal("SceneLockPopup", lockPopup.PrefabPath);
            EventHost.Click(lockPopup.Popup.transform.Find("Buy").gameObject);
            EngineHost.Step(2);
            AppModalHandle miniStore = Popups().Open.Last();
            var kiss = miniStore.Popup.GetComponentsInChildren<GameStoreItemButton>().Single(i => i.StoreID == TallenorStoreID.Kiss);
            EventHost.Click(kiss.gameObject); // billing answers unpaid
            // The back button closes only the mini store on top, leaving the lock popup open.
            CocoRoot.GetInstance<BackButtonService>().PressBackButton();
            EngineHost.Step(2);
            Assert.False(miniStore.IsOpen);
            Assert.True(MissionFactory.CheckIsLockedScene(TallenorSceneID.Kiss));

            EventHost.Click(lockPopup.Popup.transform.Find("Close").gameObject);
            // Closing the lock popup while unpaid leaves the kiss scene for the map.
            Assert.True(EngineHost.RunUntil(() => controller.CurrentSceneID == TallenorSceneID.Map && !controller.IsSwitchingScene, 600));
            Assert.False(lockPopup.IsOpen);
            Assert.True(MissionFactory.CheckIsLockedScene(TallenorSceneID.Kiss));
        }

        [Fact]
        public void SpaOffersTheFullVersionWhichUnlocksEveryScene()
        {
            MapTests.EnterMap(1, created: 6); // the guided mission 6: spa, makeup, dance
            CocoMainController controller = CocoMainController.Instance;
            // Three scenes are locked here while makeup is free.
            Assert.True(new[] { TallenorSceneID.Kiss, TallenorSceneID.Spa, TallenorSceneID.Hair }.All(MissionFactory.CheckIsLockedScene));
            Assert.False(MissionFactory.CheckIsLockedScene(TallenorSceneID.Makeup));
            GameSceneButton spa = GoButton(MapTests.OpenMissionPopup(), TallenorSceneID.Spa);

            EventHost.Click(spa.gameObject);
            EngineHost.Step(2);
            Assert.Equal(TallenorSceneID.Map, controller.CurrentSceneID);
            // The spa opens the main store focused on the full version rather than a mini store.
            AppModalHandle mainStore = Assert.Single(Popups().Open);
            Assert.Equal("MainStore", mainStore.PrefabPath);
            Assert.Equal(TallenorStoreID.FullVersion, controller.MainStoreFocusID);
            EventHost.Click(mainStore.Popup.GetComponentInChildren<GameNoAdsButton>().gameObject);
            EngineHost.Step(2);
            Assert.False(CocoRoot.GetInstance<CocoStoreControl>().IsPurchased(TallenorStoreID.NoAds)); // billing answers unpaid
            EventHost.Click(mainStore.Popup.transform.Find("Close").gameObject);
            EngineHost.Step(2);
            Assert.False(mainStore.IsOpen);

            // The full version unlocks every scene, for the scene button and for the lock a scene shows on loading.
            TestGame.Buy(TallenorStoreID.FullVersion);
            var global = CocoRoot.GetInstance<GameGlobalData>();
            // Both lock checks must agree: the map's go button and the check made when a scene
            // loads.
            foreach (TallenorSceneID scene in new[] { TallenorSceneID.Kiss, TallenorSceneID.Spa, TallenorSceneID.Hair })
            {
                Assert.False(MissionFactory.CheckIsLockedScene(scene));
                Assert.False(global.IsSceneLock(scene));
            }
            EventHost.Click(spa.gameObject);
            Assert.True(EngineHost.RunUntil(() => controller.CurrentSceneID == TallenorSceneID.Spa && !controller.IsSwitchingScene, 600));
        }
    }
}
