/*
 * Registers the five makeup signals when the scene module sets up its signals and removes the same
 * five when it cleans up, so the views of the makeup and hair-salon scenes can only raise and hear
 * them while the module is alive.
 */
using ZenmeNia;

namespace Game
{
    /// <summary>The makeup and hair-salon scenes' module: the category, item and clearing signals of their views.</summary>
    public class GameMakeupSceneModule : CocoSceneModuleBase
    {
        protected override void InitSignals()
        {
            base.InitSignals();
            Bind<MakeupCategoryClickSignal>();
            Bind<MakeupItemClickSignal>();
            Bind<MakeupCleanItemSignal>();
            Bind<MakeupCleanDressItemSignal>();
            Bind<MakeupClearSignal>();
        }

        protected override void CleanSignals()
        {
            // Own signals are unbound before the base cleans up, which mirrors InitSignals, where
            // the base binds first.
            Unbind<MakeupCategoryClickSignal>();
            Unbind<MakeupItemClickSignal>();
            Unbind<MakeupCleanItemSignal>();
            Unbind<MakeupCleanDressItemSignal>();
            Unbind<MakeupClearSignal>();
            base.CleanSignals();
        }
    }
}
