using System.IO;
using System.Linq;
using Game;
using Game.CoverShoot;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZenmeNia;
using Object = UnityEngine.Object;
using static Game.Tests.TestGame;

namespace Game.Tests
{
    /// <summary>Job 13: the cover shoot.</summary>
    public class CoverShootTests
    {
        // The scene as the engine holds it: the manager, the camera rig, the three photo slots, the shot button
        // and counter, the flash, the panel root, the judges' spot.
        static void ComposeScene()
        {
            GameObject root = new GameObject("CoverShoot");
            root.SetActive(false);
            GameObject mainCamera = Node("Main Camera", root.transform);
            mainCamera.tag = "MainCamera";
            mainCamera.AddComponent<Camera>();
            Canvas canvas = Node("Canvas", root.transform, true).AddComponent<Canvas>();
            canvas.worldCamera = Node("UICamera", root.transform).AddComponent<Camera>();
            Node("MissionParent", canvas.transform, true);

            CoverShootSceneControl scene = root.AddComponent<CoverShootSceneControl>();
            // The sticker step's next button: shown by the first sticker, it goes on to the upload.
            scene.nextButton = Node("Next", canvas.transform, true);
            scene.nextButton.AddComponent<CocoUINormalButton>().ButtonKey = "btnStickerNext";
            scene.nextButton.SetActive(false);
            Set(scene, "_panelBg", Node("PanelBg", canvas.transform, true).AddComponent<Image>());
            Set(scene, "_uiParent", Node("Panels", canvas.transform, true).transform);
            Set(scene, "m_Camera_White", (RectTransform)Node("Flash", canvas.transform, true).transform);
            Set(scene, "m_CameraEffect", Node("CameraEffect", canvas.transform, true));
            GameObject shot = Node("Shot", canvas.transform, true);
            shot.AddComponent<CocoUINormalButton>().ButtonKey = "takePhoto";
            Set(scene, "m_ShotButton", shot);
            Set(scene, "_shotCounter", Node("Count", Node("Counter", canvas.transform, true).transform, true).AddComponent<Text>());
            Set(scene, "_typeJudgesPos", Node("JudgesPos", root.transform).transform);
            Set(scene, "_3DSceneObject", new[] { Node("Studio", root.transform) });

            CoverShootCameraControl rig = Node("CameraRig", root.transform).AddComponent<CoverShootCameraControl>();
            Set(rig, "_cameraParent", rig.transform);
            Set(rig, "m_CameraPos", new Vector3[3]);
            Set(rig, "m_CameraAngel", new Vector3[3]);
            for (int i = 1; i <= 3; i++)
            {
                CoverShootPhotoView view = Node("Cover0" + i, canvas.transform, true).AddComponent<CoverShootPhotoView>();
                Set(view, "m_PhotoID", (CoverPhotoID)System.Enum.Parse(typeof(CoverPhotoID), "CS_Cover_0" + i));
                Set(view, "m_Selected", Node("Selected", view.transform, true));
                Set(view, "m_Photo", Node("Photo", view.transform, true).AddComponent<Image>());
                Node("Sparkle", view.transform).AddComponent<ParticleSystem>();
            }
            root.SetActive(true);
        }

        // Mission 4 of mission_config: a girl whose last task is the cover shoot; mission 7: a boy's.
        static void Enter(int mission)
        {
            TestGame.Boot(name =>
            {
                if (name == "CoverShoot")
                    ComposeScene();
            });
            GameRecordStateModel record = CocoRoot.GetInstance<GameRecordStateModel>();
            record.IsFirstTaskComplete = true;
            record.CreateMissionCount = mission;
            TestGame.Enter(TallenorSceneID.CoverShoot);
            EngineHost.Step(2);
        }

        static void Click(string name)
        {
            GameObject button = GameObject.Find(name);
            Assert.NotNull(button);
            EventHost.Click(button);
        }

        // The three shots: each flashes, captures the camera to a file and flies into its slot.
        static void TakeThreeShots()
        {
            for (int i = 0; i < 3; i++)
            {
                Assert.True(CocoMainController.Instance.TouchEnable);
                Click("Shot");
                EngineHost.RunSeconds(2);
            }
        }

