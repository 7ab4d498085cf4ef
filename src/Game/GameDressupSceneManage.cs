/*
 * Runs the dress-up scene: it poses the current role, places the camera, and feeds the
 * gender-matching category list to the dress-up UI. Drag and pinch gestures then turn the role or
 * move the camera inside bounds that depend on zoom and on the selected category. A category click
 * stores m_CurCategory and reframes the camera. A later item click reads that category to pick the
 * animation and framing, then plays a dress effect, awards stars once per item and saves the
 * role's dress ids into the mission. Gesture and button listeners are added in AddListeners and
 * removed in RemoveListeners, and PlayEnd restores the role transform changed in initCharacter.
 */
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;
using System;
using strange.extensions.signal.impl;
using System.Collections.Generic;

namespace Game
{
    public class GameDressupSceneManage : GameGenericSceneBase
    {
        [Inject]
        public CocoDressupData dressupData
        {
            get;
            set;
        }


        [Inject]
        public ZenmeNia.DragGestureSignal dragGestureSignal
        {
            get;
            set;
        }

        [Inject]
        public ZenmeNia.PinchGestureSignal pinchGestureSignal
        {
            get;
            set;
        }

        [Inject]
        public CocoDressupCategoryBtnClickSignal categoryBtnClickSignal
        {
            get;
            set;
        }

        [Inject]
        public CocoDressupItemBtnClickSignal itemBtnClickSignal
        {
            get;
            set;
        }



        [Inject]
        public GameGlobalData m_GameData
        {
            get;
            set;
        }

        [Inject]
        public ProgressData progressData
        {
            get;
            set;
        }
        

        /// <summary>
        /// Camera framings. Far is the start and pinch-out limit, near is the default pinch-in
        /// limit, the shoes pair is used by girls and boys respectively, and the accessory one
        /// serves necklace and hat. Far minus near is (-0.15, -0.07, 1.37).
        /// </summary>
        private Vector3 m_CameraFarPos = new Vector3(-0.55f, 1.69f, 4.33f);
        private Vector3 m_CameraNearPos = new Vector3(-0.4f, 1.76f, 2.96f);
        private Vector3 m_Camera_Pos_Shoes = new Vector3(-0.35f, 1.13f, 2.86f);
        private Vector3 m_Camera_Pos_Shoes_B = new Vector3(-0.44f, 1.13f, 2.86f);
        private Vector3 m_Camera_Pos_Acessory = new Vector3(-0.402f, 1.86f, 2.96f);
        /// <summary>
        /// Overwritten at the end of initCharacter with the role's posed world angles; category and
        /// item clicks tween the role back to it.
        /// </summary>
        private Vector3 m_CharOriAngle = new Vector3(0, 0, 0);

        /// <summary>
        /// Highest and lowest camera heights allowed, reached only at full zoom-in; see
        /// CheckCameraPosY for how the band narrows toward the far position.
        /// </summary>
        private float Drag_Max_Y = 1.95f;
        private float Drag_Min_Y = 1.2f;
        private Camera m_MainCamera;
        private Vector3 m_CameraMoveDir;
        private Vector3 m_CameraOriginPos;
        private Vector3 m_CameraOriginAngles;

        private EDressupCategory m_CurCategory;
        private GameObject dressGuide;
        [SerializeField] private Image m_DressupBG1;
        private Vector3 recordScale;

        private string tParticlesystem = "DressParticlesystem";

        private float m_recordShadowAlpha;

        private GameObject mEffectObject;

        /// <summary>
        /// 拖拽区域
        /// </summary>
        [SerializeField]
        private Collider m_UICollider;
        
        /// <summary>
        /// Shared by the drag and pinch handlers: set at Started, cleared at Ended of either
        /// gesture.
        /// </summary>
        private bool isUGUITouched;

        private float _CameraAnimTime = 0.8f;

