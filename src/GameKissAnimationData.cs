/*
 * Holds a standby clip and a list of pose clips; GetNextAnimData always returns the standby clip.
 */
using UnityEngine;
using ZenmeNia;
using UnityEngine.UI;
using System.Collections.Generic;
using Game;

public class GameKissAnimationData : ISceneAnimationData
{
	public CCAnimationData m_StandbyData;
	public List<CCAnimationData> m_PoseData;

	public GameKissAnimationData(bool pIsGirl)
	{
	}

	public CCAnimationData GetNextAnimData()
	{
		return m_StandbyData;
	}
}
