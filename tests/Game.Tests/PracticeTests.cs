using System;
using System.Collections.Generic;
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZenmeNia;
using Object = UnityEngine.Object;
using static Game.Tests.TestGame;

namespace Game.Tests
{
    /// <summary>Jobs 14 (kiss practice) and 15 (dance practice).</summary>
    public class PracticeTests
    {
        static readonly ActionType[] DanceActions = { ActionType.Dance01, ActionType.Dance02, ActionType.Dance03, ActionType.Dance04, ActionType.Dance05 };

        // Mission 3 of mission_config: a girl whose last task is the kiss (a bought scene: the test buys the full
        // version); mission 2: a boy who dances.
        static CocoRoleEntity Enter(TallenorSceneID id, int mission)
        {
            TestGame.Boot();
            GameRecordStateModel record = CocoRoot.GetInstance<GameRecordStateModel>();
            record.IsFirstTaskComplete = true;
            record.CreateMissionCount = mission;
            if (id == TallenorSceneID.Kiss)
                TestGame.Buy(TallenorStoreID.FullVersion);
            TestGame.Enter(id);
            EngineHost.Step(2);
            return CocoRoot.GetInstance<CocoRoleControl>().CurRole;
        }

        static List<ActionPlayAnimationButton> ShownButtons()
        {
            return Object.FindObjectsOfType<ActionPlayAnimationButton>().Where(b => b.transform.localScale.x != 0).ToList();
        }

        // Chooses the first shown action: its bubbles come, as many as the level says, the first ones at the scene's
        // preset spots.
        static SmallBubbleButton[] ChooseAction(out ActionPlayAnimationButton chosen)
        {
            List<ActionPlayAnimationButton> shown = ShownButtons();
            Assert.Equal(3, shown.Select(b => b.GymType).Distinct().Count());
            chosen = shown[0];
            EventHost.Click(chosen.gameObject);
            EngineHost.RunSeconds(3);
            SmallBubbleButton[] bubbles = Object.FindObjectsOfType<SmallBubbleButton>();
            GameRecordStateModel record = CocoRoot.GetInstance<GameRecordStateModel>();
            Assert.Equal(CupidLevelControl.GetInstance().LevelConfig.GetClickerTaskCount(record.CupidLevel), bubbles.Length);
            Transform spots = CommonTransform.GetChild(Object.FindObjectOfType<PracticeUIButtonControl>().gameObject, "BubbleSpots");
            Vector3[] spotPositions = spots.GetComponentsInChildren<Image>().Select(i => i.transform.localPosition).ToArray();
            Assert.Equal(Math.Min(spotPositions.Length, bubbles.Length), bubbles.Count(b => spotPositions.Contains(b.transform.parent.localPosition)));
            return bubbles;
        }

        // Taps every bubble (each sends the level's share of stars); the last one clears them and brings the action
        // buttons back, a new one in place of the one played.
        static void TapBubbles(SmallBubbleButton[] bubbles, ActionPlayAnimationButton played)
        {
            List<int> stars = new List<int>();
            GenerateStarSingal starSignal = CocoRoot.GetInstance<GenerateStarSingal>();
            Action<int, int, Vector3> onStars = (count, score, pos) => stars.Add(score);
            starSignal.AddListener(onStars);
            foreach (SmallBubbleButton bubble in bubbles)
                EventHost.Click(bubble.gameObject);
            EngineHost.Step(2);
            starSignal.RemoveListener(onStars);
            Assert.Empty(Object.FindObjectsOfType<SmallBubbleButton>());
            GameRecordStateModel record = CocoRoot.GetInstance<GameRecordStateModel>();
            Assert.Equal(Enumerable.Repeat((int)CupidLevelControl.GetInstance().LevelConfig.GetClickerTaskRate(record.CupidLevel), bubbles.Length), stars);
            EngineHost.RunSeconds(1);
            Assert.DoesNotContain(played, ShownButtons());
            Assert.Equal(3, ShownButtons().Select(b => b.GymType).Distinct().Count());
        }

        // The first action: the chosen clip loops, the hand tip shows on the first bubble until a tap; the bubbles'
        // stars fill the bar, the task completes, the role goes back to standing by and the next button comes. Then
        // a second action is chosen and its bubbles tapped (no hand tip again).
        static void PracticeAction(CocoRoleEntity role, TallenorSceneID scene, string[] clips, string standby)
        {
            EngineHost.RunSeconds(1);
            SmallBubbleButton[] bubbles = ChooseAction(out ActionPlayAnimationButton played);
            GameObject tip = CommonTransform.GetChild(Object.FindObjectOfType<PracticeUIButtonControl>().gameObject, "HandTip").gameObject;
            Assert.True(tip.activeSelf);
            Assert.Contains(tip.transform.position, bubbles.Select(b => b.transform.position));
            Assert.Contains(role.Animation.CurrAnimData.AnimName, clips);
            EngineHost.RunSeconds(12);
            Assert.Contains(role.Animation.CurrAnimData.AnimName, clips);
            TapBubbles(bubbles, played);
            Assert.False(tip.activeSelf);

            foreach (GameGoldMoveView token in Object.FindObjectsOfType<GameGoldMoveView>())
                EventHost.Click(token.gameObject);
            MissionData mission = MissionController.GetInstance().GetCurMissionData();
            Assert.True(EngineHost.RunUntil(() => mission.CheckTaskComplete(scene), 60 * 10));
            Assert.True(EngineHost.RunUntil(() => role.Animation.CurrAnimData.AnimName == standby, 60 * 10));
            Assert.True(EngineHost.RunUntil(() => Object.FindObjectOfType<GameGenericSceneBase>().nextButton.activeSelf, 60 * 5));

            bubbles = ChooseAction(out played);
            Assert.False(tip.activeSelf);
            TapBubbles(bubbles, played);
        }

        [Fact]
        public void KissPractice_ChosenKissLoops_BubblesTappedFillTheBar_TaskCompletes()
        {
            CocoRoleEntity role = Enter(TallenorSceneID.Kiss, 3);
            Assert.True(CocoRoot.GetInstance<GameGlobalData>().CurRoleIsGirl);
            PracticeAction(role, TallenorSceneID.Kiss, new[] { "practice_kiss_air", "practice_kiss_hand", "practice_kiss_pillow" }, "practice_kiss_standby");
        }

        [Fact]
        public void DancePractice_ChosenDanceLoops_BubblesTappedFillTheBar_TaskCompletes()
        {
            CocoRoleEntity role = Enter(TallenorSceneID.Dance, 2);
            Assert.False(CocoRoot.GetInstance<GameGlobalData>().CurRoleIsGirl);
            PracticeAction(role, TallenorSceneID.Dance, DanceActions.Select(a => a.ToString().ToLower().Replace("dance0", "dance_0")).ToArray(), "dance_standby");
        }

        [Fact]
        public void KissPractice_IdleCyclesStandbyAndBothPoses()
        {
            CocoRoleEntity role = Enter(TallenorSceneID.Kiss, 3);
            HashSet<string> played = new HashSet<string>();
            role.Animation.m_OnPlayAnimation += data => played.Add(data.AnimName);
            EngineHost.RunSeconds(60);
            Assert.Equal(new HashSet<string> { "practice_kiss_standby", "practice_kiss_pose01", "practice_kiss_pose02" }, played);
        }
    }
}
