/*
 * Registers the map scene's seven signal types on top of the base module's own bindings, and
 * unbinds the same seven on cleanup. Data setup and teardown only defer to the base class.
 */
using UnityEngine;
using strange.extensions.context.impl;
using ZenmeNia;
using Game;


public class GameMapSceneModule : CocoSceneModuleBase
{
    protected override void InitSignals()
    {
        base.InitSignals();
        Bind<GameCupidDuDressSignal>();
        Bind<MissionBalloonClickSignal>();
        Bind<CupidLevelUpAnimEndSignal>();
        Bind<CupidDuItemClickSignal>();
        Bind<CupidMapDuTweenEnd>();
        Bind<MissionPopupOpenWithSubTask>();
        Bind<OnRvReleasedSignal>();
    }
    
    protected override void CleanSignals()
    {
        Unbind<GameCupidDuDressSignal>();
        Unbind<MissionBalloonClickSignal>();
        Unbind<CupidLevelUpAnimEndSignal>();
        Unbind<CupidDuItemClickSignal>();
        Unbind<CupidMapDuTweenEnd>();
        Unbind<MissionPopupOpenWithSubTask>();
        Unbind<OnRvReleasedSignal>();
        // Base cleanup runs after the local unbinds, the reverse of InitSignals, where the base
        // binds first.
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
