/*
 * Drives the achievements flow through the running game. The first test opens the achievements
 * popup from the map's cupid drawer, closes it, reopens it and asks for the list, then checks that
 * each closed view is destroyed and that the social service logs a not-signed-in request. The
 * second test counts achievement events and checks which of them reach the social service's
 * Progress table. EnterMap, Saved and Thrown come from MapTests through the static using, and
 * EngineHost runs frames between clicks so that popups can settle.
 */
using System.Collections.Generic;
using System.Linq;
using TabTale;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using ZenmeNia;
using static Game.Tests.MapTests;

namespace Game.Tests
{
    // Job 20: the achievements view opened from the map's Game Center group; achievement counters (GameCenterData) saved and
    // reported through CocoGcGpgsService to the social service.
    public class AchievementTests
    {
        static SocialService Social()
        {
            // The cast assumes the bound ISocialService is the concrete SocialService, whose
            // Progress table the second test reads; any other binding throws InvalidCastException
            // here.
            return (SocialService)CocoRoot.GetInstance<ISocialService>();
        }

        static GameObject Button<T>(string key) where T : CocoUINormalButton
        {
            // Single throws unless exactly one live button of type T has this key, so a missing or
            // duplicated key fails at the lookup rather than at the click.
            return UnityEngine.Object.FindObjectsOfType<T>().Single(b => b.ButtonKey == key).gameObject;
        }

        [Fact]
        public void TheGameCenterButtonOpensTheAchievementsViewWhichClosesOrAsksTheSocialServiceToShowThem()
        {
            // The flag is set in the callback that EnterMap is given as before, so the map comes
            // up with the second task already marked complete.
            EnterMap(before: () => Saved.IsSecondTaskComplete = true);
            var log = new List<string>();
            // Every Unity log line from here on is collected; the not-signed-in message asserted
            // further down can only be found through this list.
            Application.logMessageReceived += (text, stack, type) => log.Add(text);
            // The cupid drawer opened shows the Game Center group.
            EventHost.Click(Button<CocoUINormalButton>("CupidEquipment"));
            // The popup button must be active in the hierarchy before it can be found and clicked,
            // so this waits up to 300 steps for it and for touch to be enabled again.
            Assert.True(EngineHost.RunUntil(() => CocoMainController.Instance.TouchEnable && Button<GamePopupButton>("ViewAchievementsPopup").activeInHierarchy, 300));
            EventHost.Click(Button<GamePopupButton>("ViewAchievementsPopup"));
            EngineHost.RunSeconds(1);
            var view = UnityEngine.Object.FindObjectOfType<ViewAchievementsPopup>();
            EventHost.Click(view.transform.Find("Panel/Close").gameObject);
            EngineHost.RunSeconds(1);
            // Unity's overloaded == reports a destroyed object as null while the C# reference is
            // still set, so this checks that the view was destroyed; Assert.Null would see only
            // the live reference.
            Assert.True(view == null);

            EventHost.Click(Button<GamePopupButton>("ViewAchievementsPopup"));
            EngineHost.RunSeconds(1);
            EventHost.Click(Button<CocoUINormalButton>("showachievement"));
            EngineHost.RunSeconds(1);
            // FindObjectOfType returns a real null when nothing is found, so Assert.Null is enough
            // here. Showing the achievements also closes the view.
            Assert.Null(UnityEngine.Object.FindObjectOfType<ViewAchievementsPopup>());
            var achievements = UnityEngine.Object.FindObjectOfType<AchievementPopup>();
            Assert.Contains("SocialService: ShowAchievements, not signed in", log);
            EventHost.Click(achievements.transform.Find("Panel/Close").gameObject);
            EngineHost.RunSeconds(1);
            Assert.True(achievements == null);
            Assert.Empty(Thrown);
        }

        [Fact]
        public void OnlyTheExactCountReportsAndAnAllItemsPurchaseCountsTwiceOncePerScene()
        {
            TestGame.Boot();
            // With four calm events, only the first CalmCupid key is in Progress: the events past
            // it report nothing, because a report happens only at an exact count.
            for (int i = 0; i < 4; i++)
                GameCenterData.Instance.CalmCupid();
            Assert.Equal(new[] { GameCenterData.ACHIEVEMENT_CALM_CUPID_1 }, Social().Progress.Keys);

            // A bought AllItems (the store's purchase result) counts StylishCupid twice: from 1 to 3, past the tier at 2.
            BillingService.MarkPurchasedForTest("AllItems");
            var done = CocoRoot.GetInstance<IAPPurchaseDoneSignal>();
            var result = new PurchaseIAPResult(new InAppPurchasableItem { id = "AllItems" }, PurchaseIAPResultCode.Success, BillerErrors.NO_ERROR);
            done.Dispatch(result);
            // The same success result is dispatched twice, and each dispatch adds one. The count
            // goes 1 → 2, which reaches the tier and reports, and then 2 → 3, which reports
            // nothing.
            done.Dispatch(result);
            // The counter is read straight from PlayerPrefs under its key.
            Assert.Equal(3, PlayerPrefs.GetInt("StylishCupid"));
            Assert.True(Social().Progress.ContainsKey(GameCenterData.ACHIEVEMENT_NEW_LOOK_CUPID));
        }
    }
}
