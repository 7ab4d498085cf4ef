/*
 * A scene module that registers the four cover-shoot signals and the shared CoverShootData
 * instance when the scene initializes, and unbinds the same set in the matching Clean methods.
 * Each override calls its base first.
 */
using UnityEngine;
using ZenmeNia;
using strange.extensions.injector.api;
public class TallenorCoverShootModule : CocoSceneModuleBase
{
    #region Public Methods

    #endregion

    #region Protected Methods

    protected override void InitSignals ()
    {
        base.InitSignals ();
        Bind <CSCoverShowSingal>();
        Bind <CSStartSelectedSingal>(); 
        Bind <CSRetrySingal>();
        Bind <CSCreateStarSignal>();
    }

    protected override void CleanSignals ()
    {
        base.CleanSignals();
        Unbind <CSCoverShowSingal>();
        Unbind <CSStartSelectedSingal>(); 
        Unbind <CSRetrySingal>();
        Unbind <CSCreateStarSignal>();
    }

    protected override void InitDatas ()
    {
        base.InitDatas ();
        // Binding the singleton instance means every [Inject] CoverShootData in this scene, such
        // as the filter item views, receives the same object and shares its signals.
        BindValue<Game.CoverShootData> (Game.CoverShootData.Instance);
    }

    protected override void CleanDatas ()
    {
        base.CleanDatas();	
        Unbind<Game.CoverShootData>();
    }

    protected override void InitSubModules ()
    {
        base.InitSubModules ();
    }

    protected override void CleanSubModules ()
    {
        base.CleanSubModules ();
    }
       
    #endregion
}
