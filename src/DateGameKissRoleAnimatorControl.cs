/*
 * Animator state callbacks that forward state lifecycle events to assignable delegates.
 * RoleKissFlirtStart2Cycle reports state entry, completion and exit. BoyPlayPose02 reports entry
 * to and exit from the pose_002 state only while open is true, and passes along the animator's
 * instance ID.
 */
using UnityEngine;
using System;
using ZenmeNia;

public class RoleKissFlirtStart2Cycle : StateMachineBehaviour
{
    public Action OnFlirtAnimStart = () => { };
    public Action<float> OnFlirtAnimEnd = (procress) => { };
    public Action OnFlirtAnimFinish = () => { };

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        OnFlirtAnimStart();
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // normalizedTime keeps counting past 1 across loops, so once it is past 0.999 this fires
        // on every update until the state exits, which can be many times.
        if (stateInfo.normalizedTime > 0.999f)
        {
            OnFlirtAnimFinish();
        }
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Passes the normalized time at exit, e.g. about 0.5 if the state is left halfway and
        // above 1 after a full loop.
        OnFlirtAnimEnd(stateInfo.normalizedTime);
    }
}

public class BoyPlayPose02 : StateMachineBehaviour
{
    public Action<int> OnPose02Enter = (anim) => { };
    public Action<int> OnPose02Exit = (anim) => { };

    public bool open { get; set; }

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (open && stateInfo.IsName("pose_002"))
        {
            OnPose02Enter(animator.GetInstanceID());
        }
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (open && stateInfo.IsName("pose_002"))
        {
            OnPose02Exit(animator.GetInstanceID());
        }
    }

    override public void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}
