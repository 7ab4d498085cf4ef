/*
 * Scene button that resolves a TallenorSceneID from ButtonID or from ButtonKey's enum name. It
 * then either enters the scene or, when MissionFactory reports the scene locked, opens a store
 * popup. In both cases it reports the current mission as started.
 */
using UnityEngine;
using ZenmeNia;
using Game;

public class GameSceneButton : CocoUINormalButton {

    protected override void OnClick()
    {
        // Enum.Parse throws on a key that names no TallenorSceneID. The catch below logs it instead of
        // letting the click handler fail.
        try
        {
            TallenorSceneID sceneID = TallenorSceneID.None;
            if (UseButtonID)
            {
                // ButtonID is cast straight to the enum, and a value of None ends the click just
                // as an empty key does.
                sceneID = (TallenorSceneID)ButtonID;
            }else
            {
                if (string.IsNullOrEmpty(ButtonKey))
                    return;
                sceneID = (TallenorSceneID)System.Enum.Parse(typeof(TallenorSceneID), ButtonKey);
            }

            if(sceneID != TallenorSceneID.None)
            {
                base.OnClick();

                bool lockedScene = MissionFactory.CheckIsLockedScene(sceneID);
                if (lockedScene)
                {
                    // Spa opens the full-version main store, and any other locked scene opens the
                    // mini store mapped to that scene.
                    if(sceneID == TallenorSceneID.Spa)
                    {
                        CocoMainController.Instance.ShowMainStorePopup(Vector3.zero, TallenorStoreID.FullVersion);
                    }else
                    {
                        TallenorStoreID storeId = MissionFactory.GetStoreIdBySceneID(sceneID);
                        CocoMainController.Instance.ShowMiniStorePopup(storeId, CocoMiniStoreOpenType.ItemClickMiniStore);
                    }
                }else
                {
                    CocoMainController.EnterScene(sceneID);
                }

                // Reached after entering the scene or after the store popup opens, so the
                // mission-started event fires even for a locked scene.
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
