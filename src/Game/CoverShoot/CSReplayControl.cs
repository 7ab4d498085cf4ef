/*
 * Replay view that takes the current role, places it at this view's position with animation
 * cross-fading disabled, and runs PlayAnimation again each time one of its animations finishes.
 * Start resets the index and then calls LoadProp, InitRole and PlayAnimation in that order.
 * PlayAnimation only logs the current index. Clear tears the scene down and runs both from the
 * back button and from OnDestroy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TabTale;
using TabTale.Plugins.Ads;
using ZenmeNia;


namespace Game.CoverShoot
{
    public class CSReplayControl : GameBackView
    {
        CocoRoleEntity m_Role;
        Animator m_PropAnimator;

        CameraFollow m_CameraFollow;

        int m_Index;

        [Inject]
        public CocoRoleControl m_RoleControl { get; set; }

        private RawImage m_RawImage;
        [SerializeField]
        private Camera m_CameraReplay;

        protected override void OnBackButtonClick()
        {
            base.OnBackButtonClick();
            Clear();
        }

        protected override void Start()
        {
            base.Start();
            m_Index = 0;
            LoadProp();
            InitRole();
            PlayAnimation();

        }

        private void InitDefaultStepData()
        {
           
        }

        private void LoadProp()
        {
        }

        private void InitRole()
        {
            m_Role = m_RoleControl.CurRole;
            m_Role.gameObject.SetActive(true);
            m_Role.transform.position = transform.position;
            m_Role.Animation.SetCrossEnable(false);
            // A finish whose animation name contains "lose" ends the chain; any other finish calls
            // PlayAnimation again, so the replay repeats until Clear removes this handler.
            m_Role.Animation.m_OnFinishAnimation = (CCAnimationData ani) =>
            {
                if (ani.AnimName.Contains("lose"))
                {
                    return;
                }
                PlayAnimation();
            };
        }

        private void StopProp()
        {
            m_PropAnimator.Play("empty");
            m_CameraFollow.Stop();
        }

        private void PlayAnimation()
        {

            Debug.LogError("index = " + m_Index);

        }

        public void Clear()
        {
            m_Role.Animation.m_OnPlayAnimation = null;
            m_Role.Animation.m_OnFinishAnimation = null;
            // The clips are read while the controller is still on the role, before
            // CleanAnimatorController runs below, and every clip's event list is emptied.
            AnimationClip[] clips = m_Role.Animation.animator.runtimeAnimatorController.animationClips;

            foreach (AnimationClip clip in clips)
            {
                clip.events = new AnimationEvent[0];
            }

            gameObject.SetActive(false);

            m_Role.Animation.CleanAnimatorController();
            m_Role.gameObject.SetActive(false);

            // The prop animator and follow camera may never have been assigned, so each is
            // destroyed only when set.
            if (m_PropAnimator != null)
            {
                GameObject.Destroy(m_PropAnimator.gameObject);
            }

            if (m_CameraFollow != null)
            {
                GameObject.Destroy(m_CameraFollow.gameObject);
            }
            Debug.LogError("---------- CSReplay clear finished!");

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Clear();
        }


    }
}
