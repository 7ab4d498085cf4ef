/*
 * Chooses the next face animation for a boy or girl character. The constructor picks that
 * character's standby clip and four pose clips. GetNextAnimData then returns nothing while the
 * eyes are closed and only standby while the switch is off. Otherwise it returns standby twice,
 * followed by one random pose that differs from the previous pose.
 */
using System;
using System.Collections.Generic;
using ZenmeNia;
using UnityEngine;

public class MakeupAnimationData : ISceneAnimationData
{
    //人物眨眼动作数据
    public CCAnimationData CA_Makeup_CloseEyes = new CCAnimationData("face_close_eye",string.Empty,WrapMode.Once);
    //人物睁眼动作数据
    public CCAnimationData CA_Makeup_OpenEyes = new CCAnimationData("face_open_eye",string.Empty,WrapMode.Once);

    //待机动作数据
    public CCAnimationData m_StandbyData;
    //个性动作数据集合
    public List<CCAnimationData> m_PoseData;

    //当前是否闭眼状态
    private bool m_isClosingEye = false;

    // 是否已经播放一次播的动画
    private bool back = false;
    //待机帧数n个，个性动画1次
    private int PlaysNum = 2;
    //上次播放的动画
    private int oldIndex = -1;


    public MakeupAnimationData(bool pIsGirl)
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

    //设置女孩动画
    private void SetGirlAnim()
    {
        //设置待机动画
        m_StandbyData = AnimationConfig.FACE_STANDBY_PLAYER;
        //设置个性动画集合
        m_PoseData = new List<CCAnimationData>() {AnimationConfig.FACE_SEE_PLAYER,
                                                AnimationConfig.FACE_LOOK_PLAYER,
                                                AnimationConfig.FACE_HI_PLAYER,
                                                AnimationConfig.FACE_SING_PLAYER
                                            };
    }

    //设置男孩动画
    private void SetBoyAnim()
    {
        //设置待机动画
        m_StandbyData = AnimationConfig.FACE_STANDBY_PLAYER01;
        //设置个性动画集合
        m_PoseData = new List<CCAnimationData>() {AnimationConfig.FACE_SEE_PLAYER01,
                                                AnimationConfig.FACE_LOOK_PLAYER01,
                                                AnimationConfig.FACE_HI_PLAYER01,
                                                AnimationConfig.FACE_SING_PLAYER01
                                            };
    }

    //设置当前人物是否眨眼状态
    public void SetClosingEyeState(bool closeEye)
    {
        m_isClosingEye = closeEye;
    }

    //获取当前人物是否眨眼状态
    public bool GetEyeCloseState()
    {
        return m_isClosingEye;
    }


    public CCAnimationData GetNextAnimData()
    {
        //当播放后，人物播放待机动画
        if(m_isClosingEye)
        {
            // Returns null while the eye-closed state is set, ahead of every other rule.
            return null;
        }
        if(back)
        {
            return m_StandbyData;
        }
        // PlaysNum starts at 2: the first call returns standby (2 to 1), the second returns
        // standby (1 to 0), and the third returns a pose and resets it to 2, so the cycle repeats
        // every three calls.
        if (PlaysNum > 0)
        {
            PlaysNum--;
            return m_StandbyData;
        }
        else if (PlaysNum <= 0)
        {
            PlaysNum = 2;
            return m_PoseData[getRandomIndex()];
        }

        return m_StandbyData;
    }

    private int getRandomIndex()
    {
        // Range with int bounds excludes the upper bound, so index lies between 0 and Count-1; a
        // repeat of the last pose is rolled again.
        int index = UnityEngine.Random.Range(0, m_PoseData.Count);
        if (index != oldIndex)
        {
            oldIndex = index;
            return index;
        }
        return getRandomIndex();
    }



    /// <summary>
    /// 开关，关闭时只返回待机动画
    /// </summary>
    /// <param name="OnOff">总开关值</param>
    public void SetEnableSwitch( bool OnOff)
    {
        // Passing false stops poses and pins the result to standby; passing true resumes the
        // standby-pose cycle where its counter left off.
        back = !OnOff;
    }
}