        /// <summary>
        /// Fixed for the whole drag at Started, so a drag cannot switch between turning the role
        /// and panning the camera midway.
        /// </summary>
        private bool m_IsDragRotating;

        [SerializeField] private Image m_BackButtonImage;
        [SerializeField] private GameObject handTip;
        [SerializeField] private Transform cupidPos;
        [SerializeField] private Transform cupidEndPos;

        private Coroutine tipCoroutine;
        private Vector3 m_cupidPosition;
        private Vector3 m_cupidRotation;
        private Vector3 m_cupidScale;

        protected override void Start()
        {
            base.Start();
            // Rotation hint arrow; it is destroyed on the first drag update that turns the role.
            this.dressGuide = ZenmeNia.CocoLoad.InstantiateOrCreate("character_rotate_arrow", this.transform, ZenmeNia.CocoLoad.TransStayOption.Local);
            // Needed so pinch gestures receive two touches; PlayEnd turns it off again.
            Input.multiTouchEnabled = true;
        }

        protected override void initCharacter()
        {
            base.initCharacter();

            m_CurRole.gameObject.SetActive(true);
            GameDressupData.ReplaceDoubleMaterials(m_CurRole, gameGlobalData.CurGameRoleId);

            // The camera starts at the far framing, and that position and its current angles
            // become the values that the default category reset returns to.
            m_MainCamera = Camera.main;
            m_MainCamera.transform.localPosition = m_CameraFarPos;
            m_CameraOriginPos = m_CameraFarPos;
            m_CameraOriginAngles = m_MainCamera.transform.eulerAngles;
            m_CameraMoveDir = m_CameraFarPos - m_CameraNearPos;      
            // Girls keep the current background and get the girl categories; boys get the
            // "dressup-boy" background sprite and the boy categories.
            if (gameGlobalData.CurRoleIsGirl)
            {
                GetComponent<CocoDressupUIControl>().Init(dressupData.m_GirlCategories);
            }
            else
            {
                m_DressupBG1.sprite = Resources.Load<Sprite>("dressup-boy");
                GetComponent<CocoDressupUIControl>().Init(dressupData.m_BoyCategories);
            }
            

            if (m_CurRole != null)
            {
                m_CurRole.gameObject.SetActive(true);

                // Records the current shadow strength before lowering it, so cleanCharacter can
                // restore it.
                SetShadowAlpha();

                m_MainCamera = Camera.main;
                m_CurRole.Animation.SetAnimatorController("Animator/character_base");
				// Animation data is chosen by gender, auto-switching is enabled, and its first
				// entry plays right away.
				GameDressupAnimationData animationData = new GameDressupAnimationData(gameGlobalData.CurRoleIsGirl);
				m_CurRole.Animation.SetAutoSwithEnable(true);
				m_CurRole.Animation.SetAnimationData(animationData);
				m_CurRole.Animation.Play(animationData.GetNextAnimData());
            }

            // Fixed pose for the scene; girls are also tilted -5 degrees on x.
            m_CurRole.transform.localPosition = new Vector3(-0.19f, 0.67f, 1.4f);
            m_CurRole.transform.localEulerAngles = new Vector3(0, 0, 0);
            if (gameGlobalData.CurRoleIsGirl)
            {
                m_CurRole.transform.localEulerAngles = new Vector3(-5, 0, 0);
            }
            // The role's own scale is kept so PlayEnd can restore it; during dress-up the role is
            // shown at unit scale.
            recordScale = m_CurRole.transform.localScale;
            m_CurRole.transform.localScale = Vector3.one;

            // Read after the pose above is applied, so category resets turn the role back to this
            // facing.
            m_CharOriAngle = m_CurRole.transform.eulerAngles;

            m_CurRole.Shadow.EnableFollowFreezeY(-0.02f);
        }

        protected override void cleanCharacter()
        {
            base.cleanCharacter();
            // Pairs with SetShadowAlpha in initCharacter; the recorded value is written back.
            ResetShadowAlpha();
            m_DressupBG1.sprite = null;
        }

