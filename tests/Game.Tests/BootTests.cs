using Game;
using TabTale;
using UnityEngine;
using UnityEngine.SceneManagement;
using ZenmeNia;
using Xunit;

namespace Game.Tests
{
    // Job 1: the start creates GameStartModule's object; the game binds its context, models and scene table, adds
    // its sub-modules, makes the dialog manager, starts and enters CoverPage.
    public class BootTests
    {
        [Fact]
        public void BootBindsTheGameAndEntersCoverPage()
        {
            CocoMainController controller = TestGame.Boot();

            Assert.Equal("CoverPage", SceneManager.GetActiveScene().name);
            Assert.Equal(TallenorSceneID.CoverPage, CocoRoot.GetInstance<GameGlobalData>().CurSceneID);
            // One global data under both keys; models are singletons; interfaces bound to the game's own data.
            Assert.Same(CocoRoot.GetInstance<GameGlobalData>(), CocoRoot.GetInstance<CocoGlobalData>());
            Assert.Same(CocoRoot.GetInstance<GameRecordStateModel>(), CocoRoot.GetInstance<GameRecordStateModel>());
            Assert.IsType<GameAudioData>(CocoRoot.GetInstance<ITallenorAudioData>());
            Assert.IsType<GameMakeupData>(CocoRoot.GetInstance<ITallenorMakeupData>());
            Assert.NotNull(CocoRoot.GetInstance<SaveImageSignal>());
            Assert.Same(controller, CocoRoot.GetInstance<CocoMainController>());
            // The sub-modules' bindings: assets and roles, the store, the star bar's signals.
            Assert.NotNull(CocoRoot.GetInstance<CocoRoleControl>());
            Assert.NotNull(CocoRoot.GetInstance<InventoryStateModel>());
            Assert.NotNull(CocoRoot.GetInstance<GenerateStarSingal>());
            // The dialog manager, kept under the start object and bound; the image graber kept across scenes.
            Assert.Same(CocoStoryDialogManager.Instance, CocoRoot.GetInstance<CocoStoryDialogManager>());
            Assert.Equal("GameStartModule", CocoStoryDialogManager.Instance.transform.parent.name);
            Assert.Equal("DontDestroyOnLoad", ChallengCharacterImageGraber.Instance.gameObject.scene.name);
            // The date level table read from StreamingAssets.
            Assert.Equal(45f, DateGameGLDSynchronize.Instance.GetDateGameSceneLevelByDifficult(0).sceneTime);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void SceneTableMapsIdsToSceneNamesAndModules()
        {
            CocoMainController controller = TestGame.Boot();

            Assert.Equal(TallenorSceneID.CoverPage, controller.FirstSceneData.SceneID);
            Assert.Null(controller.GetSceneModuleData(TallenorSceneID.CoverPage).ModuleType);
            TallenorSceneModuleData hair = controller.GetSceneModuleData(TallenorSceneID.Hair);
            Assert.Equal(("HairSalon", typeof(GameMakeupSceneModule)), (hair.SceneName, hair.ModuleType));
            TallenorSceneModuleData school = controller.GetSceneModuleData(TallenorSceneID.DateGame_School);
            Assert.Equal(("DateGame_Story", typeof(DateGameGameModule)), (school.SceneName, school.ModuleType));
        }

        [Fact]
        public void ARestartCountsASessionAndBindsAFreshContext()
        {
            TestGame.Boot();
            GameRecordStateModel before = CocoRoot.GetInstance<GameRecordStateModel>();
            Assert.Equal(1, CocoRoot.GetInstance<CocoGlobalRecordModel>().SessionNumber);

            TestGame.Restart();

            Assert.Equal(2, CocoRoot.GetInstance<CocoGlobalRecordModel>().SessionNumber);
            Assert.NotSame(before, CocoRoot.GetInstance<GameRecordStateModel>());
            Assert.Empty(EngineHost.Exceptions);
        }
    }
}
