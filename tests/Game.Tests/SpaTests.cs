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
        /// white, so the layers are filled).
        /// </summary>
        static TestArt Enter()
        {
            TestGame.Boot();
            TestArt art = new TestArt(Path.Combine(Application.persistentDataPath, ".."), (Spa + "girl_spa_cleanser", Color.green),
                (Spa + "girl_spa_mask", new Color(0f, 0f, 1f, 0.5f)), (Spa + "girl_pimple_002", Color.white));
            TestGame.Buy(TallenorStoreID.Spa);
            TestGame.Enter(TallenorSceneID.Spa);
            EngineHost.RunSeconds(1);
            return art;
        }

        /// <summary>Where a point of the head's texture is on the screen (the head's placeholder: a quad, uv 0..1 from its first corner).</summary>
        static Vector3 OnScreen(Vector2 uv)
        {
            MeshCollider head = SpaData.CharacterControl.HeadCollider;
            Vector3[] corners = head.sharedMesh.vertices;
            Vector3 point = Vector3.Lerp(Vector3.Lerp(corners[0], corners[1], uv.x), Vector3.Lerp(corners[3], corners[2], uv.x), uv.y);
            return Camera.main.WorldToScreenPoint(head.transform.TransformPoint(point));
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

        /// <summary>The finger takes the tool of this name and drags it over the given points of the face (holding it on the last for the given seconds), then lets go.</summary>
        static void Drag(string tool, Vector2[] spots, float hold = 0f)
        {
            EventHost.PointerDown(Object.FindObjectsOfType<SpaDragButton>().First(b => b.name == tool).gameObject, Vector2.zero);
            foreach (Vector2 spot in spots)
                EventHost.Move(OnScreen(spot));
            EngineHost.RunSeconds(hold);
            EventHost.PointerUp(null, OnScreen(spots[spots.Length - 1]));
            EngineHost.RunSeconds(1);
        }

        // From the start each step's tool, used on the face, erases its layer and brings the next step, in turn to
        // the perfume, which ends the spa.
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

                Drag("Pimple", SpaData.Instance.m_PimplePos);
                Drag("PimpleSwab", SpaData.Instance.m_PimplePos);
                Assert.Equal(SpaCategory.Nosestrip, Step());
                Vector2[] nose = { new Vector2(0.5f, 0.5f) };
                SpaDragButton strip = Object.FindObjectsOfType<SpaDragButton>().Single(b => b.name == "Strip");
                EventHost.PointerDown(strip.gameObject, Vector2.zero); // dropped in a corner, beside the face: back to its stand
                EventHost.Move(new Vector3(40f, 40f, 0f));
                EventHost.PointerUp(null, new Vector3(40f, 40f, 0f));
                EngineHost.RunSeconds(1);
                Assert.True(strip.gameObject.activeInHierarchy);
                Assert.Equal(SpaCategory.Nosestrip, Step());
                Drag("Strip", nose);
                Drag("Strip", nose);
                Assert.Equal(SpaCategory.Steam, Step());
                Drag("Steamer", nose, 3f);
                Assert.Equal(SpaCategory.Pouch, Step());
                Drag("Pouch", SpaData.Instance.m_PouchData.m_Positions);
                Assert.Equal(SpaCategory.Concealer, Step());
                Drag("Concealer", SpaData.Instance.m_ConcealerData.m_Positions);
                Assert.Equal(SpaCategory.Perfume, Step());
                Drag("Perfume", nose);
                Assert.Equal(SpaData.GetCategory(), SpaData.CharacterControl.finishList);
                Assert.Equal(40, stars);
            }
        }

        // The concealer's step ends once its last spot is rubbed, not before.
        [Fact]
        public void ConcealerStepEndsWhenItsLastSpotIsDone()
        {
            using (Enter())
            {
                EventHost.Click(Object.FindObjectsOfType<SpaCategoryButton>().First(b => b.Category == SpaCategory.Concealer).gameObject);
                EngineHost.RunSeconds(1);
                Vector2[] spots = SpaData.Instance.m_ConcealerData.m_Positions;
                Drag("Concealer", spots.Take(3).ToArray());
                Assert.Equal(SpaCategory.Concealer, Step());
                Drag("Concealer", spots.Skip(3).ToArray());
                Assert.Equal(SpaCategory.Perfume, Step());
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