        /// <summary>
        /// Records the current strength, then sets it to 2/3. ResetShadowAlpha writes back whatever
        /// was recorded, so it relies on this running first.
        /// </summary>
        private void SetShadowAlpha()
        {
            if (m_CurRole != null)
            {
                m_recordShadowAlpha = m_CurRole.Shadow.ShadowStrength;
                m_CurRole.Shadow.ShadowStrength = 2f / 3f;
            }
        }

        private void ResetShadowAlpha()
        {
            if (m_CurRole != null)
            {
                m_CurRole.Shadow.ShadowStrength = m_recordShadowAlpha;
            }
        }

        protected override void initUI()
        {
            base.initUI();
            if (m_BackButtonImage != null)
            {
                // The back button is shown only once the first task is complete.
                m_BackButtonImage.gameObject.SetActive(recordStateModel.IsFirstTaskComplete);
            }
        }

        protected override void cleanUI()
        {
            base.cleanUI();
            Singleton<CupidLevelControl>.GetInstance().ResetCategoryBySceneType(gameGlobalData.CurSceneID, gameGlobalData.CurGameRoleId);
        }

        protected override void AddListeners()
        {
            base.AddListeners();
            this.pinchGestureSignal.AddListener(this.OnScenePinch);
            this.dragGestureSignal.AddListener(this.OnSceneDrag);
            this.categoryBtnClickSignal.AddListener(this.OnCategoryBtnClick);
            this.itemBtnClickSignal.AddListener(this.OnItemBtnClick);
            goldScoreBarCompleteSignal.AddListener(ShowFirstFlowTip);
        }

        protected override void RemoveListeners()
        {
            // The tip coroutine is stopped and story dialogs are closed before the five listeners
            // added in AddListeners are removed; base cleanup runs last, the reverse of
            // AddListeners.
            if (tipCoroutine != null)
            {
                StopCoroutine(tipCoroutine);
            }
            CocoSignals.CocoCloseAllStoryDialog.Dispatch();
            this.dragGestureSignal.RemoveListener(this.OnSceneDrag);
            this.pinchGestureSignal.RemoveListener(this.OnScenePinch);
            this.categoryBtnClickSignal.RemoveListener(this.OnCategoryBtnClick);
            this.itemBtnClickSignal.RemoveListener(this.OnItemBtnClick);
            goldScoreBarCompleteSignal.RemoveListener(ShowFirstFlowTip);
            base.RemoveListeners();
        }


        /// <summary>
        /// When false, the three overrides below return without calling base. It starts true and is
        /// set true again at the end of ShowHandTip.
        /// </summary>
        bool isCanClickBtn = true;
        protected override void OnButtonClickWithButtonName(CocoUINormalButton button, string pButtonName)
        {
            if (!isCanClickBtn) return;
            base.OnButtonClickWithButtonName(button, pButtonName);
        }

        protected override void OnButtonClickWithButtonId(CocoUINormalButton button, TallenorUIButtonID buttonID)
        {
            if (!isCanClickBtn) return;
            base.OnButtonClickWithButtonId(button, buttonID);
        }

        protected override void HideMissionPopup()
        {
            if (!isCanClickBtn) return;
            base.HideMissionPopup();
        }

        protected override void OnLoadingFinished()
        {
            base.OnLoadingFinished();
           
        }

        protected override void PlayEnd()
        {
            // Undoes the scene setup: multi-touch off, role back to zero position and angles with
            // its recorded scale, open modals closed, and the dress effect destroyed.
            Input.multiTouchEnabled = false;

            base.PlayEnd();
            m_CurRole.transform.localPosition = Vector3.zero;
            m_CurRole.transform.localEulerAngles = Vector3.zero;
            m_MainController.popManager.CloseAllModals();
            m_CurRole.transform.localScale = recordScale;
            if (mEffectObject != null)
            {
                Destroy(mEffectObject);
                mEffectObject = null;
            }
        }

