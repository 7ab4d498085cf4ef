using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;

/// <summary>
/// Plays a character's animations on its Animator (the first one on it or its children). An
/// animation (CCAnimationData) plays its animator state from its start time, with its sound;
/// m_OnPlayAnimation is told when it starts and m_OnFinishAnimation when a non-looping one has
/// played its length. Then the next one of a list (PlayList) plays, or, with auto switch on, the
/// one the scene's animation data picks (SwitchAnimation). With cross on, states are cross-faded.
/// </summary>
public class CCCharacterAnimation : MonoBehaviour
{
	const float CrossTime = 0.2f;

	public Action<CCAnimationData> m_OnPlayAnimation;
	public Action<CCAnimationData> m_OnFinishAnimation;

	Animator m_Animator;
	ISceneAnimationData m_AnimationData;
	bool m_AutoSwitch;
	bool m_CrossEnable;
	List<CCAnimationData> m_PlayList;
	int m_ListIndex;
	float m_Elapsed;
	bool m_Finished = true;

	public Animator animator
	{
		get
		{
			if (m_Animator == null)
				m_Animator = GetComponentInChildren<Animator>();
			return m_Animator;
		}
	}

	/// <summary>The animation playing (or played last).</summary>
	public CCAnimationData CurrAnimData { get; private set; }

	/// <summary>Loads the animator controller at the Resources path onto the animator.</summary>
	public void SetAnimatorController(string path)
	{
		if (animator == null)
			return;
		RuntimeAnimatorController controller = Resources.Load<RuntimeAnimatorController>(path);
		if (controller == null)
			Debug.LogWarning("CCCharacterAnimation: no animator controller at [" + path + "]");
		animator.runtimeAnimatorController = controller;
		CurrAnimData = null;
		m_Finished = true;
	}

	public void CleanAnimatorController()
	{
		if (animator != null)
			animator.runtimeAnimatorController = null;
		CurrAnimData = null;
		m_PlayList = null;
		m_Finished = true;
	}

	public void SetAnimationData(ISceneAnimationData data)
	{
		m_AnimationData = data;
	}

	public void SetAutoSwithEnable(bool enable)
	{
		m_AutoSwitch = enable;
	}

	public void SetCrossEnable(bool enable)
	{
		m_CrossEnable = enable;
	}

	/// <summary>Plays the animation the scene's animation data picks next.</summary>
	public void SwitchAnimation()
	{
		CCAnimationData next = m_AnimationData != null ? m_AnimationData.GetNextAnimData() : null;
		if (next != null)
			Play(next);
	}

	public void Play(string animName)
	{
		Play(new CCAnimationData(animName, string.Empty, WrapMode.Once));
	}

	public void Play(CCAnimationData data)
	{
		m_PlayList = null;
		PlayData(data);
	}

	/// <summary>Plays the animations one after the other.</summary>
	public void PlayList(List<CCAnimationData> list)
	{
		if (list == null || list.Count == 0)
			return;
		m_PlayList = list;
		m_ListIndex = 0;
		PlayData(list[0]);
	}

	/// <summary>Plays the state; yield it in a coroutine to wait until it has played once.</summary>
	public IEnumerator StartPlay(string animName)
	{
		Play(animName);
		CCAnimationData data = CurrAnimData;
		while (CurrAnimData == data && !m_Finished)
			yield return null;
	}

	void PlayData(CCAnimationData data)
	{
		if (data == null || animator == null)
			return;
		CurrAnimData = data;
		m_Elapsed = 0;
		m_Finished = false;
		if (m_CrossEnable)
			animator.CrossFade(data.AnimName, CrossTime, 0, data.StartTime);
		else
			animator.Play(data.AnimName, 0, data.StartTime);
		if (!string.IsNullOrEmpty(data.SoundPath))
			CocoAudio.PlayOnTarget(gameObject, data.SoundPath);
		if (m_OnPlayAnimation != null)
			m_OnPlayAnimation(data);
	}

	void Update()
	{
		CCAnimationData data = CurrAnimData;
		if (m_Finished || data == null || animator == null || data.Wrap == WrapMode.Loop)
			return;
		m_Elapsed += Time.deltaTime;
		AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
		float length = info.length * (1 - data.StartTime) / Mathf.Max(animator.speed, 0.0001f);
		if (!info.IsName(data.AnimName) || m_Elapsed < length)
			return;
		m_Finished = true;
		if (m_OnFinishAnimation != null)
			m_OnFinishAnimation(data);
		if (CurrAnimData != data)
			return;
		if (m_PlayList != null && m_ListIndex + 1 < m_PlayList.Count)
			PlayData(m_PlayList[++m_ListIndex]);
		else if (m_AutoSwitch)
		{
			m_PlayList = null;
			SwitchAnimation();
		}
	}
}
