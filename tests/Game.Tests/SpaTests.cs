using System.IO;
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using ZenmeNia;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    // Job 12: the spa (SpaSceneManager, SpaCharacterControl, SpaCategoryControl, the spa tools, SpaData).
    public class SpaTests
    {
        const string Spa = "Role/girl_spa/common/textures/";

        /// <summary>
        /// Enters the spa with art for the cleanser (green) and mask (half-clear blue) layers (the pimple brush
        /// white, so the layers are filled), and the head model's mesh: a quad facing the camera, uv 0..1.
        /// </summary>
        static TestArt Enter()
        {
            TestGame.Boot(TestArt.LoadScene);
            TestArt art = new TestArt(Path.Combine(Application.persistentDataPath, ".."), (Spa + "girl_spa_cleanser", Color.green),
                (Spa + "girl_spa_mask", new Color(0f, 0f, 1f, 0.5f)), (Spa + "girl_pimple_002", Color.white));
            TestGame.Buy(TallenorStoreID.Spa);
            TestGame.Enter(TallenorSceneID.Spa);
            EngineHost.RunSeconds(1);
            SpaData.CharacterControl.HeadCollider.sharedMesh = new Mesh
            {
                vertices = new[] { new Vector3(-1, -1, 2), new Vector3(1, -1, 2), new Vector3(1, 1, 2), new Vector3(-1, 1, 2) },
                uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) },
                triangles = new[] { 0, 1, 2, 0, 2, 3 },
            };
            return art;
        }

        /// <summary>Where a point of the head's texture is on the screen.</summary>
        static Vector3 OnScreen(Vector2 uv)
        {
            Transform head = SpaData.CharacterControl.HeadCollider.transform;
            return Camera.main.WorldToScreenPoint(head.TransformPoint(new Vector3(uv.x * 2 - 1, uv.y * 2 - 1, 2)));
        }

        /// <summary>The finger takes the nozzle and moves it over each spot the step still asks for, then lets go.</summary>
        static void UseNozzle()
        {
            Vector3 nozzle = CCTool.GetUIToScreenPos(Object.FindObjectOfType<GameSpaNozzleItemView>().transform.position);
            EngineHost.SetMousePosition(nozzle);
            EngineHost.SetMouseButton(0, true);
            EngineHost.Step();
            EngineHost.SetMousePosition(nozzle + new Vector3(10f, 0f, 0f));
            EngineHost.Step();
            foreach (Vector2 spot in SpaData.Instance.m_PaintPosList.ToArray())
            {
                EngineHost.SetMousePosition(OnScreen(spot));
                EngineHost.Step();
            }
            EngineHost.SetMouseButton(0, false);
            EngineHost.RunSeconds(1);
        }

        static SpaCategory Step()
        {
            return Object.FindObjectOfType<SpaCategoryControl>().m_SelectedButton.Category;
        }

        [Fact]
        public void StepsFollowInOrderEachErasingItsLayerAndGivingStars()
        {
            using (Enter())
            {
                Assert.Equal(SpaData.GetCategory().Select(c => c.ToString()), Object.FindObjectsOfType<SpaCategoryButton>().Select(b => b.name));
                int stars = 0;
                CocoRoot.GetInstance<GenerateStarSingal>().AddListener((count, rate, pos) => stars += count);
                Texture2D face = SpaData.CharacterControl.MainPaintKit.Texture;
                Assert.Equal(SpaCategory.Cleanser, Step());
                Assert.Equal(new Color(0f, 0.5f, 0.5f, 1f), face.GetPixel(256, 256), new ColorNear());

                UseNozzle();
                Assert.Equal(SpaCategory.Mask, Step());
                Assert.Equal(new Color(0f, 0f, 1f, 0.5f), face.GetPixel(256, 256), new ColorNear());
                Assert.Equal(5, stars);

                UseNozzle();
                Assert.Equal(SpaCategory.Pimple, Step());
                Assert.Equal(0f, face.GetPixel(256, 256).a);
                Assert.Equal(10, stars);
            }
        }

        /// <summary>The finger takes the step's tool and rubs it over the given points of the face, then lets go.</summary>
        static void Rub(SpaCategory step, params Vector2[] spots)
        {
            EventHost.Click(Object.FindObjectsOfType<SpaCategoryButton>().First(b => b.Category == step).gameObject);
            EngineHost.RunSeconds(1);
            SpaDragButton tool = Object.FindObjectsOfType<SpaDragButton>().First(b => b.name == step.ToString());
            EventHost.PointerDown(tool.gameObject, Vector2.zero);
            foreach (Vector2 spot in spots)
                EventHost.Move(OnScreen(spot));
            EventHost.PointerUp(null, OnScreen(spots[spots.Length - 1]));
            EngineHost.RunSeconds(1);
        }

        // The concealer's step ends once its last spot is rubbed, not before; the perfume, the last step, ends on
        // its first touch of the face.
        [Fact]
        public void ToolStepsEndWhenTheirSpotsAreDoneAndPerfumeEndsTheSpa()
        {
            using (Enter())
            {
                int stars = 0;
                CocoRoot.GetInstance<GenerateStarSingal>().AddListener((count, rate, pos) => stars += count);
                Vector2[] spots = SpaData.Instance.m_ConcealerData.m_Positions;

                Rub(SpaCategory.Concealer, spots.Take(3).ToArray());
                Assert.Equal(SpaCategory.Concealer, Step());
                Rub(SpaCategory.Concealer, spots.Skip(3).ToArray());
                Assert.Equal(SpaCategory.Perfume, Step());
                Assert.Equal(5, stars);

                Rub(SpaCategory.Perfume, new Vector2(0.5f, 0.5f));
                Assert.Equal(SpaCategory.Perfume, Step());
                Assert.Equal(10, stars);
                Assert.Equal(new[] { SpaCategory.Concealer, SpaCategory.Perfume }, SpaData.CharacterControl.finishList);
            }
        }
    }

    /// <summary>Colours equal to within a PNG's 8-bit precision.</summary>
    public class ColorNear : System.Collections.Generic.IEqualityComparer<Color>
    {
        public bool Equals(Color a, Color b)
        {
            return Mathf.Abs(a.r - b.r) < 0.01f && Mathf.Abs(a.g - b.g) < 0.01f && Mathf.Abs(a.b - b.b) < 0.01f && Mathf.Abs(a.a - b.a) < 0.01f;
        }

        public int GetHashCode(Color c)
        {
            return 0;
        }
    }
}
