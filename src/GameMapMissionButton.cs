/*
 * Drives a map button for one mission. Fresh either looks up the mission data by ID or receives it
 * directly, then hides the button when there is none. Otherwise it shows the closed folder, sets
 * the name, the gold or plain folder sprites and the time bar, and starts a coroutine that reveals
 * the head image. TweenShow adds a scale-in tween, and CancelLearnTween stops that tween and
 * restores full scale. A click goes to the shared static OnClickAction, but only once the head
 * sprite is set and no level-up data is waiting.
 */
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;
using System;
using System.Collections;
using System.Collections.Generic;
using Game;

public class GameMapMissionButton : CocoUINormalButton
{
    #region SerializeField

    [SerializeField]
    private Image m_head;
    [SerializeField]
    private GameObject m_open;
    [SerializeField]
    private GameObject m_close;
    [SerializeField]
    private Text m_name;
    [SerializeField]
    private GameObject m_hand;
    [SerializeField]
    private GameMapMissionTimeBar m_timeBar;

    #endregion

    #region Private Properties

    private Int32 m_missionId;
    private Coroutine m_headRoutine;
    /// <summary>
    /// Static, so one handler serves every mission button; OnClick calls it with the clicked
    /// instance.
    /// </summary>
    public static Action<GameMapMissionButton> OnClickAction;

    public Int32 MissionID
    {
        get
        {
            return m_missionId;
        }
    }
    #endregion

    #region Public

    /// <summary>
    /// The button scales toward one over half a second, while the refresh runs at once rather than
    /// after the tween.
    /// </summary>
    public void TweenShow(Int32 missionID)
    {
        LeanTween.scale(this.gameObject, Vector3.one, 0.5f).setEaseInOutSine();
        Fresh(missionID);
    }

    public void SetHandActive(Boolean active)
    {
        if (m_hand != null)
        {
            m_hand.SetActive(active);
        }
    }

    /// <summary>
    /// The ID is stored before the lookup, so MissionID holds the requested ID even when no data is
    /// found and the button ends up hidden.
    /// </summary>
    public void Fresh(Int32 missionID)
    {
        m_open.SetActive(false);
        m_close.SetActive(true);
        m_missionId = missionID;
        if (m_head != null)
        {
            m_head.gameObject.SetActive(false);
        }

        MissionData m_curData = Singleton<MissionController>.GetInstance().GetMissionDataByID(missionID);
        Fresh(m_curData);
    }

    public void Fresh(MissionData data)
    {
        m_open.SetActive(false);
        m_close.SetActive(true);
        // With null data the button is deactivated and nothing else is changed.
        this.gameObject.SetActive(data != null);

        if (data == null)
        {
            return;
        }

        m_missionId = data.ID;

        if (m_head != null)
        {
            m_head.gameObject.SetActive(false);
        }

        if (m_name != null)
        {
            m_name.text = data.GetMainEntity().name;
        }
        FreshTimeBar(data);

        Image m_open_image = m_open.GetComponent<Image>();
        Image m_close_image = m_close.GetComponent<Image>();
        // Gold missions get the yellow folder sprites for both the open and the closed state.
        m_open_image.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite>(data.IsGoldMission() ? "folder open_yellow" : "folder_open");
        m_close_image.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite>(data.IsGoldMission() ? "folder_yellow" : "mission_folder");

        // A coroutine can only start on an active object, and any earlier head coroutine is
        // stopped so that only the latest refresh sets the head.
        if (this.gameObject.activeInHierarchy)
        {
            if (m_headRoutine != null)
            {
                StopCoroutine(m_headRoutine);
            }
            m_headRoutine = StartCoroutine(FreshHead());
        }
    }

    public void FreshTimeBar(MissionData data)
    {
        if (m_timeBar != null)
        {
            // The ID is set before activation so the bar's per-frame fill reads this mission. The
            // bar shows only for gold missions whose time-bar check passes.
            if (data == null)
            {
                return;
            }
            m_timeBar.SetMissionId(data.ID);
            m_timeBar.SetTimeBarActive(data.IsGoldMission() && data.CheckTimeBarActive());
        }
    }
    public void CancelLearnTween()
    {
        LeanTween.cancel(this.gameObject);
        this.gameObject.transform.localScale = Vector3.one;
        SetHandActive(false);
    }



    #endregion

    #region Private Methods

    /// <summary>
    /// Waits one end-of-frame per unit of mission ID before showing the head, so ID 3 shows after
    /// three frames and IDs of zero or below show at once. The data is fetched before the wait.
    /// </summary>
    private IEnumerator FreshHead()
    {
        MissionData data = Singleton<MissionController>.GetInstance().GetMissionDataByID(m_missionId);
        var tIndex = m_missionId;
        while (tIndex > 0)
        {
            yield return new WaitForEndOfFrame();
            tIndex--;
        }
        if (m_head != null && data != null)
        {
            m_head.gameObject.SetActive(true);
            // Assigns the returned sprite right away; the Sprite overload below also assigns any
            // sprite handed back through the callback.
            m_head.sprite = data.MainEntitySprite(FreshHead);
        }
    }

    private void FreshHead(Sprite head)
    {
        if (m_head != null)
        {
            m_head.sprite = head;
        }
    }
    public Vector3 GetMissionButton()
    {
        return this.gameObject.transform.position;
    }
    protected override void OnClick()
    {
        GameRecordStateModel tRecordStateModel = CocoRoot.GetInstance<GameRecordStateModel>();
        // Clicks are ignored while level-up data is queued, which the scene manager plays as an
        // animation.
        if (tRecordStateModel.CupidLevelUpDatas.Count > 0)
        {
            return;
        }

        base.OnClick();
        // A button whose head sprite has not been set yet does not report the click.
        if (OnClickAction != null && m_head.sprite != null)
        {
            OnClickAction(this);
        }
    }

    public void Switch(Boolean select)
    {
        m_open.SetActive(select);
        m_close.SetActive(!select);
    }

    #endregion
}
