/*
 * Module for the kiss scene. Its four hooks only call their base versions, so signal and data
 * setup come wholly from CocoSceneModuleBase.
 */
using UnityEngine;
using Game;
using ZenmeNia;
using strange.extensions.command.impl;
using strange.extensions.command.api;

public class KissSceneModule : CocoSceneModuleBase
{
    protected override void InitSignals()
    {
        base.InitSignals();
    }

    protected override void CleanSignals()
    {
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
