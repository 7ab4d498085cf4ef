/*
 * Tests the cupid features: putting on and taking off an owned drawer item, the time-bonus box
 * that CurTimeCount fills, a gift box opened by a rewarded video, and experience from tasks,
 * balloons and a gold mission. Private fields of the map views are read by name through
 * MapScene.Get, and the save is read through Saved; both come from MapTests. Each map test ends by
 * asserting that Thrown is empty.
 */
using System.Linq;
using Game;
using TabTale.Plugins.Ads;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZenmeNia;
using Xunit;
using static Game.Tests.MapTests;

namespace Game.Tests
{
    public class CupidTests
    {
        static CupidLevelControl Cupid => Singleton<CupidLevelControl>.GetInstance();

        /// <summary>
        /// The drawer items are found under the map UI's m_duItemParent transform each time this is
        /// read, so the list reflects the drawer as it is now.
        /// </summary>
        static GameCupidDuItem[] Drawer => ((Transform)MapScene.Get(MapScene.UI, "m_duItemParent")).GetComponentsInChildren<GameCupidDuItem>();

        [Fact]
        public void AnOwnedItemInTheWardrobeIsPutOnAndTakenOff()
        {
            EnterMap();
            // The first item that is owned but not worn is picked, so the first click puts it on
            // and the second takes it off.
            var item = Drawer.First(i => i.GiftData != null && !GameCupidDuItem.OnCheckItemDressed(i.GiftData.GetID()));
            string id = item.GiftData.GetID();
            var frame = (GameObject)MapScene.Get(item, "m_select");
            EventHost.Click(item.gameObject);
            EngineHost.RunSeconds(1);
            // The item's m_select frame follows the dressed state in both directions.
            Assert.True(GameCupidDuItem.OnCheckItemDressed(id) && frame.activeSelf);
            EventHost.Click(item.gameObject);
            EngineHost.RunSeconds(1);
            Assert.False(GameCupidDuItem.OnCheckItemDressed(id) || frame.activeSelf);
            Assert.Empty(Thrown);
        }

        [Fact]
        public void AFullTimeBarOpensTheTimeBonusBox()
        {
            EnterMap(before: () =>
            {
                // Worked through: 130 is above the box's 100, so opening the box leaves 130 − 100
                // = 30, shown as "30/100". Setting the count to 100 later leaves 0.
                Saved.CurTimeCount = 130;
                Saved.TimeBounsGiftIDs = Cupid.RandomTimeBonusGift(2);
            });
            // The test relies on the first of the two drawn gifts being the potion in this setup.
            Assert.Equal("potion", Saved.TimeBounsGiftIDs[0]);
            Assert.True(EngineHost.RunUntil(() => MapScene.UI.showReachedEnable && CocoMainController.Instance.TouchEnable, 900));
            Assert.Equal(30, Saved.CurTimeCount);
            EventHost.Click((GameObject)MapScene.Get(MapScene.UI, "m_levelReachedOkBtn"));
            Assert.True(EngineHost.RunUntil(() => !GameMapUI.isTimeBouns, 900));
            // Each potion among the two gifts adds one to PowerNumber, which started at zero.
            Assert.Equal(Saved.TimeBounsGiftIDs.Count(id => id == "potion"), Saved.PowerNumber);
            var gift = (GameMapGiftProgress)MapScene.Get(MapScene.UI, "m_giftProgress");
            Assert.Equal("30/100", ((Text)MapScene.Get(gift, "m_progresText")).text);
            // Below 100 a tap on the box opens nothing.
            EventHost.Click(gift.gameObject); // not full: nothing opens
            EngineHost.RunSeconds(1);
            Assert.False(GameMapUI.isTimeBouns);
            Saved.CurTimeCount = 100; // filled while on the map: the player taps the box
            EventHost.Click(gift.gameObject);
            Assert.True(EngineHost.RunUntil(() => MapScene.UI.showReachedEnable && CocoMainController.Instance.TouchEnable, 900));
            Assert.Equal(0, Saved.CurTimeCount);
            Assert.Empty(Thrown);
        }

        [Fact]
        public void AGiftBoxGivesACupidItemForAWatchedVideoOnly()
        {
            EnterMap();
            // Without a ready video, the drawer shows no gift box; the second entry, with a video
            // marked ready, shows one.
            Assert.DoesNotContain(Drawer, i => i.GiftData == null);
            EnterMap(before: () => RewardedAds.SetReadyForTest(true));
            var box = Drawer.First(i => i.GiftData == null);
            EventHost.Click(box.gameObject);
            EngineHost.RunSeconds(5);
            // The item won from the video is recorded, added to the gained list and given to the
            // clicked box.
            string won = Saved.GetRecordRvItemId;
            Assert.Contains(won, Saved.GainCupidRvDressList);
            Assert.Equal(won, box.GiftData?.GetID());
            Assert.True(Cupid.CheckCupidRvItemIsGain(won));
            // The box's stored open time minus the current seconds since GreenwichTime is the wait
            // left. It must lie between 86300 and 86400 s: about a day, with room for the seconds
            // the test has taken.
            Assert.InRange(Saved.CupidRVGiftOpenTime[box.m_index] - (long)(System.DateTime.Now - GameMapUI.GreenwichTime).TotalSeconds, 86300, 86400);
            Assert.Empty(Thrown);
        }
    

        [Fact]
        public void TasksBalloonsAndAGoldMissionGiveExpAndLevelUpOneLevelAtATime()
        {
            TestGame.Boot();
            Saved.IsFirstTaskComplete = true;
            Saved.CreateMissionCount = 3;
            var missions = Singleton<MissionController>.GetInstance();
            missions.HandleCreateMission();
            Cupid.CompeleteMission(ECompeleteMissionType.Task, TallenorSceneID.Spa);
            Cupid.CompeleteMission(ECompeleteMissionType.Balloon);
            // One Spa task and one balloon give 11 experience.
            Assert.Equal(11, Saved.CupidExp);
            Assert.True(missions.HasGoldMission());

            missions.HandleMissionComplete();
            Assert.Equal(0, missions.GetMissionCount());
            // Completing the gold mission clears the missions and adds enough experience to reach
            // level 4 with 61 left over.
            Assert.Equal((4, 61), (Saved.CupidLevel, Saved.CupidExp));
            Assert.True(Saved.PreLevelUp);
            // The rise from level 1 to 4 is recorded as three single-level steps, not one jump.
            Assert.Equal(new[] { (1, 2), (2, 3), (3, 4) }, Saved.CupidLevelUpDatas.Select(d => (d.m_preLevel, d.m_curLevel)));
        }
    }
}
