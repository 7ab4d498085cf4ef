/*
 * Runs the makeup room scene: it sets up the selected boy or girl character, resets its face
 * textures, repaints the saved makeup and reacts to touch, category and item input until the scene
 * ends. initCharacter places the role and sets its animator and animation data. It then calls
 * Clean, binds MakeupNewControl to the body and calls RePaint, so saved makeup lands on freshly
 * copied default textures; hat items and the hat and glasses are hidden until cleanCharacter shows
 * them again. Finger-down, drag and button signals share the isUGUITouched flag, the last clicked
 * category and CurAniData, which drive rotation, camera tweens and eye animations. Start forces
 * multi-touch on, and PlayEnd puts the saved setting back.
 */
using UnityEngine;
using System.Collections;
using ZenmeNia;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Game
{
    /// <summary>
    /// 化妆室场景类
    /// </summary>
    public class GameMakeupSceneManage : GameGenericSceneBase
    {

        /// <summary>
        /// Taken from this same GameObject when the character is set up. RemoveListeners sets it to
        /// null, and PlayEnd calls Clear on it.
        /// </summary>
        private MakeupNewControl m_MakeupControl;
        [SerializeField]
        private MakeupEffectControl m_EffectControl;
        /// <summary>
        /// Holds the value Input.multiTouchEnabled had before this scene forced it on, so PlayEnd
        /// can put it back.
        /// </summary>
        bool _multiTouchEnabled;

        [SerializeField]
        private bool m_IsDebug = false;
        [Inject]
        public DownEventSignal m_DownSingal { get; set; }

        [Inject]
        public DragGestureSignal dragGestureSignal { get; set; }

        [Inject]
        public PinchGestureSignal pinchGestureSignal { get; set; }

        [Inject]
        public MakeupCategoryClickSignal makeupCategoryBtnClickSignal { get; set; }

        [Inject]
        public MakeupItemClickSignal makeupItemClickSignal { get; set; }

        /// <summary>
        /// Hat-category dress items that were deactivated on entry. cleanCharacter reactivates and
        /// empties the list, and returns early while it is still null.
        /// </summary>
        private List<CocoDressItemModelSet> m_dressItemList;

        public CocoRoleEntity CurRole { get { return m_CurRole; } }

        /// <summary>
        /// Created for the current gender in initCharacter. Its eye-close state is read and set by
        /// item clicks and OpenEye, and its switch flag is toggled by PlayCharacterAnimation.
        /// </summary>
        private MakeupAnimationData CurAniData;
        private SkinnedMeshRenderer HideGO;
        private GameObject _GlassesObject;

        protected override void Start()
        {
            base.Start();
            // The old setting is saved before it is overwritten, because once it is forced to true
            // it could no longer be read.
            _multiTouchEnabled = Input.multiTouchEnabled;
            Input.multiTouchEnabled = true;
        }


        protected override void initCharacter()
        {
            base.initCharacter();

            MakeupRoleData.Instance.InitMakeupRoleData();

            m_CurRole.gameObject.SetActive(true);
            // The role starts at its gender's near position, the same vector ZoomCameraToCharacter
            // uses as the zoom-in target for that gender.
            m_CurRole.transform.localPosition = gameGlobalData.CurRoleIsGirl ? m_CameraNearPos : m_BoyCameraNearPos;

            //加载使用该角色的ActorController
            string newActorController = gameGlobalData.CurRoleIsGirl ? "MakeupGirlCharacterController" : "MakeupBoyCharacterController";
            m_CurRole.Animation.SetAnimatorController(newActorController);

            // The data object is handed to the animation component before its standby entry is
            // played, and it is kept in CurAniData for later eye-state checks.
            CurAniData = new MakeupAnimationData(gameGlobalData.CurRoleIsGirl);
            m_CurRole.Animation.SetAnimationData(CurAniData);

            m_CurRole.Animation.Play(CurAniData.m_StandbyData);
            m_CurRole.Animation.SetAutoSwithEnable(true);

            // Textures are reset first, then the makeup control is bound to the body and the saved
            // makeup is repainted, so painting always starts from fresh copies of the default
            // textures.
            Clean();
            m_MakeupControl = GetComponent<MakeupNewControl>();
            m_MakeupControl.Init(m_CurRole.Body);
            RePaint();

            //为了效率隐藏眼镜等配件
            string hatKey = GameDressupData.GetHolderKeyByRoleIdAndCategory(gameGlobalData.CurRoleID, EDressupCategory.Hat);
            // The holder key comes from the role id and the Hat category. Each item found under it
            // is marked inactive, and cleanCharacter relies on this same list to undo the change.
            m_dressItemList = m_CurRole.Dress.GetDressItemsByCategory(hatKey);
            for (int i = 0; i < m_dressItemList.Count; i++)
            {
                m_dressItemList[i].IsActive = false;
            }


            // Besides the per-item flags, the tool hides the hat and glasses on the role as a
            // whole; cleanCharacter calls the same methods with true.
            GameCreateRoleTool.Instance.SetHatActive(m_CurRole, false);
            GameCreateRoleTool.Instance.SetGlassesActive(m_CurRole, false);
        }


        protected override void cleanCharacter()
        {
            base.cleanCharacter();

            // The hat and glasses hidden on entry are shown again, with or without a hat item.
            if (m_dressItemList == null) return;

            // After reactivating, the list is emptied, so a repeated cleanup finds no items,
            // although the two tool calls below still run.
            for (int i = 0; i < m_dressItemList.Count; i++)
            {
                m_dressItemList[i].IsActive = true;
            }
            m_dressItemList.Clear();

            GameCreateRoleTool.Instance.SetHatActive(m_CurRole, true);
            GameCreateRoleTool.Instance.SetGlassesActive(m_CurRole, true);

        }


        protected override void initUI()
        {
            base.initUI();
            GetComponent<GameMakeupUIControl>().Init();
            // The item-click listener is added here rather than in AddListeners; RemoveListeners
            // removes it along with the other signals.
            makeupItemClickSignal.AddListener(OnMakeupItemClick);
        }

        protected override void cleanUI()
        {
            base.cleanUI();
            // Resets the CupidLevelControl categories for the current scene id and game role id
            // when the UI is torn down.
            Singleton<CupidLevelControl>.GetInstance().ResetCategoryBySceneType(gameGlobalData.CurSceneID, gameGlobalData.CurGameRoleId);

        }




        /// <summary>
        /// Does the same texture reset, makeup binding and repaint as initCharacter, then
        /// initialises the UI. It also hides the first glasses item and applies the saved hat
        /// index.
        /// </summary>
        void init()
        {
            Clean();

            m_MakeupControl = GetComponent<MakeupNewControl>();
            m_MakeupControl.Init(m_CurRole.Body);
            RePaint();

            GameMakeupUIControl uiControl = GetComponent<GameMakeupUIControl>();
            uiControl.Init();

            //为了效率隐藏眼镜等配件
            string glassesKey = gameGlobalData.CurRoleIsGirl ? "girl_glasses" : "boy_glasses";
            List<string> glasses = m_CurRole.Dress.GetDressIdsByCategory(glassesKey);
            // Only the first glasses id is used, and only its first renderer's object is hidden.
            // That object is kept in _GlassesObject so PlayEnd can show it again.
            if (glasses.Count > 0)
            {
                CocoDressItemModelSet glassesModel = m_CurRole.Dress.GetDressItem(glasses[0]);
                _GlassesObject = glassesModel.ItemRenderers[0].gameObject;
                _GlassesObject.SetActive(false);
            }

            if (gameGlobalData.CurRoleIsGirl)
            {
                int girlHatIndex = 0;
                TallenorMakeupCategory category = TallenorMakeupCategory.GirlHat;
                // ForEach overwrites the index on every match, so the last hat entry in makeupData
                // wins; if there is no entry, index 0 is applied.
                gameGlobalData.curRoleDB.makeupData.ForEach(delegate (GameCharacterMakeupData data)
                {
                    if (data.m_CurMakeupCategory == category)
                    {
                        girlHatIndex = data.m_Index;
                    }
                });
                HomeCategory girlHatCategpry = HomeCategory.GirlHat;
                GameCreateRoleTool.Instance.SetHomeData(m_CurRole, girlHatCategpry, girlHatIndex);
            }
            else
            {
                int boyHatIndex = 0;
                TallenorMakeupCategory category = TallenorMakeupCategory.BoyHat;
                // Same rule for the boy: the last BoyHat entry wins, or index 0 if none is found.
                gameGlobalData.curRoleDB.makeupData.ForEach(delegate (GameCharacterMakeupData data)
                {
                    if (data.m_CurMakeupCategory == category)
                    {
                        boyHatIndex = data.m_Index;
                    }
                });
                HomeCategory girlHatCategpry = HomeCategory.BoyHat;
                GameCreateRoleTool.Instance.SetHomeData(m_CurRole, girlHatCategpry, boyHatIndex);
            }

        }



        protected override void AddListeners()
        {
            base.AddListeners();
            m_DownSingal.AddListener(OnSceneDown);
            dragGestureSignal.AddListener(OnSceneDrag);
            pinchGestureSignal.AddListener(OnScenePinch);
            makeupCategoryBtnClickSignal.AddListener(OnMakeupCategoryClick);
        }


        protected override void RemoveListeners()
        {
            // All signal listeners are removed here, including the item listener added in initUI.
            // The makeup control reference is then dropped before the base class runs.
            m_DownSingal.RemoveListener(OnSceneDown);
            dragGestureSignal.RemoveListener(OnSceneDrag);
            pinchGestureSignal.RemoveListener(OnScenePinch);
            makeupCategoryBtnClickSignal.RemoveListener(OnMakeupCategoryClick);
            makeupItemClickSignal.RemoveListener(OnMakeupItemClick);
            m_MakeupControl = null;
            base.RemoveListeners();
        }

        protected override void PlayEnd()
        {
            base.PlayEnd();

            // Only set when init found a glasses item, so a role without glasses skips this step.
            if (_GlassesObject != null)
                _GlassesObject.SetActive(true);

            Input.multiTouchEnabled = _multiTouchEnabled;
            // Closes every open modal as the scene ends, before the makeup control is cleared.
            m_MainController.popManager.CloseAllModals();           
            if(HideGO != null)
            {
                HideGO.gameObject.SetActive(true);
            }
            m_MakeupControl.Clear();
        }

        protected override void OnLoadingFinished()
        {
            base.OnLoadingFinished();

        }

        [SerializeField]
        private Collider[] m_UIColliders;
        /// <summary>
        /// Set on finger down when any UI collider is under the touch, read by drag updates to
        /// block rotation, and reset when the drag ends.
        /// </summary>
        private bool isUGUITouched = false;

        private void OnSceneDown(FingerDownEvent downEvent)
        {

            // The loop stops at the first collider that is hit. If the array is empty, the flag
            // keeps its previous value, which the last drag end reset to false.
            foreach (Collider target in m_UIColliders)
            {
                isUGUITouched = CCCollider.IsTouchCollider(CocoMainController.UICamera, target);
                if (isUGUITouched) break;
            }
        }



        private void OnSceneDrag(DragGesture pDragGesture)
        {
            switch (pDragGesture.Phase)
            {
                case ContinuousGesturePhase.Started:
                    break;
                case ContinuousGesturePhase.Updated:
                    if (!isUGUITouched && !LeanTween.isTweening(m_CurRole.gameObject))
                    {
                        // Yaw changes by half the horizontal drag delta, with the sign flipped;
                        // for example, a delta of 20 turns the role -10 degrees about Y. Rotation
                        // is skipped while any LeanTween runs on the role, such as the face-camera
                        // or zoom tweens.
                        m_CurRole.transform.Rotate(0, -pDragGesture.DeltaMove.x * 0.5f, 0);
                    }
                    break;
                case ContinuousGesturePhase.Ended:
                    isUGUITouched = false;

                    break;
            }
        }

        private Vector3 _NearPos { get { return gameGlobalData.CurRoleIsGirl ? m_CameraNearPos : m_BoyCameraNearPos; } }
        private Vector3 _FarPos { get { return gameGlobalData.CurRoleIsGirl ? m_CameraFarPos : m_BoyCameraFarPos; } }
        Vector3 m_CameraNearPos = new Vector3(0.04f, -1.05f, -0.65f);
        Vector3 m_CameraFarPos = new Vector3(0.04f, -1.05f, -0.65f);
        /// <summary>
        /// Boy
        /// </summary>
        Vector3 m_BoyCameraNearPos = new Vector3(0.08f, -1.13f, -0.77f);
        Vector3 m_BoyCameraFarPos = new Vector3(0.08f, -1.13f, -0.77f);
        float m_PinchOffset = -0.001f;

        private void OnScenePinch(PinchGesture pPinchGesture)
        {
        }

        /// <summary>
        /// Built lazily on first access. Clicking any listed category keeps the camera far (zoomIn
        /// false); every other category zooms in.
        /// </summary>
        List<TallenorMakeupCategory> _farCameraCategory;
        public List<TallenorMakeupCategory> farCameraCategory
        {
            get
            {
                if (_farCameraCategory == null)
                {
                    _farCameraCategory = new List<TallenorMakeupCategory>{
                        TallenorMakeupCategory.Accessories, TallenorMakeupCategory.Accessories_Boy,
                        TallenorMakeupCategory.Hair, TallenorMakeupCategory.Hair_Boy,
                        TallenorMakeupCategory.BoyHairColor, TallenorMakeupCategory.GirlHairColor,
                        TallenorMakeupCategory.BoyHat, TallenorMakeupCategory.GirlHat

                    };
                }
                return _farCameraCategory;
            }
        }





        TallenorMakeupCategory m_category;
        /// <summary>
        /// Handles the make up category button click.
        /// </summary>
        /// <param name="pButton">P button.</param>
        private void OnMakeupCategoryClick(MakeupCategoryButton pButton)
        {
            // For example, Hair is in the list, so CameraCharacter gets zoomIn false; Eyeline is
            // not, so it gets true. The category is stored after the camera call so item clicks
            // can check it.
            CameraCharacter(!farCameraCategory.Contains(pButton.CategoryData.Category), pButton.CategoryData.Category);
            m_category = pButton.CategoryData.Category;
        }

        private void OnMakeupItemClick(MakeupItemButton itemButton)
        {
            // Every item click flags the current mission data to grab the avatar.
            Singleton<MissionController>.GetInstance().GetCurMissionData().shouldGrabAvatar = true;

            // isHair is true only for the beard colour and moustache colour categories, read from
            // the item itself.
            bool isHair = (itemButton.MakeupItemData.Category == TallenorMakeupCategory.BoyBeardColor || itemButton.MakeupItemData.Category == TallenorMakeupCategory.BoyMoustacheColor);
            OnClickMissionItem(itemButton.MakeupItemData.ID, isHair);
            // This tests the last clicked category button, not the clicked item's own category.
            if (m_category == TallenorMakeupCategory.Eyeline)
            {

                // Eyes are closed only if they are not already closed. Each click stops the
                // pending OpenEye and starts a new one, so the eyes reopen one second after the
                // last click; clicks at 0 s and 0.6 s reopen them at 1.6 s.
                if (!CurAniData.GetEyeCloseState())
                {
                    CurAniData.SetClosingEyeState(true);
                    m_CurRole.Animation.Play(CurAniData.CA_Makeup_CloseEyes);
                }

                if (m_enumerator != null)
                {
                    StopCoroutine(m_enumerator);

                }
                m_enumerator = StartCoroutine(OpenEye());

            }

        }
        /// <summary>
        /// Handle of the pending OpenEye coroutine, kept so a new Eyeline click can cancel it.
        /// </summary>
        Coroutine m_enumerator;
        IEnumerator OpenEye()
        {
            yield return new WaitForSeconds(1f);
            CurAniData.SetClosingEyeState(false);
            m_CurRole.Animation.Play(CurAniData.CA_Makeup_OpenEyes);
        }

        protected override void OnButtonClickWithButtonId(CocoUINormalButton button, TallenorUIButtonID buttonID)
        {
            if (buttonID == TallenorUIButtonID.Common_Complete)
            {
            }

            base.OnButtonClickWithButtonId(button, buttonID);
        }

        /// <summary>
        /// Called with OnStart true when work on a category begins and false when it ends;
        /// categories not listed do nothing. Face categories hold face_standby and turn off
        /// switching in the animation data, Eyelash freezes on face_stop, and Eyeline or Eyeshadow
        /// close the eyes. The end branch undoes each of these.
        /// </summary>
        public void PlayCharacterAnimation(TallenorMakeupCategory _category, bool OnStart)
        {
            if (OnStart)
            {
                switch (_category)
                {
                    case TallenorMakeupCategory.Eyebrow:
                    case TallenorMakeupCategory.Eyecolor:
                    case TallenorMakeupCategory.Lipgloss:
                    case TallenorMakeupCategory.Lipstick:
                    case TallenorMakeupCategory.Cheek:
                    case TallenorMakeupCategory.Painting:
                        // The standby clip is replayed only if layer 0 is not already in that
                        // state, so it does not restart.
                        if (!m_CurRole.Animation.animator.GetCurrentAnimatorStateInfo(0).IsName("face_standby")) 
                        {
                            m_CurRole.Animation.Play("face_standby");
                        }
                        CurAniData.SetEnableSwitch(false);

                        break;
                    case TallenorMakeupCategory.Eyelash:
                        m_CurRole.Animation.Play("face_stop");
                        m_CurRole.Animation.SetAutoSwithEnable(false);
                        break;
                    case TallenorMakeupCategory.Eyeline:
                    case TallenorMakeupCategory.Eyeshadow:
                        close = true;
                        m_CurRole.Animation.Play( "face_close_eye");
                        m_CurRole.Animation.SetAutoSwithEnable(false);
                        
                        break;

                }
            }
            else
            {
                switch (_category)
                {
                    case TallenorMakeupCategory.Eyebrow:
                    case TallenorMakeupCategory.Eyecolor:
                    case TallenorMakeupCategory.Lipgloss:
                    case TallenorMakeupCategory.Lipstick:
                    case TallenorMakeupCategory.Cheek:
                    case TallenorMakeupCategory.Painting:
                        CurAniData.SetEnableSwitch(true);
                        break;
                    case TallenorMakeupCategory.Eyelash:
                        m_CurRole.Animation.SwitchAnimation();
                        m_CurRole.Animation.SetAutoSwithEnable(true);
                        break;
                    case TallenorMakeupCategory.Eyeline:
                    case TallenorMakeupCategory.Eyeshadow:
                        // The close flag is shared by Eyeline and Eyeshadow. face_open_eye plays
                        // only after a start call closed the eyes, and the flag is cleared so it
                        // plays once.
                        if (close)
                        {
                            close = false;
                            m_CurRole.Animation.Play("face_open_eye");
                        }                       
                        m_CurRole.Animation.SetAutoSwithEnable(true);
                        break;

                }
            }
        }

        bool close = false;


        public void CameraCharacter(bool zoomIn, TallenorMakeupCategory category)
        {
            // Any running CCAction on the role is stopped before the rotation and move tweens are
            // started.
            CCAction.Stop(m_CurRole.gameObject);
            MakeCharacterFaceToCamera(category);
            ZoomCameraToCharacter(zoomIn);
        }

        /// <summary>
        /// 因为在高亮打开的时候是一个按钮左右移动的动作，但是有的项目需要角色面相镜头，所以要做调整。
        /// </summary>
        public void MakeCharacterFaceToCamera(TallenorMakeupCategory category)
        {
            // Hair-colour categories keep the current yaw. Every other category turns the role
            // back to 0 degrees over 0.3 s, and drag rotation stays blocked while that tween runs.
            if (category == TallenorMakeupCategory.BoyHairColor || category == TallenorMakeupCategory.GirlHairColor)
            {
                return;
            }
            LeanTween.rotateY(m_CurRole.gameObject, 0.0f, 0.3f).setEase(LeanTweenType.easeOutQuad);
        }

        public void ZoomCameraToCharacter(bool zoomIn)
        {
            Transform _target = m_CurRole.transform;
            Vector3 _nearPos;
            if (gameGlobalData.CurRoleIsGirl)
            {
                _nearPos = zoomIn ? m_CameraNearPos : m_CameraFarPos;
            }
            else
            {
                _nearPos = zoomIn ? m_BoyCameraNearPos : m_BoyCameraFarPos;
            }
            // The duration is the distance divided by 0.5, a speed of 0.5 units per second; a
            // distance of 0.2 gives 0.4 s. Moves of 0.01 or less are skipped.
            float _distance = Vector3.Distance(_nearPos, _target.localPosition);
            if (_distance > 0.01f)
            {
                LeanTween.moveLocal(_target.gameObject, _nearPos, _distance / 0.5f).setEase(LeanTweenType.easeOutQuad);
            }
        }

        /// <summary>
        /// Gives the head renderer fresh copies of its main, detail-layer and second-layer default
        /// textures. For girls, the eyelash texture is reset as well.
        /// </summary>
        public void Clean()
        {
            if (gameGlobalData.CurRoleIsGirl)
            {
                GameObject _targetGO = m_CurRole.Body.GetRenderer(CocoRoleRendererID.Head).gameObject;
                ResetTexture(m_HeadTexture, _targetGO, "_MainTex");
                Texture2D tmpTexture = gameGlobalData.CurRoleIsGirl ? m_HeadDetailLayerGirl : m_HeadDetailLayerBoy;
                ResetTexture(tmpTexture, _targetGO, "_LayerTex1");
                ResetTexture(m_HeadUV2, _targetGO, "_LayerTex2");


                GameObject _targetEyelash = m_CurRole.Body.GetRenderer(CocoRoleRendererID.Eyelash).gameObject;
                ResetTexture(m_EyelashTexture, _targetEyelash);

            }
            else
            {
                GameObject _targetGO = m_CurRole.Body.GetRenderer(CocoRoleRendererID.Head).gameObject;
                ResetTexture(m_HeadTexture_boy, _targetGO, "_MainTex");
                Texture2D tmpTexture = gameGlobalData.CurRoleIsGirl ? m_HeadDetailLayerGirl : m_HeadDetailLayerBoy;
                ResetTexture(tmpTexture, _targetGO, "_LayerTex1");
                ResetTexture(m_HeadUV2, _targetGO, "_LayerTex2");
            }

        }

        private void RePaint()
        {
            // Makeup entries come from the current mission's main entity and are painted in list
            // order; an empty list paints nothing.
            GameRoleDB mainData = Singleton<MissionController>.GetInstance().GetCurMissionData().GetMainEntity();
            List<GameCharacterMakeupData> datas = mainData.makeupData;
            datas.ForEach(delegate (GameCharacterMakeupData data)
            {
                m_MakeupControl.Paint(data);
            }
            );
        }

        /// <summary>
        /// Reset the texture to default
        /// </summary>
        /// <param name="_targetGO">_target GO.</param>
        private void ResetTexture(Texture2D _DefaultTexture, GameObject _targetGO, string layer = null)
        {
            // A null default texture leaves the renderer untouched.
            if (_DefaultTexture != null)
            {


                // Copies the default into a new ARGB32 texture without mipmaps, so painting
                // changes the copy and the default asset stays as it is.
                Texture2D _DefaultCopyTexture = new Texture2D(_DefaultTexture.width, _DefaultTexture.height, TextureFormat.ARGB32, false);

                _DefaultCopyTexture.SetPixels32(_DefaultTexture.GetPixels32());
                _DefaultCopyTexture.Apply();

                // Uses the first SkinnedMeshRenderer under the target. Renderer.material gives
                // that renderer its own material instance.
                SkinnedMeshRenderer logController = _targetGO.GetComponentInChildren<SkinnedMeshRenderer>();
                // A null or empty layer sets the main texture; otherwise the named shader
                // property, such as "_LayerTex1", is set.
                if (string.IsNullOrEmpty(layer))
                {
                    logController.material.mainTexture = _DefaultCopyTexture;
                }
                else
                {
                    logController.material.SetTexture(layer, _DefaultCopyTexture);
                }
            }
        }


        protected override void OnBackButtonClick()
        {
            base.OnBackButtonClick();
        }


        [SerializeField]
        protected Texture2D m_HeadTexture;
        [SerializeField]
        protected Texture2D m_HeadDetailLayerGirl;
        [SerializeField]
        protected Texture2D m_HeadDetailLayerBoy;

        [SerializeField]
        protected Texture2D m_HeadUV2;

        [SerializeField]
        protected Texture2D m_EyelashTexture;

        [SerializeField]
        protected Texture2D m_HeadTexture_boy;
        #region HairTexturebuilder

        private void PlayVButtonPop()
        {
            m_Vbutton.PlayTweenScale();
        }

        protected override void SceneComplete()
        {
            base.SceneComplete();

            // The completion count is stored under the Makeup scene id's name and increased by one
            // each time the scene completes.
            int complete_time = recordStateModel.GetInt(TallenorSceneID.Makeup.ToString());
            recordStateModel.SetData(TallenorSceneID.Makeup.ToString(), complete_time + 1);
        }
        #endregion

        [SerializeField]
        private bool tempIsGirl = true;
        [SerializeField]
        private Image m_BackButtonImage;

        [SerializeField]
        private TallenorUITweenScaleButton m_Vbutton;
    }
}

/// <summary>
/// Serializable hair-painting settings holding a hue, an index, a replace-hue switch and two fix
/// vectors, with the defaults shown.
/// </summary>
[System.Serializable]
public class HairPaintingData
{
    public float hue = 0f;
    public int index = 0;
    public bool replaceHue = true;
    public Vector3 saturationFix = new Vector3(0, 1, 0.1f);
    public Vector3 lightFix = new Vector3(2f, 0.5f, 3);
}
