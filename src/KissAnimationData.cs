/*
 * Supplies the idle animation sequence for the kiss scene for either the girl or the boy role. The
 * constructor fills a standby list and a pose list from AnimationConfig, and GetNextAnimData walks
 * them in a fixed standby, standby, pose rhythm.
 */
using UnityEngine;
using ZenmeNia;
using System.Collections.Generic;

public class KissAnimationData : ISceneAnimationData
{
    /// <summary>
    /// Trace from 2: the first call leaves 1 and the second leaves 0, both returning standby; the
    /// third finds 0, resets it to 2 and returns a pose.
    /// </summary>
    int random_count=2;
    private List<CCAnimationData> m_basicData;
    public List<CCAnimationData> m_PoseData;
    public KissAnimationData(bool pIsGirl)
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

    void SetGirlAnim()
    {
        m_basicData = new List<CCAnimationData>()
        {
             AnimationConfig.PRACTICE_KISS_STANDBY_PLAYER,
        };

        m_PoseData = new List<CCAnimationData>()
        {
            AnimationConfig.PRACTICE_KISS_POSE01_PLAYER,
            AnimationConfig.PRACTICE_KISS_POSE02_PLAYER,
        };
    }

    void SetBoyAnim()
    {
        m_basicData = new List<CCAnimationData>()
        {
             AnimationConfig.PRACTICE_KISS_STANDBY_PLAYER01,
        };

        m_PoseData = new List<CCAnimationData>()
        {
            AnimationConfig.PRACTICE_KISS_POSE01_PLAYER01,
            AnimationConfig.PRACTICE_KISS_POSE02_PLAYER01,
        };

    }
    /// <summary>
    /// Repeats every three calls: two standby picks, then a random pose (standby, standby, pose,
    /// standby, ...). random_count counts the standby picks left before the next pose.
    /// </summary>
    public CCAnimationData GetNextAnimData()
    {
        int index = 0;
        if (random_count <=0)
        {
            random_count = 2;
            // Integer Random.Range excludes its upper bound, so with two poses this picks index 0
            // or 1.
            index = Random.Range(0, m_PoseData.Count);
            return m_PoseData[index];
        }
        else
        {
            random_count -=1;
            // The standby list holds one clip, so Random.Range(0, 1) always gives index 0.
            index = Random.Range(0, m_basicData.Count);
            return m_basicData[index];
        }
    }
}
