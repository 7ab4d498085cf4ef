using ZenmeNia;

namespace Game
{
    /// <summary>The spa scene's module: the step signals of its views.</summary>
    public class SpaSceneModule : CocoSceneModuleBase
    {
        protected override void InitSignals()
        {
            base.InitSignals();
            Bind<SpaNextSignal>();
            Bind<SpaCategorySignal>();
        }

        protected override void CleanSignals()
        {
            Unbind<SpaNextSignal>();
            Unbind<SpaCategorySignal>();
            base.CleanSignals();
        }
    }
}
