/*
 * Drives the dress-up scene of the second guided mission through clicks: dressing items spawns
 * star tokens, tapping the tokens fills the star bar until the scene's task completes, and the
 * mission panel's button toggles the panel. Both tests call EnterDressUp first, so the saved
 * progress and the created mission exist before the scene loads.
 */
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZenmeNia;
using static Game.Tests.MapTests;

namespace Game.Tests
{
    // Job 6: a scene's mission panel and star bar (MissionScenePopup, GoldScoreBarView, the star signals).
    public class MissionSceneTests
    {
        // The guided mission 2 (a dress-up task first) in the dress-up scene.
        static MissionController EnterDressUp()
        {
            // The load hook adds the star bar only for scene names SalonScenes.Load accepts, which
            // gives the dress-up scene its bar.
            TestGame.Boot(name => { if (SalonScenes.Load(name)) MissionScenes.AddStarBar(); });
            Saved.IsFirstTaskComplete = true;
            // Saved progress is set before HandleCreateMission and before entering the scene, so
            // the mission exists when the dress-up scene starts.
            Saved.CreateMissionCount = 2;
            var missions = Singleton<MissionController>.GetInstance();
            missions.HandleCreateMission();
            TestGame.Enter(TallenorSceneID.DressUp);
            EngineHost.RunSeconds(1);
            return missions;
        }

        [Fact]
        public void StarsFillTheBarAndAFullBarCompletesTheSceneTask()
        {
            var missions = EnterDressUp();
            var task = missions.GetCurMissionData().GetTaskDataBySceneID(TallenorSceneID.DressUp);
            var bar = Object.FindObjectOfType<GoldScoreBarView>();
            var role = CocoRoot.GetInstance<CocoRoleControl>().CurRole;

            // Only items not already worn are clicked, at most three, so each click puts a new
            // item on and releases star tokens.
            foreach (var item in Object.FindObjectsOfType<CocoDressupItemButton>().Where(b => !role.Dress.ItemIsDressed(b.DressItemId)).Take(3))
                EventHost.Click(item.gameObject);
            var stars = Object.FindObjectsOfType<GameGoldMoveView>();
            // The three items give 102 stars in all, two more than the bar holds, yet the score
            // text below reads 100/100 rather than 102/100.
            Assert.Equal(102, stars.Sum(s => s.value));
            foreach (var star in stars)
                EventHost.Click(star.gameObject);
            // Collecting the tokens completes the task only after some running time, so the test
            // polls with a limit of 300 instead of checking at once.
            Assert.True(EngineHost.RunUntil(() => task.CompleteState == ETaskCompleteState.Completed, 300));
            Assert.Equal("100/100", bar.TextScore.text);
            Assert.Equal(10, Saved.CupidExp);
            Assert.Equal(1, PlayerPrefs.GetInt("DatingDynamo"));
            EngineHost.RunSeconds(1);
            Assert.True(Object.FindObjectOfType<MissionScenePopup>().Show);

            // The next button is shown once the task is complete, and clicking it moves the game
            // on to the Makeup scene.
            var next = Object.FindObjectOfType<GameDressupSceneManage>().nextButton;
            Assert.True(next.activeSelf);
            EventHost.Click(next);
            Assert.True(EngineHost.RunUntil(() => CocoMainController.Instance.CurrentSceneID == TallenorSceneID.Makeup, 300));
        }
    

        [Fact]
        public void ThePanelsButtonOpensAndClosesIt()
        {
            EnterDressUp();
            var panel = Object.FindObjectOfType<MissionScenePopup>();
            // The panel's button and its content root are fields read by name through
            // MapScene.Get.
            var button = ((CocoUINormalButton)MapScene.Get(panel, "m_button")).gameObject;
            EventHost.Click(button);
            EngineHost.RunSeconds(1);
            Assert.True(panel.Show);
            // When open, the content root is at full scale; a second click on the same button
            // closes the panel again.
            Assert.Equal(Vector3.one, ((GameObject)MapScene.Get(panel, "m_parent")).transform.localScale);
            EventHost.Click(button);
            EngineHost.RunSeconds(1);
            Assert.False(panel.Show);
        }
    }
}
