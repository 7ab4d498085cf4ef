/*
 * Sets up the girl photo-pose scene for the current role. The role is shown with its shadow
 * hidden, a phone prop is parented under it, a follow camera is spawned, and the role's animation
 * is set up with pose data and an animator controller. Whenever the role starts an animation, the
 * play callback runs the matching phone and camera clips, so prop and camera stay in step with
 * each pose. OnDestroy reverses this: it unhooks the callback, shows the shadow again and destroys
 * the spawned objects.
 */
using UnityEngine;
using TabTale;
using ZenmeNia;

namespace Game.CoverShoot
{
    public class CSFansTypeControl : GameView
    {
        public CoverShootCameraControl CameraControl;

        CocoRoleEntity _curRole;
        GameObject _photoObj;
        Animation _phoneAnimation;

        CameraFollow _cameraFollow;

        string _roleAnimatorName = "GirlPhotoAnimator";


        [Inject]
        public CocoRoleControl RoleControl { get; set; }

        protected override void Start()
        {
            base.Start();

            Init();
        }


        private void Init()
        {
            // InitDatas runs first because the callback hooked in InitCharacter uses the phone
            // animation and follow camera that it creates.
            InitDatas();

            InitCharacter();
        }

        private void InitDatas()
        {
            _curRole = RoleControl.CurRole;
            _photoObj = CocoLoad.Instantiate("phone@player_photo_pose01", RoleControl.CurRole.transform, CocoLoad.TransStayOption.Local);
            _phoneAnimation = _photoObj.GetComponent<Animation>();

            _cameraFollow = CocoLoad.Instantiate<CameraFollow>("cam@player_photo_standby", null, CocoLoad.TransStayOption.Non);
        }

        private void InitCharacter()
        {
            _curRole.gameObject.SetActive(true);
            _curRole.Shadow.gameObject.SetActive(false);

            _curRole.Animation.SetAnimationData(new CoverShootAnimData());
            _curRole.Animation.SetAutoSwithEnable(true);
            _curRole.Animation.SetAnimatorController(_roleAnimatorName);
            // The callback is hooked before Play, so the initial standby animation can already
            // drive the follow camera.
            _curRole.Animation.m_OnPlayAnimation = OnRolePlayAnimation;
            _curRole.Animation.Play("photo_standby");
        }

		private void OnRolePlayAnimation(CCAnimationData animData)
		{
            // Because the phone is stopped first, standby leaves the phone still, and an unlisted
            // animation name stops the phone without changing the camera.
            _phoneAnimation.Stop();
			
            switch (animData.AnimName)
            {
                case "photo_standby":
                    {
                        _cameraFollow.Play("player_photo_standby");
                    }
                    break;
                case "photo_pose01":
                    {
                         _phoneAnimation.Play("player_photo_pose01");

                        _cameraFollow.Play("player_photo_pose01");
                    }
                    break;
                case "photo_pose02":
                    {
                        _phoneAnimation.Play("player_photo_pose02");

                        _cameraFollow.Play("player_photo_pose02");
                    }
                    break;
                case "photo_pose03":
                    {
                        _phoneAnimation.Play("player_photo_pose03");
                        _cameraFollow.Play("player_photo_pose03");
                    }
                    break;
            }
		}


        protected override void OnDestroy()
        {
            base.OnDestroy();

            // The role is only set once Start has run, so this guard covers an object destroyed
            // before Start.
            if(_curRole!=null)
            {
                _curRole.Animation.m_OnPlayAnimation = null;
                _curRole.Shadow.gameObject.SetActive(true);
            }

            if (_cameraFollow != null)
            {
                GameObject.Destroy(_cameraFollow.gameObject);
            }
            
            GameObject.Destroy(_photoObj);
            _phoneAnimation = null;
        }

    }
}
