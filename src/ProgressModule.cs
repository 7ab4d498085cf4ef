/// <summary>
/// Binds seven signal types and ProgressData when the module sets up, and unbinds the same set when
/// it cleans up, each step after calling the base version. The bind and unbind lists must match so
/// that no binding outlives the module.
/// </summary>
public class ProgressModule : ZenmeNia.TallenorModuleBase
{
    /// <summary>
    /// 配置信号
    /// </summary>
    protected override void InitSignals()
    {
       base.InitSignals();
       Bind<GoldScoreBarResetSignal>();
       Bind<GenerateStarSingal>();
       Bind<GoldFlyToScoreBarFinishSignal>();
       Bind<EndSceneSignal>();
       Bind<FinishedStarCompleteSignal>();
       Bind<ProgressBarSignal>();
       Bind<GoldSocreBarCompleteSignal>();
    }

    /// <summary>
    /// 取消配置信号
    /// </summary>
    protected override void CleanSignals()
    {
       base.CleanSignals();
       // This list mirrors InitSignals one for one, so add or remove a signal in both places.
       Unbind<GoldScoreBarResetSignal>();
       Unbind<GenerateStarSingal>();
       Unbind<GoldFlyToScoreBarFinishSignal>();
       Unbind<EndSceneSignal>();
       Unbind <FinishedStarCompleteSignal>();
       Unbind<ProgressBarSignal>();
       Unbind<GoldSocreBarCompleteSignal>();
    }

    protected override void InitDatas()
    {
        base.InitDatas();
        Bind<ProgressData>();
    }

    protected override void CleanDatas()
    {
        base.CleanDatas();
        // Matches the single Bind in InitDatas.
        Unbind<ProgressData>();
    }
}