        private void OnCategoryBtnClick(CocoDressupCategoryButton button)
        {
            // Stored so that later item clicks, GetNearPos and pinch bounds use this category.
            m_CurCategory = button.DressupCategoryData.m_category;

            ResetCameraAndCharaceter(m_CurCategory);
        }

        private void OnItemBtnClick(CocoDressupItemButton button)
        {
            // Item click flow: flag the mission to grab the avatar, reframe for the stored
            // category, play that category's animation from the girl or boy data, award stars,
            // update hair and necklace morphs, play the effect for the item's parent holder id,
            // mark the mission item, then save the dress ids.
            Singleton<MissionController>.GetInstance().GetCurMissionData().shouldGrabAvatar = true;
            ResetCameraAndCharaceter(m_CurCategory);
            if (GlobalData.CurRoleIsGirl)
            {
                PlayCharacterAnimation(dressupData.GetCategoryData(m_CurCategory).GetAnimData(GlobalData.CurRoleIsGirl));
            }
            else
            {
                PlayCharacterAnimation(dressupData.GetBoyCategoryData(m_CurCategory).GetAnimData(GlobalData.CurRoleIsGirl));
            }
            StarScore(button.DressupItemData);
            GameCreateRoleTool.Instance.SetHairMorph(m_CurRole);
            GameCreateRoleTool.Instance.SetNecklaceMorph(m_CurRole);
            string dressupItemId = button.DressupItemData.LinkedDressItemHolder.ParentHolder.id;
            PlayDressEffect(dressupItemId);
            OnClickMissionItem(button.DressItemId);
            // The main entity's list is cleared and refilled, so it mirrors everything the role
            // currently wears. SaveMission runs even when there is no mission data.
            MissionData missionData = Singleton<MissionController>.GetInstance().GetCurMissionData();
            if (missionData != null)
            {
                GameRoleDB roleDb = missionData.GetMainEntity();
                roleDb.dressupData.Clear();
                roleDb.dressupData.AddRange(m_CurRole.Dress.GetAllDressIds());
            }
            Singleton<MissionController>.GetInstance().SaveMission();
        }

        /// <summary>
        /// Any child named by tParticlesystem is removed first. The id then picks a prefab name,
        /// for example "girl_socks" gives "particle_bottom". Unlisted ids leave the name empty. A
        /// null or empty id stops here, after the old child is removed.
        /// </summary>
        private void PlayDressEffect(string pCategoryID)
        {
            Transform tEffTransform = m_CurRole.transform.Find(tParticlesystem);
            if (tEffTransform)
            {
                GameObject.Destroy(tEffTransform.gameObject);
            }
            string tEffString = string.Empty;
            switch (pCategoryID)
            {
                case "boy_shoes":
                case "girl_shoes":
                    tEffString = "Particle_shoes";
                    break;
                case "girl_top":
                case "boy_top":
                    tEffString = "Particle_top";
                    break;
                case "boy_bottom":
                case "girl_bottom":
                case "girl_socks":
                    tEffString = "particle_bottom";
                    break;
                case "girl_dress":
                    tEffString = "Particle_suit";
                    break;
            }
            if (string.IsNullOrEmpty(pCategoryID))
            {
                return;
            }
            if (mEffectObject != null)
            {
                Destroy(mEffectObject);
                mEffectObject = null;
            }
            mEffectObject = CocoLoad.InstantiateOrCreate(tEffString, m_CurRole.transform, CocoLoad.TransStayOption.Local);
            // Renaming the new effect to tParticlesystem lets the next call's Find locate and
            // remove it.
            mEffectObject.name = tParticlesystem;
        }

