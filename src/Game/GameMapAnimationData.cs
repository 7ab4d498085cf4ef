/*
 * Scene animation data that only plays the flying Cupid standby: both the standby entry and the
 * one-entry pose list are FLY_STANDBY_CUPID, and GetNextAnimData always returns the standby.
 */
using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;

namespace Game
{
    public class GameMapAnimationData : ISceneAnimationData
    {
        public CCAnimationData m_StandbyData;
        public List<CCAnimationData> m_PoseData;
        public GameMapAnimationData()
        {
            m_StandbyData = AnimationConfig.FLY_STANDBY_CUPID;
            m_PoseData = new List<CCAnimationData>()
            {
                AnimationConfig.FLY_STANDBY_CUPID,
            };

        }

        public CCAnimationData GetNextAnimData()
        {
            return m_StandbyData;
        }
    }



}
