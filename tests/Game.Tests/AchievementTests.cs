using TabTale;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using ZenmeNia;

namespace Game.Tests
{
    // Job 20: achievement counters (GameCenterData) saved and reported through CocoGcGpgsService to the social service.
    public class AchievementTests
    {
        static SocialService Social()
        {
            return (SocialService)CocoRoot.GetInstance<ISocialService>();
        }

        [Fact]
        public void CountersReportAtTheirThresholdsAndThePopupOpensTheAchievements()
        {
            TestGame.Boot();
            for (int i = 0; i < 3; i++)
                GameCenterData.Instance.PillowKisser();
            Assert.Equal(3, PlayerPrefs.GetInt("PillowKisser"));
            Assert.Equal(100, Social().Progress[GameCenterData.ACHIEVEMENT_PILLOW_STUDENT]);

            // The view-achievements popup as it holds its "showachievement" button.
            var popup = new GameObject("ViewAchievementsPopup").AddComponent<ViewAchievementsPopup>();
            var show = new GameObject("Show").AddComponent<CocoUINormalButton>();
            show.transform.SetParent(popup.transform, false);
            show.ButtonKey = "showachievement";
            EngineHost.Step(2);
            EventHost.Click(show.gameObject);
            EngineHost.Step(2);
            Assert.True(popup == null);
            Assert.Contains(((ModalityManager)CocoRoot.GetInstance<IModalityManager>()).Open, h => h.PrefabPath == "AchievementPopup");
        }

        [Fact]
        public void OnlyTheExactCountReportsAndAnAllItemsPurchaseCountsTwiceOncePerScene()
        {
            TestGame.Boot(scene => { if (scene == "CoverPage") new GameObject("Scene").AddComponent<GameCoverSceneManage>(); });
            for (int i = 0; i < 4; i++)
                GameCenterData.Instance.CalmCupid();
            Assert.Equal(new[] { GameCenterData.ACHIEVEMENT_CALM_CUPID_1 }, Social().Progress.Keys);

            // A bought AllItems (the store's purchase result) counts StylishCupid twice: from 1 to 3, past the tier at 2.
            BillingService.MarkPurchasedForTest("AllItems");
            var done = CocoRoot.GetInstance<IAPPurchaseDoneSignal>();
            var result = new PurchaseIAPResult(new InAppPurchasableItem { id = "AllItems" }, PurchaseIAPResultCode.Success, BillerErrors.NO_ERROR);
            done.Dispatch(result);
            done.Dispatch(result);
            Assert.Equal(3, PlayerPrefs.GetInt("StylishCupid"));
            Assert.True(Social().Progress.ContainsKey(GameCenterData.ACHIEVEMENT_NEW_LOOK_CUPID));
        }
    }
}