        /// <summary>
        /// Activates the next button after half a second.
        /// </summary>
        private IEnumerator ShowNextButton()
        {
            yield return new WaitForSeconds(0.5f);
            if (nextButton != null)
            {
                nextButton.SetActive(true);
            }
        }
        /// <summary>
        /// Does nothing when the button is missing or already in the requested state. Enabling it
        /// after the first task is complete grows it from zero to full size with an elastic ease
        /// over one second, then pulses it between 1 and 1.1 indefinitely.
        /// </summary>
        protected override void SetNextButtonStatus(bool pEnable)
        {
            if (nextButton == null || nextButton.activeSelf == pEnable)
            {
                return;
            }

            nextButton.SetActive(pEnable);
            if (pEnable && recordStateModel.IsFirstTaskComplete)
            {
                nextButton.transform.localScale = Vector3.zero;
                LeanTween.scale(nextButton, Vector3.one * 1f, 1.0f)
                    .setEase(LeanTweenType.easeOutElastic)
                    .setOnComplete(() =>
                    {
                        LeanTween.scale(nextButton, Vector3.one * 1.1f, 1.0f)
                        .setLoopPingPong();
                    });
                
            }

        }


        private void OnSceneFinished()
        {
        }

        private void OnSceneDrag(DragGesture pDragGesture)
        {
            switch (pDragGesture.Phase)
            {
                case ContinuousGesturePhase.Started:
                    // Recorded only at Started. A gesture that begins over the UI drag area is
                    // ignored until Ended, even if the finger leaves that area.
                    isUGUITouched = CCCollider.IsTouchCollider(CocoMainController.UICamera, m_UICollider);
                    // The dominant axis of the first movement decides the mode. A delta of (5, 2)
                    // turns the role, while (1, 4) moves the camera vertically.
                    m_IsDragRotating = Mathf.Abs(pDragGesture.DeltaMove.x) > Mathf.Abs(pDragGesture.DeltaMove.y);

                    CocoDressupUIControl uiControl = GetComponent<CocoDressupUIControl>();
                    if (uiControl != null)
                    {
                        uiControl.HideDrag();
                    }

                    if (m_IsDragRotating)
                    {
                        // Stops running actions on the role so the drag rotation is not
                        // overridden.
                        CCAction.Stop(m_CurRole.gameObject);
                    }
                    break;
                case ContinuousGesturePhase.Updated:
                    // Updates are ignored for drags that began over the UI area and while a
                    // LeanTween is still animating the role.
                    if (!isUGUITouched && !LeanTween.isTweening(m_CurRole.gameObject))
                    {
                        if (m_IsDragRotating)
                        {
                            // Turns the role about y by half the horizontal delta, sign inverted:
                            // a delta of +20 rotates it by -10 degrees.
                            m_CurRole.transform.Rotate(0f, -pDragGesture.DeltaMove.x * 0.5f, 0f);
                            if (dressGuide != null)
                            {
                                Destroy(dressGuide);
                            }
                        }
                        else
                        {
                            DragCamera(pDragGesture.DeltaMove.y);
                        }
                    }
                    break;
                case ContinuousGesturePhase.Ended:
                    isUGUITouched = false;
                    break;
            }
        }

