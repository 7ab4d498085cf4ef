/*
 * Shows one task row with an optional child task, a done marker, strike-through lines, a go button
 * and a lock. NormalFrssTaskUI refreshes everything from a TaskData without animation.
 * FreshTaskUIWithAnim does the same and, for a task in the current scene, hides the marks whose
 * play flags are set and runs PlayAnim, which animates the main task, then the child task, then
 * saves missions. The play flags on TaskData are cleared as each animation runs, so later
 * refreshes show the marks statically. ShowTaskTextSignal, or a 1.3 s delay before the first task
 * is complete, reveals the icon, name and go button with pulsing tweens.
 */
using Game;
using TabTale;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;
using ZenmeNia.Localization;
using System.Collections;

public class TaskUI : GameView
{
	[Inject]
	public ShowTaskTextSignal showTasktextSignal { get; set; }

	[SerializeField]
	private Image m_icon;
	[SerializeField]
	private Text m_taskName;
	[SerializeField]
	private GameObject m_taskCompleteLine;
	[SerializeField]
	private GameObject m_ok;
	[SerializeField]
	private GameObject m_childOk;
	[SerializeField]
	private GameSceneButton m_goButton;
	[SerializeField]
	private ParticleSystem m_particle;
	[SerializeField]
	public GameObject m_splitLine;
	[SerializeField]
	private GameObject m_childTask;
	[SerializeField]
	private Image m_childTaskIcon;
	[SerializeField]
	public Text m_childTaskName;
	[SerializeField]
	private GameObject m_childTaskCompleteLine;
	[SerializeField]
	private GameObject m_childTaskCheck;
	[SerializeField]
	private Transform m_sceneTaskParent;
	[SerializeField]
	private RectTransform m_canvas;
	[SerializeField]
	private GameObject m_taskTips;
    [SerializeField]
    private GameObject m_lock;

	/// <summary>
	/// True only while the last refresh received a non-null task.
	/// </summary>
	private bool m_hasTask;
    private bool m_enterSceneAnim;
    /// <summary>
    /// Whether the task belongs to GameGlobalData.CurSceneID; recomputed on every refresh.
    /// </summary>
    public bool m_isCurrentSceneTask;

	/// <summary>
	/// Default child-task name colour, restored by ResetChildTaskColor. Channels are 0–255 values
	/// divided by 255, e.g. 148/255 ≈ 0.58 blue.
	/// </summary>
	private Color m_fromColor = new Color(88.0f / 255, 105.0f / 255, 148.0f / 255);
	private Color m_toColor = new Color(56.0f / 255, 107.0f / 255, 236.0f / 255);

	/// <summary>
	/// Requires both a task from the last refresh and an active child row.
	/// </summary>
	public bool HasChildTask{ get { return m_hasTask && m_childTask.activeSelf; } }

	public Vector3 GetIconPosition()
	{
		// Returns Vector3.zero when no icon is assigned.
		if (m_icon!=null)
		{
			return m_icon.transform.position;
		}
		return Vector3.zero;
	}

	protected override void AddListeners()
    {
        base.AddListeners();
        showTasktextSignal.AddListener(OnShowTaskTextSignal);
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        showTasktextSignal.RemoveListener(OnShowTaskTextSignal);
    }

    /// <summary>
    /// Reveals the icon, name and go button. The icon pulses up to 1.3× and the name up to 1.1×,
    /// taking 0.8 s each way. Any go-button pulse is cancelled and its scale restored to 1.
    /// </summary>
    private void OnShowTaskTextSignal()
    {
        m_icon.gameObject.SetActive(true);
        m_taskName.gameObject.SetActive(true);
        m_goButton.gameObject.SetActive(true);
        LeanTween.scale(m_icon.gameObject, Vector3.one * 1.3f, 0.8f).setLoopPingPong();
        LeanTween.scale(m_taskName.gameObject, Vector3.one * 1.1f, 0.8f).setLoopPingPong();
        LeanTween.cancel(m_goButton.gameObject);
        m_goButton.transform.localScale = Vector3.one;
        if (m_lock != null)
        {
            m_lock.gameObject.SetActive(false);
        }
    }

	void Start()
    {
		if (m_ok!=null)
		{
            // Replaces any inspector value with the first child of m_ok, which the completion
            // animation scales.
            m_childOk = m_ok.transform.GetChild(0).gameObject;
		}
		if (m_taskTips != null)
		{
			m_taskTips.SetActive(false);
		}
	}
	
