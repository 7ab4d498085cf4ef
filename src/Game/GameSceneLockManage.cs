using ZenmeNia;

namespace Game
{
    /// <summary>
    /// The scene-lock popup (CocoMainController.ShowSceneLockPopup), opened when a scene locked behind its purchase
    /// loads (GameGenericSceneBase.AddSceneLock, which sets OpenMiniStoreID to the scene's product). Its "Buy" button
    /// opens the mini store on that product; closed while the scene is still locked, it leaves the scene for the Map.
    /// </summary>
    public class GameSceneLockManage : CocoGenericPopupBase
    {
        public static TallenorStoreID OpenMiniStoreID = TallenorStoreID.None;

        protected override void OnButtonClickWithButtonName(string buttonName)
        {
            if (buttonName == "Buy")
                CocoMainController.Instance.ShowMiniStorePopup(OpenMiniStoreID, CocoMiniStoreOpenType.ItemClickMiniStore);
        }

        protected override void ClosePopup()
        {
            base.ClosePopup();
            GameGlobalData globalData = CocoRoot.GetInstance<GameGlobalData>();
            if (globalData.IsSceneLock(globalData.CurSceneID))
                CocoMainController.EnterScene(TallenorSceneID.Map);
        }
    }
}
