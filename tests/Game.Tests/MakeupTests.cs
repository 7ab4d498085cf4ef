using System;
using System.IO;
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Object = UnityEngine.Object;
using ZenmeNia;

namespace Game.Tests
{
    /// <summary>
    /// Art for a test: the shipped Resources copied to the test's folder with a few textures added (plain
    /// colours), so paint shows. Dispose puts the shipped Resources back.
    /// </summary>
    public class TestArt : IDisposable
    {
        public TestArt(string dataDir, params (string path, Color color)[] textures)
        {
            string shipped = Path.Combine(AppContext.BaseDirectory, "Resources");
            string dir = Path.Combine(dataDir, "Resources");
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(dir, Path.GetRelativePath(shipped, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            foreach (var (path, color) in textures)
            {
                Texture2D texture = new Texture2D(4, 4);
                texture.SetPixels(Enumerable.Repeat(color, 16).ToArray());
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, path)));
                File.WriteAllBytes(Path.Combine(dir, path + ".png"), texture.EncodeToPNG());
            }
            EngineHost.SetResourcesPath(dir);
        }

        public void Dispose()
        {
            EngineHost.SetResourcesPath(null);
        }
    }

    // Job 9: the makeup scene (GameMakeupSceneManage, GameMakeupUIControl, MakeupCategoryButton, MakeupItemButton,
    // MakeupNewControl, MakeupRoleData, GameMakeupData).
    public class MakeupTests
    {
        const string EyeshadowTexture = "Role/girl_eyeshadow/common/textures/girl_eyeshadow_001";
        const string EyeshadowMask = "Role/girl_basic/common/textures/Eyeshadow_mask";

        static TestArt EnterWithArt()
        {
            TestGame.Boot();
            string dir = Path.Combine(Application.persistentDataPath, "..");
            TestArt art = new TestArt(dir, (EyeshadowTexture, Color.red), (EyeshadowMask, Color.white));
            TestGame.Enter(TallenorSceneID.Makeup);
            EngineHost.RunSeconds(1);
            return art;
        }

        static Color EyeshadowLayer()
        {
            Material head = CocoRoot.GetInstance<CocoRoleControl>().CurRole.Body.GetRenderer(CocoRoleRendererID.Head).material;
            return ((Texture2D)head.GetTexture("_LayerTex2")).GetPixel(0, 0);
        }

        static MakeupItemButton Item(string id)
        {
            return Object.FindObjectsOfType<MakeupItemButton>().First(b => b.MakeupItemData.ID == id);
        }

        static GameCharacterMakeupData SavedEyeshadow()
        {
            GameRoleDB saved = new GameRecordStateModel().MissionDatas.First(m => m != null).GetMainEntity();
            return saved.makeupData.Find(d => d.m_CurMakeupCategory == TallenorMakeupCategory.Eyeshadow);
        }

        [Fact]
        public void ItemPaintsItsLayerClearsAndIsRepaintedOnReturn()
        {
            using (EnterWithArt())
            {
                string[] tabs = Object.FindObjectsOfType<MakeupCategoryButton>().Select(b => b.name).ToArray();
                Assert.Equal(new[] { "Eyeshadow", "Eyeline", "Lipstick", "Cheek", "Painting" }, tabs);

                EventHost.Click(Item("girl_eyeshadow_001").gameObject);
                Assert.Equal(Color.red, EyeshadowLayer());
                Assert.Equal(0, SavedEyeshadow().m_Index);

                EventHost.Click(Item("girl_eyeshadow_001").gameObject);
                Assert.Equal(0f, EyeshadowLayer().a);
                Assert.Null(SavedEyeshadow());

                EventHost.Click(Item("girl_eyeshadow_001").gameObject);
                TestGame.Buy(TallenorStoreID.HairSalon);
                TestGame.Enter(TallenorSceneID.Hair);
                TestGame.Enter(TallenorSceneID.Makeup);
                Assert.Equal(Color.red, EyeshadowLayer());

                // The list's clear button takes the shown category's paint off.
                EngineHost.RunSeconds(1);
                EventHost.Click(Object.FindObjectOfType<MakeupClearButton>().gameObject);
                Assert.Equal(0f, EyeshadowLayer().a);
            }
        }

        static void OpenTab(string name)
        {
            EventHost.Click(Object.FindObjectsOfType<MakeupCategoryButton>().First(b => b.name == name).gameObject);
            EngineHost.RunSeconds(1);
        }

        // A colour locked behind a video, unlocked once the palette was rebuilt for a second list, is put on and
        // kept once.
        [Fact]
        public void BeardColourUnlockedByVideoIsKept()
        {
            TestGame.Boot();
            GameRecordStateModel record = CocoRoot.GetInstance<GameRecordStateModel>();
            record.IsFirstTaskComplete = true;
            record.CreateMissionCount = 2; // the second configured mission has a boy for its main role
            MissionController.GetInstance().HandleCreateMission();
            TestGame.Enter(TallenorSceneID.Makeup);
            EngineHost.RunSeconds(1);

            TabTale.Plugins.Ads.RewardedAds.SetReadyForTest(true);
            OpenTab("Beards");
            EventHost.Click(Item("beards_001").gameObject);
            TabTale.Plugins.Ads.RewardedAds.SetReadyForTest(true);
            EventHost.Click(Object.FindObjectsOfType<MakeupItemButton>()
                .First(b => b.MakeupItemData.Category == TallenorMakeupCategory.BoyBeardColor && b.MakeupItemData.m_Index == 6).gameObject);

            GameRoleDB saved = new GameRecordStateModel().MissionDatas.First(m => m != null).GetMainEntity();
            Assert.Contains(saved.makeupData, d => d.m_CurMakeupCategory == TallenorMakeupCategory.BoyBeardColor && d.m_Index == 6);
        }

        // Glasses worn without a hat are hidden while the face is made up and shown again when the scene is left.
        [Fact]
        public void GlassesHiddenForTheMakeupComeBackWithoutAHat()
        {
            TestGame.Boot();
            MissionController.GetInstance().GetCurMissionDataWithoutNull().GetMainEntity().dressupData.Add("girl_glasses_001");
            TestGame.Enter(TallenorSceneID.Makeup);
            CocoDressItemModelSet glasses = CocoRoot.GetInstance<CocoRoleControl>().CurRole.Dress.GetDressItem("girl_glasses_001");
            Assert.False(glasses.IsActive);

            TestGame.Enter(TallenorSceneID.Map);
            Assert.True(glasses.IsActive);
        }

        // A role made from the saved makeup (the spa's patient) shows it as the makeup scene painted it.
        [Fact]
        public void RoleMadeFromSavedMakeupShowsItsPaint()
        {
            TestGame.Boot();
            using (new TestArt(Path.Combine(Application.persistentDataPath, ".."), (EyeshadowTexture, new Color(1f, 0f, 0f, 0.5f)),
                (EyeshadowMask, Color.white), ("brush/brush", Color.white)))
            {
                TestGame.Enter(TallenorSceneID.Makeup);
                EngineHost.RunSeconds(1);
                EventHost.Click(Item("girl_eyeshadow_001").gameObject);
                Assert.Equal(0.5f, EyeshadowLayer().a, 2);

                TestGame.Buy(TallenorStoreID.Spa);

                TestGame.Enter(TallenorSceneID.Spa);
                Material patient = SpaData.CharacterControl.Character.Body.GetRenderer(CocoRoleRendererID.Head).material;
                Assert.Equal(new Color(1f, 0f, 0f, 0.5f), ((Texture2D)patient.GetTexture("_LayerTex2")).GetPixel(256, 256), new ColorNear());
            }
        }
    }
}
