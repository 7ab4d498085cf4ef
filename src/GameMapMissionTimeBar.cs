/*
 * Fills a progress image every frame with the mission controller's time progress for the last
 * mission ID set, clamped to the range 0 to 1. A value of 1.3 fills the image fully and −0.2
 * empties it. Showing or hiding the bar is left to the caller.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using TabTale;
using ZenmeNia;
using UnityEngine.UI;

public class GameMapMissionTimeBar : GameView
{
    #region SerializeField

    [SerializeField]
    private Image m_timeBarFg;

    #endregion

    #region Private Properties

    private int m_missionId;

    #endregion

    public void SetTimeBarActive(Boolean active)
    {
        if (this.gameObject != null)
        {
            this.gameObject.SetActive(active);
        }
    }

    private void SetTimeBarFg()
    {
        float time = Singleton<MissionController>.GetInstance().GetMissionTimeProgress(m_missionId);
        time = Mathf.Clamp01(time);
        if (m_timeBarFg != null)
        {
            m_timeBarFg.fillAmount = time;
        }
    }

    public void SetMissionId(Int32 missionId)
    {
        m_missionId = missionId;
    }

    private void Update()
    {
        SetTimeBarFg();
    }
}
