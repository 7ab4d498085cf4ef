/*
 * Tests scene switching by booting the game, entering scenes through TestGame, and then checking
 * the active Unity scene name, the controller's current scene and module, and the injection
 * binder's bindings. A signal stays bound only while the module that binds it is the current one.
 */
using Game;
using UnityEngine;
using UnityEngine.SceneManagement;
using ZenmeNia;
using Xunit;

namespace Game.Tests
{
    // Job 2: CocoMainController.EnterScene loads the scene by its name from the table, ends the old scene, takes
    // the old scene module's bindings out and puts the new one's in.
    public class SceneSwitchingTests
    {
        /// <summary>
        /// Asks the injection binder only whether a binding exists, without resolving an instance.
        /// This lets a test show that a module's signals were taken out.
        /// </summary>
        static bool Bound<T>()
        {
            return CocoRoot.injectionBinder.GetBinding<T>() != null;
        }

        [Fact]
        public void EnteringASceneEndsTheOldOneAndSwapsTheModules()
        {
            CocoMainController controller = TestGame.Boot();
            MonoBehaviour cover = controller.CurrentScene;
            Assert.IsType<GameCoverSceneManage>(cover);

            TestGame.Enter(TallenorSceneID.Map);
            Assert.Equal("Map", SceneManager.GetActiveScene().name);
            // Unity's overloaded equality makes a destroyed MonoBehaviour compare equal to null,
            // so this checks that the cover scene's object was destroyed.
            Assert.True(cover == null);
            Assert.IsType<GameMapSceneModule>(controller.CurrentSceneModule);
            Assert.True(Bound<MissionBalloonClickSignal>());

            TestGame.Buy(TallenorStoreID.HairSalon);

            TestGame.Enter(TallenorSceneID.Hair);
            Assert.Equal("HairSalon", SceneManager.GetActiveScene().name);
            Assert.False(Bound<MissionBalloonClickSignal>());
            Assert.True(Bound<MakeupCategoryClickSignal>());
            Assert.Equal(TallenorSceneID.Hair, CocoRoot.GetInstance<GameGlobalData>().CurSceneID);
            // BackToSceneID holds the scene that was left, here the map.
            Assert.Equal(TallenorSceneID.Map, CocoRoot.GetInstance<GameGlobalData>().BackToSceneID);
            // Signals the start module and the sub-modules bound stay through every switch.
            Assert.True(Bound<GenerateStarSingal>() && Bound<CocoUIButtonClickSignal>());
            // Checked last so that an exception thrown during any of the switches fails the test.
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void ADateSceneBindsTheDateModulesSignalsWhileItIsOn()
        {
            CocoMainController controller = TestGame.Boot();

            TestGame.Enter(TallenorSceneID.DateGame_Park);
            Assert.Equal("DateGame_Park", SceneManager.GetActiveScene().name);
            Assert.IsType<DateGameGameModule>(controller.CurrentSceneModule);
            WarningSingle warning = CocoRoot.GetInstance<WarningSingle>();
            Assert.NotNull(warning);
            // Two lookups in one date scene give the same object, so the signal is bound as one
            // instance while the module is on.
            Assert.Same(warning, CocoRoot.GetInstance<WarningSingle>());
            Assert.True(Bound<WarningLeftSingle>() && Bound<ObserberWatchBeamSingle>() && Bound<RunObserberWatchBeamSingle>());

            // Another date scene: the same module type, bound again with new signals.
            TestGame.Enter(TallenorSceneID.DateGame_Home);
            // Re-entering a date scene rebinds its signals, so the earlier instance is no longer
            // returned.
            Assert.NotSame(warning, CocoRoot.GetInstance<WarningSingle>());

            TestGame.Enter(TallenorSceneID.Map);
            Assert.False(Bound<WarningSingle>() || Bound<WarningLeftSingle>() || Bound<ObserberWatchBeamSingle>() || Bound<RunObserberWatchBeamSingle>());
            Assert.Empty(EngineHost.Exceptions);
        }
    }
}
