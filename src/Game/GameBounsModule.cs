using ZenmeNia;

namespace Game
{
    /// <summary>
    /// The bonus items' sub-module: bonus items count for one session, so the count and the list of
    /// bonus items used are cleared when the game starts.
    /// </summary>
    public class GameBounsModule : TallenorModuleBase
    {
        protected override void InitDatas()
        {
            base.InitDatas();
            GameGlobalData globalData = CocoRoot.GetInstance<GameGlobalData>();
            if (globalData != null)
            {
                globalData.ResetBounsData();
            }
        }
    }
}
