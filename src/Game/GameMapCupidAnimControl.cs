/*
 * Chooses the next Cupid animation on the map and plays a matching state on a separate prop
 * Animator. GetNextAnimData picks an ECupidMapAnimType, tells the constructor's callback whether
 * it is Pose01, then PlayAnim plays the prop state and returns the character animation data. In
 * the dress-up panel (m_isDUPanel) the standby is the only choice and uses the flying variant
 * instead of sitting. SetAnimator must be called first, because PlayAnim returns null without a
 * character animator.
 */
using TabTale;
using System;
using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;

namespace Game
{
    /// <summary>
    /// Pairs character animation data with the prop Animator state name played alongside it.
    /// </summary>
    public class CupidAnimPair 
    {
        public CCAnimationData m_cupidAnim;
        public string m_cupidWeaponAnimName;
    }

    public class GameMapCupidAnimControl : ISceneAnimationData
    {
        Action<bool> m_action;
        public GameMapCupidAnimControl(Action<bool> action)
        {
            m_action = action;
        }

        CCCharacterAnimation m_cupidAnimator;
        public void SetAnimator(CCCharacterAnimation cupidAnimator)
        {
            m_cupidAnimator = cupidAnimator;
        }

        Animator m_cupidPropAnimator;
        public void SetPropAnimator(Animator propAnimator)
        {
            m_cupidPropAnimator = propAnimator;
        }

        /// <summary>
        /// Maps each animation type, stored as a byte key, to its character and prop animations.
        /// </summary>
        Dictionary<byte, CupidAnimPair> m_cupidMapAnimDic = 
        new Dictionary<byte, CupidAnimPair>()
        {
            { (byte)ECupidMapAnimType.StandBy , new CupidAnimPair(){ m_cupidAnim = AnimationConfig.SIT_STANDBY_CUPID, m_cupidWeaponAnimName = "defeated_cloud"} },
            { (byte)ECupidMapAnimType.Pose01 , new CupidAnimPair(){ m_cupidAnim = AnimationConfig.POSE01_CUPID, m_cupidWeaponAnimName = "pose01_cloud"} },
            { (byte)ECupidMapAnimType.Pose02 , new CupidAnimPair(){ m_cupidAnim = AnimationConfig.POSE02_CUPID, m_cupidWeaponAnimName = "pose02_cloud"} },
            { (byte)ECupidMapAnimType.Pose03 , new CupidAnimPair(){ m_cupidAnim = AnimationConfig.POSE03_CUPID, m_cupidWeaponAnimName = "pose03_cloud"} },
        }
        ;

        ECupidMapAnimType m_animType = ECupidMapAnimType.Pose01;
        public bool m_isDUPanel = false;

        /// <summary>
        /// The prop state is played whenever the type is in the table and a prop animator exists.
        /// The returned data is null if the type is missing or no character animator is set.
        /// </summary>
        CCAnimationData PlayAnim(ECupidMapAnimType animType)
        {
            CupidAnimPair pair = null;
            if (m_cupidMapAnimDic.TryGetValue((byte)animType, out pair))
            {
                if (m_cupidPropAnimator != null)
                {
                    m_cupidPropAnimator.Play(pair.m_cupidWeaponAnimName);
                }

                if (m_cupidAnimator != null)
                {
                    if (animType == ECupidMapAnimType.StandBy)
                    {
                        var data = m_isDUPanel ? AnimationConfig.FLY_STANDBY_CUPID : AnimationConfig.SIT_STANDBY_CUPID;
                        return data;
                    }
                    return pair.m_cupidAnim;
                }
            }
            return null;
        }

        /// <summary>
        /// Resets the sequence so the next GetNextAnimData call starts from standby.
        /// </summary>
        public CCAnimationData PlayIdle()
        {
            m_animType = ECupidMapAnimType.StandBy;
            return PlayAnim(m_animType);
        }

        /// <summary>
        /// After any pose the next pick is standby. After standby, 30% stays on standby and the
        /// other 70% is split evenly among the three poses, about 23.3% each. Example: a first roll
        /// of 0.5 passes the 0.3 test, and a second roll of 0.7 is above 0.6667, giving Pose03.
        /// </summary>
        public CCAnimationData GetNextAnimData()
        {
            if (m_isDUPanel)
            {
                m_animType = ECupidMapAnimType.StandBy;
            }
            else
            {
                if (m_animType == ECupidMapAnimType.Pose01 || m_animType == ECupidMapAnimType.Pose02 || m_animType == ECupidMapAnimType.Pose03)
                {
                    m_animType = ECupidMapAnimType.StandBy;
                }
                else
                {
                    var r = UnityEngine.Random.Range(0f, 1f);
                    if (r < 0.3f)
                    {
                        m_animType = ECupidMapAnimType.StandBy;
                    }
                    else
                    {
                        r = UnityEngine.Random.Range(0f, 1f);
                        float seg = 0.33333334f;
                        if (r < seg)
                        {
                            m_animType = ECupidMapAnimType.Pose01;
                        }
                        else if (r < seg * 2f)
                        {
                            m_animType = ECupidMapAnimType.Pose02;
                        }
                        else
                        {
                            m_animType = ECupidMapAnimType.Pose03;
                        }
                    }
                }
            }

            if(m_action != null)
            m_action(m_animType == ECupidMapAnimType.Pose01);
            return PlayAnim(m_animType);
        }
    }
}
