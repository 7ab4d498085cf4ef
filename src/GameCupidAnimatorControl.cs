/*
 * Drives the cupid Animator through triggers and a result bool. GameEnd stores the result and
 * triggers game_end; FlyEnd triggers fly_end and picks a win or defeat sound from that stored
 * bool, so GameEnd must come before FlyEnd for the right sound. SetAnimator must run before
 * either.
 */
using UnityEngine;
using ZenmeNia;

public class GameCupidAnimatorControl : ISceneAnimationData
{
    Animator _animator;
    public GameCupidAnimatorControl()
    {

    }

    public void SetAnimator(Animator pAnimator)
    {
        _animator = pAnimator;
    }

    void PlayAnim(string tName)
    {
        _animator.SetTrigger(tName);
    }

    void PlayResultAnim(bool pResult)
    {
        _animator.SetBool("result", pResult);
    }

    public void GameEnd(bool pResult)
    {
        PlayResultAnim(pResult);
        PlayAnim("game_end");
    }

    public void FlyEnd()
    {
        PlayAnim("fly_end");
        if (_animator.GetBool("result"))
        {
            CocoAudio.PlaySound("sound_effect/cupid@win-win01", false);
        }
        else
        {
            CocoAudio.PlaySound("sound_effect/cupid@defeated", false);
        }
    }

    public void PlayIdle()
    {
        PlayAnim("fly_standby");
    }

    public CCAnimationData GetNextAnimData()
    {
        return null;
    }
}
