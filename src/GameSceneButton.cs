using UnityEngine;
using ZenmeNia;
using Game;

public class GameSceneButton : CocoUINormalButton {

    protected override void OnClick()
    {
        // Enum.Parse throws on a key that names no CocoSceneID. The catch below logs it instead of
        // letting the click handler fail.
        try
        {
            CocoSceneID sceneID = CocoSceneID.None;
            if (UseButtonID)
            {
                sceneID = (CocoSceneID)ButtonID;
            }else
            {
                if (string.IsNullOrEmpty(ButtonKey))
                    return;
                sceneID = (CocoSceneID)System.Enum.Parse(typeof(CocoSceneID), ButtonKey);
            }

            if(sceneID != CocoSceneID.None)
            {
                // The base click runs only once a real scene is resolved.
                base.OnClick();

                bool lockedScene = MissionFactory.CheckIsLockedScene(sceneID);
                if (lockedScene)
                {
                    // A locked Spa offers the full-version store. Every other locked scene opens
                    // the mini store mapped to that scene.
                    if(sceneID == CocoSceneID.Spa)
                    {
                        CocoMainController.Instance.ShowMainStorePopup(Vector3.zero, CocoStoreID.FullVersion);
                    }else
                    {
                        CocoStoreID storeId = MissionFactory.GetStoreIdBySceneID(sceneID);
                        CocoMainController.Instance.ShowMiniStorePopup(storeId, CocoMiniStoreOpenType.ItemClickMiniStore);
                    }
                }else
                {
                    CocoMainController.EnterScene(sceneID);
                }

                // The mission-start event is sent on every valid click, whether the scene was
                // entered or a store was shown.
                MissionData pMissionData = Singleton<MissionController>.GetInstance().GetCurMissionData();
                DateGameToolKit.DDNAMissionStarted(pMissionData);
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex);
        }
    }
}