	public void NormalFrssTaskUI(TaskData data)
	{
		// A null task only clears m_hasTask; the displayed content is left as it was.
		m_hasTask = (data != null);
		if (data==null)
		{
            return;
		}
        GameGlobalData global = CocoRoot.GetInstance<GameGlobalData>();
        m_isCurrentSceneTask = global.CurSceneID == data.SceneID;
		FreshTaskInfo(data);
		FreshChildTaskInfo(data);
        // For a task in another scene, the icon stays hidden until the first task has been
        // completed.
        if (!m_isCurrentSceneTask)
        {
            var _GameRecordStateModel = CocoRoot.GetInstance<GameRecordStateModel>();
            m_icon.gameObject.SetActive(_GameRecordStateModel.IsFirstTaskComplete);
        }
	}

    public void PlayGoButtonTween()
    {
        if (m_goButton != null)
        {
            LeanTween.scale(m_goButton.gameObject, Vector2.one * 1.1f, 0.8f).setLoopPingPong();
        }
    }

    public void CancelGoButtonTween()
    {
        if (m_goButton != null)
        {
            LeanTween.cancel(m_goButton.gameObject);
            m_goButton.transform.localScale = Vector3.one;
        }
    }

    public void FreshTaskUIWithAnim(TaskData task, bool enterSceneAnim = false)
	{
		if (task == null)
		{
            return;
		}
        GameGlobalData global = CocoRoot.GetInstance<GameGlobalData>();
        m_isCurrentSceneTask = global.CurSceneID == task.SceneID;
        NormalFrssTaskUI(task);
		// Animation runs only for a task in the current scene and only while this object is
		// active, since Unity cannot start coroutines on an inactive object. Otherwise the marks
		// hidden by PreparePlayAnim stay hidden and the play flags stay set.
		if (global.CurSceneID == task.SceneID)
		{
			PreparePlayAnim(task, enterSceneAnim);
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine(PlayAnim(task));
			}
		}
	}

    /// <summary>
    /// Stops all tweens on the child row, check and lines, restores the child row and check to
    /// scale 1, and hides the tips.
    /// </summary>
    public void Reset()
    {
        LeanTween.cancel(m_childTask.gameObject);
        m_childTask.transform.localScale = Vector3.one;
        LeanTween.cancel(m_taskCompleteLine);

        LeanTween.cancel(m_childOk);

        LeanTween.cancel(m_childTaskCheck);
        m_childTaskCheck.transform.localScale = Vector3.one;

        LeanTween.cancel(m_childTaskCompleteLine);

        if (m_taskTips != null)
        {
            m_taskTips.SetActive(false);
        }
    }

    private void FreshTaskInfo(TaskData task)
	{
		if (m_taskName != null)
		{
			m_taskName.text = task.TaskName;
			if (m_canvas != null)
			{
				// Font size depends on canvas aspect and language. Below 1.75 (e.g. 1024×768 ≈
				// 1.33), English gets 27 and others 25. At or above it (e.g. 1920×1080 ≈ 1.78),
				// English gets 45 and others 40.
				float ratio = m_canvas.GetWidth() / m_canvas.GetHeight();
				if (ratio < 1.75) {
					if (isEnglish()) {
						m_taskName.fontSize = 27;
					}else{
						m_taskName.fontSize = 25;
					}
				}else{
					if (isEnglish()) {
						m_taskName.fontSize = 45;
					}else{
						m_taskName.fontSize = 40;
					}
				}
			}
		}

		if (m_icon != null)
		{
			string path = "mission_pop";
			if (m_canvas != null)
			{
				float ratio = m_canvas.GetWidth() / m_canvas.GetHeight();
				if (ratio < 1.75)
				{
					path = "mission_pop";
				}
				else
				{
					path = "mission_pop";
				}
			}
			
			// The sprite is loaded from mission_pop/<SceneIcon> whatever the ratio, and drawn at
			// 1.2× scale.
			m_icon.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite>(string.Format("{0}/{1}",path,task.SceneIcon));
            m_icon.transform.localScale = Vector3.one * 1.2f;
		}
		
		if (m_ok!=null)
		{
			// Shown only for completed tasks. Scales are reset to 1 so the pop animation's 2.5×
			// start scale does not linger.
			m_ok.SetActive(task.CompleteState == ETaskCompleteState.Completed);
			m_ok.transform.localScale = Vector3.one;
			if (m_childOk!=null)
			{
				m_childOk.transform.localScale = Vector3.one;
			}
		}

		if (m_taskCompleteLine != null)
		{
			m_taskCompleteLine.SetActive(task.CompleteState == ETaskCompleteState.Completed);
			// Stretches the strike-through to the name's preferred width when the line is visible.
			SetCompleteLineWidth(m_taskCompleteLine, m_taskName);
		}

		var _GameRecordStateModel = CocoRoot.GetInstance<GameRecordStateModel>();

		if(m_goButton != null)
		{
            var _GameGlobalData = CocoRoot.GetInstance<GameGlobalData>();
			
			m_goButton.ButtonKey = task.SceneID.ToString();
			// The go button needs an accepted task outside the current scene; for another scene's
			// task, the first task must also be complete. The lock reflects whether MissionFactory
			// reports that scene as locked.
			if (m_isCurrentSceneTask)
			{
                m_goButton.gameObject.SetActive(task.CompleteState == ETaskCompleteState.Accepted && task.m_sceneID != _GameGlobalData.CurSceneID);
                m_lock.SetActive(MissionFactory.CheckIsLockedScene(task.m_sceneID));
            }
			else
			{
                m_goButton.gameObject.SetActive(task.CompleteState == ETaskCompleteState.Accepted && task.m_sceneID != _GameGlobalData.CurSceneID && _GameRecordStateModel.IsFirstTaskComplete);
                m_lock.SetActive(MissionFactory.CheckIsLockedScene(task.m_sceneID));
            }

		}

        
        // Before the first task is complete, and while there is no current mission or it is
        // unfinished, the row is revealed through OnShowTaskTextSignal after 1.3 s.
        if (!_GameRecordStateModel.IsFirstTaskComplete)
        {
            if (Singleton<MissionController>.GetInstance().GetCurMissionData() == null || !Singleton<MissionController>.GetInstance().GetCurMissionData().MissionIsComplete())
            {
                StartCoroutine(SetButtonActive());
            }
        }
	}

    private IEnumerator SetButtonActive()
    {
        yield return new WaitForSeconds(1.3f);
		OnShowTaskTextSignal();
    }

	private void FreshChildTaskInfo(TaskData task)
	{
		if (m_childTask!=null)
		{
			m_childTask.SetActive(task.HasChildTask);
		}
		
		// The check and line appear here only when the child task is complete and no child
		// animation is pending; pending ones are left for FreshChildTaskInfoWithAnim.
		if (m_childTaskCheck!=null)
		{
            m_childTaskCheck.gameObject.SetActive(task.SceneChildTaskComplete && !task.m_playChildTaskAnim);
			m_childTaskCheck.transform.localScale = Vector3.one;
			if (m_childOk!=null)
			{
				m_childOk.transform.localScale = Vector3.one;
			}
		}
		
		if (m_childTaskName != null)
		{
			m_childTaskName.text = task.SceneChildTask;
			if (m_canvas != null)
			{
				// Uses the same aspect and language font-size rule as the main task name.
				float ratio = m_canvas.GetWidth() / m_canvas.GetHeight();
				if (ratio < 1.75) {
					if (isEnglish()) {
						m_childTaskName.fontSize = 27;
					}else{
						m_childTaskName.fontSize = 25;
					}
				}else{
					if (isEnglish()) {
						m_childTaskName.fontSize = 45;
					}else{
						m_childTaskName.fontSize = 40;
					}
				}
			}
		}

		if (m_childTaskCompleteLine != null)
		{
            m_childTaskCompleteLine.SetActive(task.SceneChildTaskComplete && !task.m_playChildTaskAnim);
            SetCompleteLineWidth(m_childTaskCompleteLine, m_childTaskName);
		}
	}

    private bool isEnglish()
    {
        return CocoLanguageSetting.Language == CocoLanguage.English;
    }

	/// <summary>
	/// Hides the marks whose play flags are set so the animations can reveal them. It also stores
	/// whether the tips should show on scene entry.
	/// </summary>
	public void PreparePlayAnim(TaskData task, bool enterSceneAnim=false)
    {
		m_enterSceneAnim = enterSceneAnim;

        if (task.m_playCompleteAnim)
        {
            if (m_taskCompleteLine != null)
            {
                m_taskCompleteLine.SetActive(false);
            }
            if (m_ok != null)
            {
                m_ok.SetActive(false);
            }
        }

        if (task.m_playChildTaskAnim)
        {
            if (m_childTaskCompleteLine != null)
            {
                m_childTaskCompleteLine.SetActive(false);
            }
            if (m_childTaskCheck != null)
            {
                m_childTaskCheck.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs the main-task animation to its end before the child one, and calls SaveMission only
    /// after both have finished.
    /// </summary>
    IEnumerator PlayAnim(TaskData data)
    {
		yield return FreshTaskInfoWithAnim(data);
		yield return FreshChildTaskInfoWithAnim(data);
		MissionController.GetInstance().SaveMission();
    }

	/// <summary>
	/// Acts only when m_playCompleteAnim is set. The line grows from width 0; after 0.5 s the
	/// marker appears with a sound and its child shrinks from 2.5× to 1 over 0.5 s. The flag is
	/// cleared after a further 0.3 s, then 0.8 s more pass, about 1.6 s in all.
	/// </summary>
	IEnumerator FreshTaskInfoWithAnim(TaskData data)
    {
		if (data.m_playCompleteAnim)
        {
            if (m_taskCompleteLine != null)
            {
				m_taskCompleteLine.GetComponent<RectTransform>().SetWidth(0);
				m_taskCompleteLine.SetActive(data.CompleteState == ETaskCompleteState.Completed);
                SetCompleteLineWidthAnim(m_taskCompleteLine, m_taskName);
			}
			yield return new WaitForSeconds(0.5f);
			CocoAudio.PlaySound(CocoAudioID.Button_Click_03);
			m_ok.gameObject.SetActive(true);
			m_childOk.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
            LeanTween.scale(m_childOk, Vector3.one, 0.5f).setEaseInBack();
			yield return new WaitForSeconds(0.3f);
			data.m_playCompleteAnim = false;
			if (m_particle != null)
			{
				// Switched off first, then enabled afresh only for a completed task.
				m_particle.gameObject.SetActive(false);
				m_particle.gameObject.SetActive(data.CompleteState == ETaskCompleteState.Completed);
			}
			yield return new WaitForSeconds(0.8f);
        }
    }
	
	IEnumerator FreshChildTaskInfoWithAnim(TaskData data)
    {
		// Colour and tips are reset first. Tips show again only for an accepted task in the
		// current scene while the scene-entry flag is set, and the flag is then cleared so they
		// appear once.
		ResetChildTaskColor();
		if (data.CompleteState == ETaskCompleteState.Accepted)
        {
            GameGlobalData global = CocoRoot.GetInstance<GameGlobalData>();
			if (data.m_sceneID == global.CurSceneID && m_enterSceneAnim && m_childTaskName != null)
			{
				if (m_taskTips != null)
				{
					m_taskTips.SetActive(true);
				}
				m_enterSceneAnim = false;
            }
        }

        if (data.CompleteState == ETaskCompleteState.Completed)
        {
            if (!data.SceneChildTaskComplete)
            {
                // For a completed task with an unfinished child, the child row pulses between
                // 1.05× and 0.95× each second. The isTweening check stops repeated refreshes from
                // stacking tweens.
                if (m_childTask != null && !LeanTween.isTweening(m_childTask))
                {
                    m_childTask.transform.localScale = Vector3.one * 1.05f;
                    LeanTween.scale(m_childTask, Vector3.one * 0.95f, 1f).setLoopPingPong();
                }
            }
            else
            {
                // For a pending child animation, the check pops from 2.5× to 1 after 0.4 s, then
                // the line grows. The flag is cleared inside the line branch after 0.5 s.
                if (data.m_playChildTaskAnim)
                {
                    yield return new WaitForSeconds(0.4f);
                    m_childTaskCheck.SetActive(true);
                    m_childTaskCheck.transform.localScale = Vector3.one * 2.5f;
                    LeanTween.scale(m_childTaskCheck, Vector3.one, 0.5f).setEaseInBack();
                    CocoAudio.PlaySound(CocoAudioID.Button_Click_03);
                    yield return new WaitForSeconds(0.5f);
                    if (m_childTaskCompleteLine != null)
                    {
                        m_childTaskCompleteLine.GetComponent<RectTransform>().SetWidth(0);
                        m_childTaskCompleteLine.SetActive(data.m_sceneChildTaskComplete);
                        SetCompleteLineWidthAnim(m_childTaskCompleteLine, m_childTaskName);
                        yield return new WaitForSeconds(0.5f);
                        data.m_playChildTaskAnim = false;
                    }
                    yield return new WaitForSeconds(0.8f);
                }
            }
        }
	}

    private void ResetChildTaskColor()
    {
		if (m_childTaskName != null)
		{
			if (m_taskTips != null)
			{
				m_taskTips.SetActive(false);
			}
			m_childTaskName.color = m_fromColor;
		}
    }

	private void SetCompleteLineWidth(GameObject completeLine, Text name)
    {
        // Sizes only an active line; an inactive one keeps its current width.
        if (completeLine.activeSelf)
        {
			RectTransform lineTrans = completeLine.GetComponent<RectTransform>();
			if (name != null)
			{
                lineTrans.SetWidth(name.preferredWidth);
			}
        }
	}

    /// <summary>
    /// Animates the width from 0 to the text's preferred width over 0.3 s with an erase sound. The
    /// update callback checks the RectTransform because the line may be destroyed mid-tween.
    /// </summary>
    private void SetCompleteLineWidthAnim(GameObject completeLine, Text name)
    {
        if (completeLine.activeSelf)
        {
			RectTransform lineTrans = completeLine.GetComponent<RectTransform>();
			if (name != null)
			{
				lineTrans.SetWidth(0);
				CocoAudio.PlaySound("sound_effect/pencil_erase-1.42", false);
				LeanTween.value(0, name.preferredWidth, 0.3f).setOnUpdate((float f) => {
					if (lineTrans != null)
					{
						lineTrans.SetWidth(f);
					}
				});
			}
        }
	}
}
