/*
 * Holds the standby animation and a list of pose animations for the dress-up role, and the
 * constructor picks the girl set or the boy set. GetNextAnimData returns only the standby data.
 * getRandomIndex picks a pose index different from the previous one by retrying.
 */
using UnityEngine;
using ZenmeNia;
using System.Collections.Generic;
using System;

public class GameDressupAnimationData : ISceneAnimationData
{
	public CCAnimationData m_StandbyData;
	public List<CCAnimationData> m_PoseData;
	private int PlaysNum = 2;
	private bool back = false;
	/// <summary>
	/// oldIndex starts at -1, which Random.Range never returns, so the first pick is always
	/// accepted.
	/// </summary>
	private int oldIndex = -1;
	public GameDressupAnimationData(bool pIsGirl)
	{
		if (pIsGirl)
		{
			SetGirlAnim();
		}
		else
		{
			SetBoyAnim();
		}
	}

	// girl model
	void SetGirlAnim()
	{
		m_StandbyData = AnimationConfig.DU_STANDBY_PLAYER;
		m_PoseData = new List<CCAnimationData>
		{
			AnimationConfig.DU_POSE01_PLAYER,
			AnimationConfig.DU_POSE02_PLAYER,
			AnimationConfig.DU_POSE03_PLAYER,
			AnimationConfig.DU_TOP_PLAYER,
			AnimationConfig.DU_BOTTOM_PLAYER,
		};
	
	}
	// boy model
	void SetBoyAnim()
	{
		m_StandbyData = AnimationConfig.DU_STANDBY_PLAYER01;
		m_PoseData = new List<CCAnimationData>
		{
			AnimationConfig.DU_OK_PLAYER01,
			AnimationConfig.DU_SHOES_PLAYER01,
			AnimationConfig.DU_TOP_PLAYER01,
		};
	}

	public CCAnimationData GetNextAnimData()
	{
		
		return m_StandbyData;
	}

	int  getRandomIndex()
	{
		int index = UnityEngine.Random.Range(0, m_PoseData.Count);
		if (index != oldIndex)
		{
			oldIndex = index;
			return index;
		}
		return getRandomIndex();
	}




	public void SetEnableSwitch(bool OnOff)
	{
		back = !OnOff;
	}
}
