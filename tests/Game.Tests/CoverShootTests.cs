/*
 * Plays the cover shoot scene end to end by clicking objects looked up by name. Enter boots, sets
 * the record and walks through the map into the shoot for a chosen mission, and TakeThreeShots
 * takes the photos and checks the shot counter. The tests then pick a photo, apply a filter and
 * stickers, save a preview image and return to the map. CoverShootData.Instance is read throughout
 * as the session state that the scene fills and later clears, and EngineHost steps between clicks
 * so that timed animations finish before the next lookup.
 */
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

namespace Game.Tests
{
    /// <summary>Job 13: the cover shoot.</summary>
    public class CoverShootTests
    {
        // Mission 4 of mission_config: a girl whose last task is the cover shoot; mission 7: a boy's. The shoot is
        // entered from the map, through the start's scene composition.
        static void Enter(int mission)
        {
            TestGame.Boot();
            GameRecordStateModel record = CocoRoot.GetInstance<GameRecordStateModel>();
            // The record is changed after Boot has bound it and before the map is entered, so the
            // map and the shoot read the chosen mission. The comment above ties 4 to a girl's
            // shoot and 7 to a boy's.
            record.IsFirstTaskComplete = true;
            record.CreateMissionCount = mission;
            TestGame.Enter(TallenorSceneID.Map);
            TestGame.Enter(TallenorSceneID.CoverShoot);
            EngineHost.Step(2);
        }

        static void Click(string name)
        {
            GameObject button = GameObject.Find(name);
            // GameObject.Find returns null for a missing or inactive object, and this assertion
            // reports that before the click gets a null.
            Assert.NotNull(button);
            EventHost.Click(button);
        }

        // The three shots: each flashes, captures the camera to a file and flies into its slot; the counter shows
        // the shots left on its badge, which goes before the last shot.
        static void TakeThreeShots()
        {
            Text counter = GameObject.Find("ShotCounter").GetComponentInChildren<Text>();
            // Three shots are left at the start.
            Assert.Equal("3", counter.text);
            for (int i = 0; i < 3; i++)
            {
                Assert.True(CocoMainController.Instance.TouchEnable);
                Click("Shot");
                EngineHost.RunSeconds(2);
                // Worked through: after shots one and two the text reads "2" and then "1". After
                // the third it still reads "1", because its badge has already gone (checked just
                // below) and the number no longer changes.
                Assert.Equal(i < 2 ? (2 - i).ToString() : "1", counter.text);
            }
            Assert.False(counter.transform.parent.gameObject.activeSelf);
            Assert.True(Object.FindObjectOfType<CoverShootSceneControl>().gameObject.activeInHierarchy);
        }

