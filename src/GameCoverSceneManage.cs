/*
 * Cover scene built on the shared scene base. It skips character setup; on start it applies
 * first-entry bookkeeping, and after loading it shows the age gate and resets the first mission
 * while the first task is unfinished. Buttons open the main store or a mission difficulty test
 * popup, and SkipIntro marks the intro and early tutorial steps as done.
 */
using UnityEngine;
using ZenmeNia;
using TabTale;
using Game;

public class GameCoverSceneManage : GameGenericSceneBase
{
    [SerializeField]
    TallenorUITweenScaleButton tweenButton;
    [SerializeField]
    GameObject m_IntroButton;
    bool hasPlayedIntro;
    string IntroEnterKey = "IntroEnterKey";

    [Inject]
    public ICocoStoreConfigData m_ConfigData { get; set; }


    [Inject]
    public InventoryStateModel m_Inventory { get; set; }

    /// <summary>
    /// Empty override, so no main role is created here; m_CurRole stays null and cleanCharacter
    /// skips it.
    /// </summary>
    protected override void initCharacter()
    {
        ///do nothing
    }


    protected override void Start()
    {
        base.Start();
        // With the recorded version "0.0.0" and Spa purchased, NoAds is granted and IsUpdateBuyAds
        // is set, so the base OnStoreUpdate keeps granting it.
        if (recordStateModel.AppVersion == "0.0.0" && gameGlobalData.IsPurchased(TallenorStoreID.Spa))
        {
            recordStateModel.IsUpdateBuyAds = true;
            string removeKey = m_ConfigData.GetStoreKey(TallenorStoreID.NoAds);
            m_Inventory.SetQuantity(removeKey, 1);
        }


        // A zero ticker marks the first entry: it stores the current local ticks and sends
        // DateGameFinishedTimes once.
        if (recordStateModel.FirstEnterGameGameDateTimeTicker == 0)
        {
            recordStateModel.FirstEnterGameGameDateTimeTicker = System.DateTime.Now.Ticks;
            DateGameToolKit.DDNASent(recordStateModel.DateGameFinishedTimes);
        }

    }
    protected override void OnLoadingFinished()
    {
        base.OnLoadingFinished();
        CocoGcGpgsService.Instance.ShowAgeGatePopup();

        if (CocoRoot.GetInstance<GameRecordStateModel>().IsFirstTaskComplete == false)
        {
            MissionData data = MissionController.GetInstance().GetCurMissionData();
            if (data != null && data.CheckTaskComplete(TallenorSceneID.DressUp) == false)
            {
                MissionController.GetInstance().DisposeFirstMissionInFirstTask();
            }
        }
    }

    protected override void OnButtonClickWithButtonName(CocoUINormalButton button, string pButtonName)
    {
        base.OnButtonClickWithButtonName(button, pButtonName);
        if (pButtonName == "MapStore")
        {
            CocoMainController.Instance.ShowMainStorePopup(button.transform.position);
        }
        else if (pButtonName == "Debug_MissionDifficult")
        {
            MissionDifficultTestPopup.Show();
        }
    }
    /// <summary>
    /// Writes the intro key and all early-task flags at once, and sets the finished count to 1 and
    /// CreateMissionCount to 11.
    /// </summary>
    public void SkipIntro()
    {
        recordStateModel.SetData(IntroEnterKey, true);
        recordStateModel.IsFirstTaskComplete = true;
        recordStateModel.DateGameFinishedTimes = 1;
        recordStateModel.IsSecondTaskComplete = true;
        recordStateModel.IsThirdTaskComplete = true;
        recordStateModel.IsLevelUpTipComplete = true;
        recordStateModel.IsCupidDressTipComplete = true;
        recordStateModel.CreateMissionCount = 11;
    }
}
