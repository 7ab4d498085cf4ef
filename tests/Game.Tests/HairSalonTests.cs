using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using ZenmeNia;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    // Job 10: the hair salon (HairSalonSceneManager, HairSalonUIControl, HairSalonNewControl).
    public class HairSalonTests
    {
        static CocoRoleEntity Enter()
        {
            TestGame.Boot();
            TestGame.Buy(TallenorStoreID.HairSalon);
            TestGame.Enter(TallenorSceneID.Hair);
            EngineHost.RunSeconds(1);
            return CocoRoot.GetInstance<CocoRoleControl>().CurRole;
        }

        static MakeupItemButton Item(string id)
        {
            return Object.FindObjectsOfType<MakeupItemButton>().First(b => b.MakeupItemData.ID == id);
        }

        static void Click(string id)
        {
            EventHost.Click(Item(id).gameObject);
        }

        static void OpenTab(string name)
        {
            EventHost.Click(Object.FindObjectsOfType<MakeupCategoryButton>().First(b => b.name == name).gameObject);
            EngineHost.RunSeconds(1);
        }

        [Fact]
        public void HairColourAndAccessoryAreAppliedAndSaved()
        {
            CocoRoleEntity role = Enter();
            Assert.Equal(new[] { "Hair", "GirlHairColor", "Accessories" }, Object.FindObjectsOfType<MakeupCategoryButton>().Select(b => b.name));

            Click("girls_hairs_001");
            Click("color_002_girl");
            OpenTab("Accessories");
            Click("girl_glasses_002");

            Assert.Contains("girl_hair_001", role.Dress.GetAllDressIds());
            Assert.Equal("color_002", role.Dress.GetDressItem("girl_hair_001").ItemRenderers[0].material.name);
            Assert.True(role.Dress.ItemIsDressed("girl_glasses_002"));
            GameRoleDB saved = new GameRecordStateModel().MissionDatas.First(m => m != null).GetMainEntity();
            Assert.Contains("girl_hair_001", saved.dressupData);
            Assert.Contains("girl_glasses_002", saved.dressupData);
            Assert.Contains(saved.makeupData, d => d.m_CurMakeupCategory == TallenorMakeupCategory.GirlHairColor && d.m_Index == 2);
        }

        // A rebuilt accessory list marks each worn necklace and earring by its own category's worn item.
        [Fact]
        public void RebuiltListMarksWornNecklaceAndEarring()
        {
            Enter();
            OpenTab("Accessories");
            Click("girl_necklace_001");
            Click("girl_earring_002");
            OpenTab("Hair");
            OpenTab("Accessories");

            Assert.True(Item("girl_necklace_001").GetSelectState());
            Assert.True(Item("girl_earring_002").GetSelectState());
            Assert.False(Item("girl_earring_001").GetSelectState());
        }

        // Each scene's completion is counted under its own scene.
        [Fact]
        public void CompletionIsCountedUnderItsOwnScene()
        {
            Enter();
            CocoRoot.GetInstance<FinishedStarCompleteSignal>().Dispatch();
            TestGame.Enter(TallenorSceneID.Makeup);
            CocoRoot.GetInstance<FinishedStarCompleteSignal>().Dispatch();
            CocoRoot.GetInstance<FinishedStarCompleteSignal>().Dispatch();

            GameRecordStateModel record = new GameRecordStateModel();
            Assert.Equal(1, record.GetInt(TallenorSceneID.Hair.ToString()));
            Assert.Equal(2, record.GetInt(TallenorSceneID.Makeup.ToString()));
        }
    }
}
