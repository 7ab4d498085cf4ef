using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using ZenmeNia;

namespace Game.Tests
{
    // Job 8: the dress-up scene (GameDressupSceneManage, CocoDressupUIControl, CocoDressupCategoryButton).
    public class DressUpTests
    {
        static CocoRoleEntity Enter()
        {
            TestGame.Boot();
            TestGame.Enter(TallenorSceneID.DressUp);
            EngineHost.RunSeconds(1);
            // CurRole is the role that the scene dresses.
            return CocoRoot.GetInstance<CocoRoleControl>().CurRole;
        }

        [Fact]
        public void ClickedItemIsDressedStarredAndSaved()
        {
            CocoRoleEntity role = Enter();
            string[] tabs = Object.FindObjectsOfType<CocoDressupCategoryButton>().Select(b => b.name).ToArray();
            // The expected order is the order in which FindObjectsOfType returns the tabs.
            Assert.Equal(new[] { "girl_top", "girl_bottom", "girl_dress", "girl_socks", "girl_shoes", "girl_hat" }, tabs);
            CocoDressupItemButton[] items = Object.FindObjectsOfType<CocoDressupItemButton>();
            Assert.NotEmpty(items);
            // Only owned items are listed.
            Assert.All(items, b => Assert.True(CupidLevelControl.GetInstance().CheckItemIsGain(b.DressItemId)));
            int stars = 0;
            // The listener adds up the stars from every emit.
            CocoRoot.GetInstance<GenerateStarSingal>().AddListener((count, rate, pos) => stars += count);

            CocoDressupItemButton item = items.First(b => !role.Dress.ItemIsDressed(b.DressItemId));
            EventHost.Click(item.gameObject);

            Assert.True(role.Dress.ItemIsDressed(item.DressItemId));
            Assert.True(stars > 0);
            // A new model reads the saved missions, so this checks the save and not the live role.
            GameRoleDB saved = new GameRecordStateModel().MissionDatas.First(m => m != null).GetMainEntity();
            Assert.Contains(item.DressItemId, saved.dressupData);
        }

        static string[] ListedCategories()
        {
            // The category of each listed item, taken from its holder's parent.
            return Object.FindObjectsOfType<CocoDressupItemButton>().Select(b => b.DressupItemData.LinkedDressItemHolder.ParentHolder.id).Distinct().ToArray();
        }

        [Fact]
        public void VideoLockedTabOpensOnlyAfterAWatchedVideo()
        {
            Enter();
            GameObject hat = Object.FindObjectsOfType<CocoDressupCategoryButton>().First(b => b.name == "girl_hat").gameObject;

            EventHost.Click(hat);
            EngineHost.RunSeconds(1);
            // Without a ready video, the hat tap leaves the top list showing.
            Assert.Equal(new[] { "girl_top" }, ListedCategories());

            TabTale.Plugins.Ads.RewardedAds.SetReadyForTest(true);
            EventHost.Click(hat);
            EngineHost.RunSeconds(1);
            Assert.Contains("girl_hat", ListedCategories());
            Assert.DoesNotContain("girl_top", ListedCategories());
        }

        // The task's child task (wear one of its items) is judged when the star bar completes, and again on each
        // later item click: it holds only while an asked-for item is worn.
        [Fact]
        public void ChildTaskHoldsWhileAnAskedItemIsWorn()
        {
            CocoRoleEntity role = Enter();
            CocoDressupItemButton[] tops = Object.FindObjectsOfType<CocoDressupItemButton>().Where(b => !role.Dress.ItemIsDressed(b.DressItemId)).ToArray();
            TaskData task = MissionController.GetInstance().GetCurMissionData().GetTaskDataBySceneID(TallenorSceneID.DressUp);
            // The child task is pointed at the first top only.
            task.ResetData("DressUp", TallenorSceneID.DressUp, true, new System.Collections.Generic.List<string> { tops[0].DressItemId }, "txt_child_task");

            EventHost.Click(tops[0].gameObject);
            // The signal stands in for a completed star bar.
            CocoRoot.GetInstance<GoldSocreBarCompleteSignal>().Dispatch();
            Assert.True(task.SceneChildTaskComplete);

            EventHost.Click(tops[1].gameObject);
            // The second top replaces the first in the same category, so the child task fails
            // again.
            Assert.False(task.SceneChildTaskComplete);
        }

        // A mission's couple is dressed at random from the asset configuration's lists, a boy without the two suit
        // tops; the lists themselves stay whole for the dress-up.
        [Fact]
        public void RandomCouplesLeaveTheSuitTopsListed()
        {
            Enter();
            for (int i = 0; i < 3; i++)
                Singleton<MissionController>.GetInstance().HandleCreateMission();
            Assert.Contains(MissionController.GetInstance().GetMissionDatas(), m => m != null && !(RoleUtils.IsGirl(m.GetMainEntity().roleID) && RoleUtils.IsGirl(m.GetSecondEntity().roleID)));
            string[] tops = CocoRoot.GetInstance<CocoAssetControl>().ConfigHolder.GetCategoryHolder("boy_top").itemHolders.Select(h => h.id).ToArray();
            // The suit tops stay in the category list even though random boys are not dressed in
            // them.
            Assert.Contains("boy_top_003", tops);
            Assert.Contains("boy_top_004", tops);
        }
    }
}