        private void OnScenePinch(PinchGesture pPinchGesture)
        {
            switch (pPinchGesture.Phase)
            {
                case ContinuousGesturePhase.Started:
                    // The same UI-area rule as dragging: a pinch that begins over the UI collider
                    // is ignored until it ends.
                    isUGUITouched = CCCollider.IsTouchCollider(CocoMainController.UICamera, m_UICollider);

                    if (!isUGUITouched)
                    {
                        CCAction.Stop(Camera.main.gameObject);
                    }
                    break;
                case ContinuousGesturePhase.Updated:
                    if (!isUGUITouched)
                    {
                        // If the camera pitch differs from its recorded start, it is tweened back
                        // over 0.2 seconds while zooming.
                        float _deltaAngle = Mathf.Abs(Camera.main.transform.eulerAngles.x - m_CameraOriginAngles.x);
                        if (_deltaAngle > 0)
                        {
                            CCAction.RotateToX(Camera.main.gameObject, m_CameraOriginAngles.x, 0.2f, LeanTweenType.linear);
                        }

                        Vector3 nearPos = GetNearPos();
                        Vector3 pos = Camera.main.transform.localPosition;
                        // Moves along far-minus-near, so a positive Delta approaches the near
                        // framing. With Delta 10 and deltaTime 0.02 the factor is 0.03, lowering z
                        // by about 0.041.
                        pos -= m_CameraMoveDir * pPinchGesture.Delta * Time.deltaTime * 0.15f;

                        // Each axis is clamped between the category's near framing and the far
                        // framing, whichever order they come in.
                        pos.x = CheckValue(pos.x, nearPos.x, m_CameraFarPos.x);
                        pos.y = CheckValue(pos.y, nearPos.y, m_CameraFarPos.y);
                        pos.z = CheckValue(pos.z, nearPos.z, m_CameraFarPos.z);

                        Camera.main.transform.position = pos;
                        // Height is clamped again, because the allowed y band depends on the new
                        // z.
                        CheckCameraPosY();
                    }
                    break;
                case ContinuousGesturePhase.Ended:
                    isUGUITouched = false;
                    break;
            }
        }

        private void DragCamera(float DeltaY)
        {
            float tempY = m_MainCamera.transform.position.y;
            // Vertical movement scales with frame time (factor 0.08) and is then clamped by
            // CheckCameraPosY.
            tempY -= DeltaY * Time.deltaTime * 0.08f;
            CCPosition.Set_Y(m_MainCamera.transform, tempY);
            CheckCameraPosY();
        }

        private Vector3 GetNearPos()
        {
            // Only the shoes category moves the zoom-in limit, to the gender-specific shoes
            // framing.
            if (m_CurCategory == EDressupCategory.Shoes)
            {
                return (gameGlobalData.CurRoleIsGirl ? m_Camera_Pos_Shoes : m_Camera_Pos_Shoes_B);
            }
            else
            {
                return m_CameraNearPos;
            }
        }

        private void CheckCameraPosY()
        {
            // deltaDis is 0 at far z and 1 at near z. At 0 both bounds equal the far y of 1.69, so
            // height is locked. At 1 the band is 1.2 to 1.95. At 0.5 it is about 1.445 to 1.82.
            // The shoes framing at z 2.86 gives about 1.07, slightly past those bounds.
            float deltaDis = (m_CameraFarPos.z - Camera.main.transform.position.z) / (m_CameraFarPos.z - m_CameraNearPos.z);
            float curCameraPos_Y = Camera.main.transform.position.y;
            float diffPos_Y = Drag_Max_Y - Drag_Min_Y;
            float endPos_Y = Drag_Max_Y - (1f - deltaDis) * (Drag_Max_Y - m_CameraFarPos.y);
            float startPos_Y = endPos_Y - diffPos_Y * deltaDis;
            curCameraPos_Y = Mathf.Clamp(curCameraPos_Y, startPos_Y, endPos_Y);
            CCPosition.Set_Y(Camera.main.transform, curCameraPos_Y);
        }