        [Fact]
        public void CoverShoot_ThreeShotsOneChosen_FilterStickerUploadPreview_ImageSaved()
        {
            Enter(4);
            Assert.NotNull(Object.FindObjectOfType<CSFansTypeControl>());
            TakeThreeShots();
            CoverShootData data = CoverShootData.Instance;
            Assert.Equal(3, data.PlayerPhotoDict.Count);
            string[] shots = Object.FindObjectsOfType<CoverShootPhotoView>().Select(v => v.SavePath).ToArray();
            Assert.All(shots, path => Assert.True(File.Exists(path)));
            Assert.False(Object.FindObjectOfType<CoverShootSceneControl>().transform.Find("Canvas/Shot").gameObject.activeSelf);

            EngineHost.RunSeconds(2);
            Click("Photo2");
            Assert.Equal(CoverPhotoID.CS_Cover_02, data.SelectPhotoId);
            Click("Ok");
            EngineHost.RunSeconds(3);

            Assert.Equal(18, Object.FindObjectsOfType<ContestFilterItemView>().Length);
            Click("FilterItem_002");
            Assert.Equal(2, data.PlayerFilterType);
            Click("FilterNext");
            EngineHost.Step(2);
            Assert.Equal(55, Object.FindObjectsOfType<ContestStickerItemView>().Length);
            Assert.False(Object.FindObjectOfType<CoverShootSceneControl>().nextButton.activeSelf);
            Click("StickerItem_004");
            Assert.Single(data.Stickers);
            Assert.True(Object.FindObjectOfType<CoverShootSceneControl>().nextButton.activeSelf);
            Assert.True(MissionController.GetInstance().GetCurMissionData().CheckTaskComplete(TallenorSceneID.CoverShoot));

            EngineHost.RunSeconds(1);
            Click("Download");
            EngineHost.RunSeconds(1);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Album", "contest_preview.png")));

            Click("Next");
            Assert.Single(data.PlayerStickerSaveInfos);
            Assert.NotNull(Object.FindObjectOfType<CSUpLoadingPanel>());
            EngineHost.RunSeconds(2.5f);
            CSPreviewPanel preview = Object.FindObjectOfType<CSPreviewPanel>();
            Assert.NotNull(preview);
            EngineHost.RunSeconds(2.5f);
            Assert.Equal("500", preview.transform.Find("Hearts").GetComponent<Text>().text);

            TestGame.Enter(TallenorSceneID.Map);
            Assert.Empty(data.PlayerPhotoDict);
            Assert.Empty(data.Stickers);
            Assert.All(shots, path => Assert.False(File.Exists(path)));
        }

        [Fact]
        public void CoverShoot_ABoysShootGoesBeforeTheJudgesWithTheCameraBehindThem()
        {
            Enter(7);
            Assert.Equal(CoverShootType.Boys, CocoRoot.GetInstance<GameGlobalData>().CurShootType);
            Assert.NotNull(Object.FindObjectOfType<CSJudgeControl>());
            Assert.Null(Object.FindObjectOfType<CSFansTypeControl>());
            Assert.Equal(GameObject.Find("JudgesPos").transform.position, CocoRoot.GetInstance<CocoRoleControl>().CurRole.transform.position);
            Assert.Equal(new Vector3(0, 0, 5.2f), GameObject.Find("CameraRig").transform.localPosition);
        }

        [Fact]
        public void CoverShoot_LockedFilterAndStickerAskForAVideoInsteadOfApplying()
        {
            Enter(4);
            TakeThreeShots();
            EngineHost.RunSeconds(2);
            Click("Photo1");
            Click("Ok");
            EngineHost.RunSeconds(3);

            Click("FilterItem_001");
            Assert.Equal(-1, CoverShootData.Instance.PlayerFilterType);
            Click("FilterNext");
            EngineHost.Step(2);
            Click("StickerItem_003");
            Assert.Empty(CoverShootData.Instance.Stickers);
            Assert.False(Object.FindObjectOfType<CoverShootSceneControl>().nextButton.activeSelf);
        }
    }
}
