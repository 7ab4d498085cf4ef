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
        static readonly ActionType[] KissActions = { ActionType.KissAir, ActionType.KissHand, ActionType.KissPillow };
        static readonly ActionType[] DanceActions = { ActionType.Dance01, ActionType.Dance02, ActionType.Dance03, ActionType.Dance04, ActionType.Dance05 };

        // The practice scene as the engine holds it: the manager with the girl's and the boy's set (scene, camera
        // rig, action buttons), and for the kiss the pillows and the particles of each action.
        static void ComposeScene(Type manager, ActionType[] actions)
        {
            GameObject root = new GameObject(manager.Name);
            root.SetActive(false);
            GameObject mainCamera = Node("Main Camera", root.transform);
            mainCamera.tag = "MainCamera";
            mainCamera.AddComponent<Camera>();
            Canvas canvas = Node("Canvas", root.transform, true).AddComponent<Canvas>();
            canvas.worldCamera = Node("UICamera", root.transform).AddComponent<Camera>();
            Node("MissionParent", canvas.transform, true);

            GameGenericSceneBase scene = (GameGenericSceneBase)root.AddComponent(manager);
            scene.nextButton = Node("Next", canvas.transform, true);
            scene.nextButton.SetActive(false);
            PracticeUIButtonControl buttons = Node("Buttons", canvas.transform, true).AddComponent<PracticeUIButtonControl>();
            Set(buttons, "ParentMiniBubble", Node("BubbleSpots", buttons.transform, true));
            Set(buttons, "handTip", Node("HandTip", buttons.transform, true));
            foreach (string gender in new[] { "girl", "boy" })
            {
                GameObject set = Node(gender + "UIButton", buttons.transform, true);
                set.SetActive(false);
                Set(scene, gender + "UIButton", set);
                foreach (ActionType action in actions)
                {
                    ActionPlayAnimationButton button = Node(action.ToString(), set.transform, true).AddComponent<ActionPlayAnimationButton>();
                    Set(button, "m_GymType", action);
                    foreach (string image in new[] { "m_ImageBG", "m_ImageFull", "m_ImageIcon" })
                        Set(button, image, Node(image, button.transform, true).AddComponent<Image>());
                    Set(button, "m_ButtonParticle", Node("Particle", button.transform).AddComponent<ParticleSystem>());
                }
                Set(scene, gender + "CameraFollow", Node(gender + "Camera", root.transform).AddComponent<CameraFollow>());
            }
            Set(scene, "handTipNextButton", Node("NextHandTip", canvas.transform, true));
            if (manager == typeof(KissSceneManager))
            {
                foreach (string field in new[] { "girlScene", "boyScene", "handTip", "handTip1", "backButton" })
                    Set(scene, field, Node(field, root.transform));
                Set(scene, "cupidPos", Node("CupidPos", root.transform).transform);
                Set(scene, "m_GirlPillowAnimation", Node("GirlPillow", root.transform).AddComponent<Animation>());
                Set(scene, "m_BoyPillowAnimation", Node("BoyPillow", root.transform).AddComponent<Animation>());
                foreach (string particle in new[] { "kissAirParticle", "kissHandParticle", "kissPillowParticle", "kissAirParticle_Gril", "kissHandParticle_Gril", "kissPillowParticle_Gril" })
                    Set(scene, particle, Node(particle, root.transform).AddComponent<ParticleSystem>());
            }
            root.SetActive(true);
        }

        // Mission 3 of mission_config: a girl whose last task is the kiss (a bought scene: the test buys the full
        // version); mission 2: a boy who dances.
        static CocoRoleEntity Enter(TallenorSceneID id, int mission)
        {
            TestGame.Boot(name =>
            {
                if (name == "Kiss")
                    ComposeScene(typeof(KissSceneManager), KissActions);
                else if (name == "Dance")
                    ComposeScene(typeof(DanceSceneManager), DanceActions);
                else
                    return;
                MissionScenes.AddStarBar();
            });
            GameRecordStateModel record = CocoRoot.GetInstance<GameRecordStateModel>();
            record.IsFirstTaskComplete = true;
            record.CreateMissionCount = mission;
            if (id == TallenorSceneID.Kiss)
                TabTale.BillingService.MarkPurchasedForTest(CocoRoot.GetInstance<CocoStoreControl>().GetStoreKey(TallenorStoreID.FullVersion));
            TestGame.Enter(id);
            EngineHost.Step(2);
            return CocoRoot.GetInstance<CocoRoleControl>().CurRole;
        }

        static List<ActionPlayAnimationButton> ShownButtons()
        {
            return Object.FindObjectsOfType<ActionPlayAnimationButton>().Where(b => b.transform.localScale.x != 0).ToList();
        }

        // Chooses the first shown action: its clip loops, bubbles come (as many as the level says, each worth the
        // level's share), each one tapped sends its stars; the stars fill the bar, the task completes and the role
        // goes back to standing by.
        static void PracticeAction(CocoRoleEntity role, TallenorSceneID scene, string[] clips, string standby)
        {
            EngineHost.RunSeconds(1);
            List<ActionPlayAnimationButton> shown = ShownButtons();
            Assert.Equal(3, shown.Select(b => b.GymType).Distinct().Count());

            List<int> stars = new List<int>();
            GenerateStarSingal starSignal = CocoRoot.GetInstance<GenerateStarSingal>();
            Action<int, int, Vector3> onStars = (count, score, pos) => stars.Add(score);
            starSignal.AddListener(onStars);
            EventHost.Click(shown[0].gameObject);
            EngineHost.RunSeconds(3);

            GameRecordStateModel record = CocoRoot.GetInstance<GameRecordStateModel>();
            CupidLevelConfig config = CupidLevelControl.GetInstance().LevelConfig;
            SmallBubbleButton[] bubbles = Object.FindObjectsOfType<SmallBubbleButton>();
            Assert.Equal(config.GetClickerTaskCount(record.CupidLevel), bubbles.Length);
            Assert.Contains(role.Animation.CurrAnimData.AnimName, clips);
            EngineHost.RunSeconds(12);
            Assert.Contains(role.Animation.CurrAnimData.AnimName, clips);

            foreach (SmallBubbleButton bubble in bubbles)
                EventHost.Click(bubble.gameObject);
            EngineHost.Step(2);
            starSignal.RemoveListener(onStars);
            Assert.Empty(Object.FindObjectsOfType<SmallBubbleButton>());
            Assert.Equal(Enumerable.Repeat((int)config.GetClickerTaskRate(record.CupidLevel), bubbles.Length), stars);

            EngineHost.RunSeconds(1);
            foreach (GameGoldMoveView token in Object.FindObjectsOfType<GameGoldMoveView>())
                EventHost.Click(token.gameObject);
            MissionData mission = MissionController.GetInstance().GetCurMissionData();
            Assert.True(EngineHost.RunUntil(() => mission.CheckTaskComplete(scene), 60 * 10));
            Assert.True(EngineHost.RunUntil(() => role.Animation.CurrAnimData.AnimName == standby, 60 * 10));
            Assert.True(EngineHost.RunUntil(() => Object.FindObjectOfType<GameGenericSceneBase>().nextButton.activeSelf, 60 * 5));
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