        private void ResetCameraAndCharaceter(EDressupCategory category)
        {
            // The pinch direction is refreshed first so zooming follows the new category's near
            // framing.
            ResetCameraDir();

            Vector3 charaDir = Camera.main.transform.position;
            charaDir.y = m_CurRole.transform.position.y;

            Quaternion charaRotate = Quaternion.LookRotation(charaDir - m_CurRole.transform.position);

            // Cancels running tweens so the reset tweens below start from the current state.
            LeanTween.cancel(m_CurRole.gameObject);
            LeanTween.cancel(Camera.main.gameObject);

            // The role turns back to its posed facing over 0.8 seconds, alongside the camera move.
            CCAction.RotateTo(m_CurRole.gameObject, m_CharOriAngle, _CameraAnimTime, LeanTweenType.linear);

            // Shoes uses the gender-specific framing; necklace and hat use the accessory framing.
            // Any other category returns to the start framing and is the only branch that also
            // restores camera angles.
            if (category == EDressupCategory.Shoes)
            {
                Vector3 _tmpPos = gameGlobalData.CurRoleIsGirl ? m_Camera_Pos_Shoes : m_Camera_Pos_Shoes_B;
                CCAction.Move(Camera.main.gameObject, _tmpPos, _CameraAnimTime, LeanTweenType.easeInOutQuad);
            }
            else if (category == EDressupCategory.Necklace || category == EDressupCategory.Hat)
            {
                CCAction.Move(Camera.main.gameObject, m_Camera_Pos_Acessory, _CameraAnimTime, LeanTweenType.easeInOutQuad);
            }
            else
            {
                CCAction.Move(Camera.main.gameObject, m_CameraOriginPos, _CameraAnimTime, LeanTweenType.easeInOutQuad);
                CCAction.RotateTo(Camera.main.gameObject, m_CameraOriginAngles, _CameraAnimTime, LeanTweenType.easeInOutQuad);
            }
        }

        private void ResetCameraDir()
        {
            m_CameraMoveDir = m_CameraFarPos - GetNearPos();
        }

        /// <summary>
        /// Clamps value between x and y in either order: (3, 5, 2) gives 3, and (6, 2, 5) gives 5.
        /// </summary>
        private float CheckValue(float value, float x, float y)
        {
            float min, max;
            if (x > y)
            {
                min = y;
                max = x;
            }
            else
            {
                min = x;
                max = y;
            }

            value = Mathf.Clamp(value, min, max);

            return value;
        }

        private void PlayCharacterAnimation(CCAnimationData animData)
        {
            // Skips replaying when this data is already current, so repeated clicks in one
            // category do not restart the animation.
            if (animData != m_CurRole.Animation.CurrAnimData)
            {
                m_CurRole.Animation.Play(animData);
            }
        }

        public void MakeCharacterFaceToCamera()
        {
            CCAction.Stop(m_CurRole.gameObject);

            // Flattened to the horizontal plane so the role only turns about y.
            Vector3 _lookDir = Camera.main.transform.position - m_CurRole.transform.position;
            _lookDir.y = 0;
            Quaternion _lookAngle = Quaternion.LookRotation(_lookDir);

            float _deltaAngle = Quaternion.Angle(m_CurRole.transform.rotation, _lookAngle);
            if (_deltaAngle > 0.1f)
            {
                // Duration is the angle divided by 360, so a 90 degree turn takes 0.25 seconds;
                // differences under 0.1 degrees are skipped.
                LeanTween.rotateY(m_CurRole.gameObject, _lookAngle.eulerAngles.y, _deltaAngle / 360.0f).setEase(LeanTweenType.easeOutQuad);
            }
        }

        private void ZoomCameraToCharacter(bool zoomIn)
        {
            Transform t = Camera.main.transform;
            CCAction.Stop(t.gameObject);

            Vector3 targetPos = zoomIn ? m_CameraNearPos : m_CameraFarPos;
            float _cameraMoveDis = Vector3.Distance(targetPos, t.localPosition);
            if (_cameraMoveDis > 0.01f)
            {
                // Duration is the distance divided by 0.25, a speed of 0.25 units per second. The
                // full far-to-near path of about 1.38 takes about 5.5 seconds.
                LeanTween.moveLocal(t.gameObject, targetPos, _cameraMoveDis / 0.25f).setEase(LeanTweenType.easeOutQuad);
            }
        }

        protected override void cleanScene()
        {
            // Leaving before the first task is complete, with the current mission unfinished,
            // disposes the first mission before base cleanup.
            if (!recordStateModel.IsFirstTaskComplete && !Singleton<MissionController>.GetInstance().GetCurMissionData().MissionIsComplete())
            {
                Singleton<MissionController>.GetInstance().DisposeFirstMissionInFirstTask();
            }
            base.cleanScene();
        }