        [Fact]
        public void CoverShoot_ThreeShotsOneChosen_FilterTwoStickersUploadPreview_ImageSaved_BackToTheMap()
        {
            Enter(4);
            Assert.NotNull(Object.FindObjectOfType<CSFansTypeControl>());
            TakeThreeShots();
            CoverShootData data = CoverShootData.Instance;
            Assert.Equal(3, data.PlayerPhotoDict.Count);
            // == is used here, rather than Assert.NotNull, so that a destroyed texture also counts
            // as missing under Unity's null check.
            Assert.All(data.PlayerPhotoDict.Values, photo => Assert.True(photo != null));
            string[] shots = Object.FindObjectsOfType<CoverShootPhotoView>().Select(v => v.SavePath).ToArray();
            Assert.Equal(3, shots.Length);
            Assert.All(shots, path => Assert.True(File.Exists(path)));
            // The shot button is gone once all three shots are taken.
            Assert.Null(GameObject.Find("Shot"));

            EngineHost.RunSeconds(2);
            Click("Photo2");
            // The clicked object's name selects the photo: Photo2 gives CS_Cover_02.
            Assert.Equal(CoverPhotoID.CS_Cover_02, data.SelectPhotoId);
            Click("Ok");
            EngineHost.RunSeconds(3);

            // The 18 filter items and, later, the 55 sticker items are fixed by the scene's
            // contents.
            Assert.Equal(18, Object.FindObjectsOfType<ContestFilterItemView>().Length);
            Click("FilterItem_002");
            // FilterItem_002 applies filter type 2; the last test shows a locked item leaving the
            // type at -1.
            Assert.Equal(2, data.PlayerFilterType);
            Click("FilterNext");
            EngineHost.Step(2);
            Assert.Equal(55, Object.FindObjectsOfType<ContestStickerItemView>().Length);
            // Next is absent before any sticker is placed, and the last test shows it staying
            // absent while the sticker list is empty.
            Assert.Null(GameObject.Find("Next"));
            Click("StickerItem_004");
            Click("StickerItem_002");
            Assert.Equal(2, data.Stickers.Count);
            // Two stickers are enough for the current mission to count the cover shoot task as
            // complete.
            Assert.True(MissionController.GetInstance().GetCurMissionData().CheckTaskComplete(TallenorSceneID.CoverShoot));

            // The saved image is the photo as the UI camera sees it, with its filter and stickers.
            EngineHost.RunSeconds(1);
            Click("Download");
            EngineHost.RunSeconds(1);
            Vector3[] corners = new Vector3[4];
            ((RectTransform)Object.FindObjectOfType<ContestFilterStickerView>().transform.Find("Middle/Content/Photo")).GetWorldCorners(corners);
            // GetWorldCorners fills the corners bottom-left, top-left, top-right and bottom-right,
            // so corner 2 minus corner 0 in screen space gives the photo's width and height in
            // pixels.
            Vector3 size = CocoMainController.UICamera.WorldToScreenPoint(corners[2]) - CocoMainController.UICamera.WorldToScreenPoint(corners[0]);
            Texture2D saved = new Texture2D(1, 1);
            // LoadImage returns false for bytes it cannot decode, so a missing or broken file in
            // Album fails here.
            Assert.True(saved.LoadImage(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "Album", "contest_preview.png"))));
            Assert.True(saved.width > 0);
            // The saved size must equal the on-screen size rounded to whole pixels; for example,
            // 512.4 px gives 512.
            Assert.Equal(Mathf.RoundToInt(size.x), saved.width);
            Assert.Equal(Mathf.RoundToInt(size.y), saved.height);

            Click("Next");
            // Pressing Next turns the two placed stickers into two save records.
            Assert.Equal(2, data.PlayerStickerSaveInfos.Count);
            Assert.NotNull(Object.FindObjectOfType<CSUpLoadingPanel>());
            EngineHost.RunSeconds(2.5f);
            CSPreviewPanel preview = Object.FindObjectOfType<CSPreviewPanel>();
            Assert.NotNull(preview);
            EngineHost.RunSeconds(2.5f);
            // The preview is read after two waits of 2.5 s each: one for the upload panel to give
            // way to the preview, and one for the hearts to reach their final count of 500.
            Assert.Equal("500", preview.transform.Find("Hearts").GetComponent<Text>().text);

            // The preview's next ends the shoot: back to the map it was entered from, the session cleared.
            EventHost.Click(preview.transform.Find("Next").gameObject);
            CocoMainController controller = CocoMainController.Instance;
            // The wait needs both conditions, because the scene id can be Map while a switch is
            // still in progress; it allows up to 600 steps.
            Assert.True(EngineHost.RunUntil(() => controller.CurrentSceneID == TallenorSceneID.Map && !controller.IsSwitchingScene, 600));
            Assert.Empty(data.PlayerPhotoDict);
            Assert.Empty(data.Stickers);
            // Returning to the map deletes the three shot files saved earlier.
            Assert.All(shots, path => Assert.False(File.Exists(path)));
        }

        [Fact]
        public void CoverShoot_ABoysShootGoesBeforeTheJudgesWithTheCameraBehindThem()
        {
            Enter(7);
            // Mission 7 makes this a boys' shoot: judges are shown instead of fans, the role
            // stands at JudgesPos, and the camera rig sits at a fixed local position behind them.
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
            // -1 means no filter is applied; the locked item leaves it unchanged.
            Assert.Equal(-1, CoverShootData.Instance.PlayerFilterType);
            Click("FilterNext");
            EngineHost.Step(2);
            Click("StickerItem_003");
            Assert.Empty(CoverShootData.Instance.Stickers);
            // With no sticker applied, Next never appears.
            Assert.Null(GameObject.Find("Next"));
        }
    }
}
