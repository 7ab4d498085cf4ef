/*
 * Drives the map's level-up flow far enough to bring up the rating popup, then checks what each of
 * its buttons reports to the rate-us service. EnterMapWithTwoLevelUps queues two Cupid level-ups
 * before the map loads. ConfirmLevelUp taps through one level-reached panel, and RateUs finds the
 * rating popup among the open modals, or gives null. The first test follows the whole path from
 * level 3 to the level-4 reveal; the second opens the popup directly and checks each button's
 * result in turn.
 */
using System.Linq;
using TabTale;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using ZenmeNia;

namespace Game.Tests
{
    // Job 22: the map asks for a rating when Cupid reaches level 3 (GameRateUsPopup); the choice goes to the
    // rate-us service, and the map carries on with the next level-up once the popup closes.
    public class RateUsTests
    {
        static GameRecordStateModel Record => CocoRoot.GetInstance<GameRecordStateModel>();

        // A returning player whose balloon (1 XP) takes Cupid from level 2 past 3 to 4, on the map.
        static void EnterMapWithTwoLevelUps()
        {
            TestGame.Boot(name => MissionScenes.LoadMap(name));
            Record.IsFirstTaskComplete = true;
            Record.IsCupidDressTipComplete = true;
            Record.CreateMissionCount = 20;
            Record.CupidLevel = 2;
            // 349 XP at level 2, plus the balloon's point, makes 350, enough (as the assertion
            // below checks) for two queued level-ups, 3 then 4.
            Record.CupidExp = 149 + 200;
            Singleton<CupidLevelControl>.GetInstance().CompeleteMission(ECompeleteMissionType.Balloon);
            Assert.Equal(new[] { 3, 4 }, Record.CupidLevelUpDatas.Select(d => d.m_curLevel));
            TestGame.Enter(TallenorSceneID.Map);
        }

        static void ConfirmLevelUp()
        {
            // Waits until the reached panel is shown and the main controller accepts touches, so
            // the OK tap is not dropped.
            Assert.True(EngineHost.RunUntil(() => MapScene.UI.showReachedEnable && CocoMainController.Instance.TouchEnable, 900));
            EventHost.Click((GameObject)MapScene.Get(MapScene.UI, "m_levelReachedOkBtn"));
        }

        static AppModalHandle RateUs()
        {
            // FirstOrDefault gives null once no open popup has this prefab path, which the waits
            // below test for.
            return ((ModalityManager)CocoRoot.GetInstance<IModalityManager>()).Open.FirstOrDefault(h => h.PrefabPath == "Panel_RateUSPop");
        }

        [Fact]
        public void LevelThreeAsksForARatingAndTheChoiceGoesToTheService()
        {
            EnterMapWithTwoLevelUps();
            ConfirmLevelUp();
            Assert.True(EngineHost.RunUntil(() => RateUs() != null, 900));
            Assert.True(Record.ShowRateUs);
            EngineHost.RunSeconds(1);
            GameObject popup = RateUs().Popup;
            EventHost.Click(popup.transform.Find("Panel/AskMe").gameObject); // "don't ask again" marked
            Assert.True(popup.transform.Find("Panel/AskMe/Mark").gameObject.activeSelf);
            // With the mark set, Later must report Close and turn off asking again.
            EventHost.Click(popup.transform.Find("Panel/Later").gameObject);
            var service = (RateUsService)CocoRoot.GetInstance<IRateUsService>();
            Assert.Equal(RateUsDialogResult.Close, service.LastResult);
            Assert.False(service.AskAgain);

            // Closed, the map goes on to the level-4 reveal.
            Assert.True(EngineHost.RunUntil(() => RateUs() == null, 120));
            // The level-4 panel comes only after the rating popup closes; the queue then empties
            // and no second rating popup opens.
            ConfirmLevelUp();
            Assert.True(EngineHost.RunUntil(() => Record.CupidLevelUpDatas.Count == 0, 900));
            Assert.Null(RateUs());
        }

        [Fact]
        public void LaterAsksAgainUnlessMarkedAndRatingEndsTheAsking()
        {
            TestGame.Boot(name => MissionScenes.LoadMap(name));
            Record.IsFirstTaskComplete = true;
            TestGame.Enter(TallenorSceneID.Map);
            var service = (RateUsService)CocoRoot.GetInstance<IRateUsService>();
            // Later, unmarked, keeps asking; RateNow reports Rate and stops the asking.
            foreach (var (button, result, askAgain) in new[] { ("Later", RateUsDialogResult.Close, true), ("RateNow", RateUsDialogResult.Rate, false) })
            {
                CocoMainController.ShowPopup("Panel_RateUSPop", IModalMaskType.NonMasked);
                EngineHost.RunSeconds(1);
                EventHost.Click(RateUs().Popup.transform.Find("Panel/" + button).gameObject);
                Assert.Equal(result, service.LastResult);
                Assert.Equal(askAgain, service.AskAgain);
                // The null check covers a popup that closed itself on the tap; two steps let the
                // close finish before the next round opens it again.
                RateUs()?.Close();
                EngineHost.Step(2);
            }
        }
    }
}
