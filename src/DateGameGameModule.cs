/*
 * Registers four signal types with the scene module when signals are set up and removes them on
 * cleanup, while data setup and cleanup only defer to the base class.
 */
using TabTale;
using ZenmeNia;

public class DateGameGameModule : CocoSceneModuleBase
{
    protected override void InitSignals()
    {
        base.InitSignals();
        Bind<WarningSingle>();
        Bind<WarningLeftSingle>();
        Bind<ObserberWatchBeamSingle>();
        Bind<RunObserberWatchBeamSingle>();
    }

    protected override void CleanSignals()
    {
        Unbind<WarningSingle>();
        Unbind<WarningLeftSingle>();
        Unbind<ObserberWatchBeamSingle>();
        Unbind<RunObserberWatchBeamSingle>();
        // Unbinding runs before the base cleanup, in the reverse order of InitSignals, where the
        // base binds first.
        base.CleanSignals();
    }

    protected override void InitDatas()
    {
        base.InitDatas();       
    }

    protected override void CleanDatas()
    {
        base.CleanDatas();
    }
}