        protected override void SceneComplete()
        {
            base.SceneComplete();
            // Adds one to the dress-up completion count stored under the DressUp scene id's name.
            int completeTime = recordStateModel.GetInt(TallenorSceneID.DressUp.ToString());
            recordStateModel.SetData(TallenorSceneID.DressUp.ToString(), completeTime + 1);
        }

        [Inject]
        public GenerateStarSingal generateStarSingal
        {
            get;
            set;
        }

        /// <summary>
        /// Ids of items that have already awarded stars; each id awards only once per instance of
        /// this scene.
        /// </summary>
        public List<string> userItemList = new List<string>();
        /// <summary>
        /// 穿戴物品星星播放
        /// </summary>
        public void StarScore(CocoRoleDressItemHolder dressupItemData)
        {
            if (userItemList.Contains(dressupItemData.id)) return;
            userItemList.Add(dressupItemData.id);

            GameRecordStateModel stateModel = CocoRoot.GetInstance<GameRecordStateModel>(null);
            // Star count and chance come from the level config for the current cupid level; the
            // chance is truncated to an int.
            int count1 = Singleton<CupidLevelControl>.GetInstance().LevelConfig.GetItemTaskCount(stateModel.CupidLevel);
            int chance = (int)Singleton<CupidLevelControl>.GetInstance().LevelConfig.GetItemTaskRate(stateModel.CupidLevel);
            generateStarSingal.Dispatch(count1, chance, Vector3.zero);
        }


        private void ShowFirstFlowTip()
        {
        }

        /// <summary>
        /// Waits 2 seconds, then polls each frame until no popup is showing. It records the cupid's
        /// position, rotation and scale, then places it at cupidPos's x and y with z -2, turned 180
        /// degrees, at six times unit scale. After another half second it plays a pose, opens a
        /// dialog the player must click to close, and re-enables buttons.
        /// </summary>
        private IEnumerator ShowHandTip()
        {
            yield return new WaitForSeconds(2f);

            while (CocoMainController.isPopupShowing)
            {
                yield return new WaitForEndOfFrame();
            }

            CreateCupidEntity();
            this.m_CupidRole.gameObject.SetActive(true);
            m_cupidPosition = this.m_CupidRole.transform.position;
            m_cupidRotation = this.m_CupidRole.transform.localEulerAngles;
            m_cupidScale = this.m_CupidRole.transform.localScale;
            this.m_CupidRole.transform.position = new Vector3(cupidPos.transform.position.x, cupidPos.transform.position.y, -2f);
            this.m_CupidRole.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            this.m_CupidRole.transform.localScale = Vector3.one * 6f;

            yield return new WaitForSeconds(.5f);
            this.m_CupidRole.Animation.animator.Play("fly_pose02");
            CocoStoryDialogDataModel tPlayer = CocoStoryDialogDB.IntroDJData(StoryPerfabType.Right, new string[] { GameLocalization.Get("txt_story_1_13_cupid") });
            tPlayer.itemRootPosition = new Vector3(352, 556, 0);
            tPlayer.autoClose = false;
            tPlayer.canClickDialogClose = true;
            tPlayer.hasMask = false;
            tPlayer.tipEnable = false;
            StartCoroutine(CocoStoryDialogManager.Instance.ShowDialog(tPlayer));

            isCanClickBtn = true;
            yield return new WaitForSeconds(1f);
        }

        /// <summary>
        /// Returns the cupid to the world origin and to the rotation and scale recorded in
        /// ShowHandTip. Before ShowHandTip has run, those fields are still zero vectors.
        /// </summary>
        private void ResetCupidPosition()
        {
            if (m_CupidRole != null)
            {
                m_CupidRole.transform.position = Vector3.zero;
                m_CupidRole.transform.localRotation = Quaternion.Euler(m_cupidRotation);
                m_CupidRole.transform.localScale = m_cupidScale;
            }
        }
    }
}
