/*
 * Runs the cover shoot scene. It picks Girls or Boys from the current mission's main role, loads
 * that type's controller, takes three photos in turn, then steps the UI through the select,
 * filter/sticker, uploading and preview panels. Init indexes the child photo views by PhotoID and
 * must run before CheckType. Each takePhoto click runs PhotoShot, which flashes the screen and
 * lets the next view shoot. After the third photo it opens the selection panel and fades in a
 * background, and when that fade finishes the 3D scene is torn down. PlayEnd clears the shared
 * CoverShootData collections and deletes the temporary PNG files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ZenmeNia;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Game.CoverShoot
{
    public class CoverShootSceneControl : GameGenericSceneBase
    {
        private CocoRoleEntity _curRole;
        private string _roleAnimatorName;

        private CoverShootPhotoView m_CurShootView;
        private CoverShootCameraControl m_CameraControl;
        /// <summary>
        /// Filled once in Init. Read by the shot sequencing, SetSavePath and DeleteTempFile.
        /// </summary>
        private Dictionary<CoverPhotoID, CoverShootPhotoView> m_ShotViewDict;

        [Inject]
        public SaveImageSignal m_SavePhotoSingal { get; set; }

        [Inject]
        public CocoRoleControl RoleControl { get; set; }

        [SerializeField]
        private Image _panelBg;
        [SerializeField]
        private Transform _uiParent;
        [SerializeField]
        private RectTransform m_Camera_White;
        [SerializeField]
        private GameObject m_CameraEffect;
        [SerializeField]
        private GameObject m_ShotButton;
        [SerializeField]
        private Text _shotCounter;
        [SerializeField]
        private bool tempIsGirl = true;
        private float _roleOriginShadowY;

        [SerializeField]
        private bool m_IsDebug = false;
        //控制器
        private CSFansTypeControl _csFansTypeControl;
        private CSJudgeControl _csJudgeControl;
        private CSReplayControl _csReplay;
        [SerializeField]
        private Transform _typeJudgesPos;

        //UI管理
        private GameObject _curUIPrefab;

        private CoverShootStep _curStep;

        [Inject]
        public CocoUIButtonTriggerClickSignal ButtonTriggerClickSignal { get; set; }

        /// <summary>
        /// Init must come first: CheckType reads CurShootType, m_CameraControl and _curRole, and
        /// Init sets all three.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            Init();
            CheckType();
        }

        protected override void initCharacter()
        {
            base.initCharacter();
        }

        private void Init() 
        {
            _curRole = RoleControl.CurRole;
            // The type is taken from the mission's main role, not from _curRole or tempIsGirl.
            bool isgirl = RoleUtils.IsGirl(Singleton<MissionController>.GetInstance().GetCurMissionData().GetMainEntity().roleID);
            if (isgirl == true)
            {
                gameGlobalData.CurShootType = CoverShootType.Girls;
            }
            else 
            {
                gameGlobalData.CurShootType = CoverShootType.Boys;
            }

            _panelBg.gameObject.SetActive(false);
            // The counter shows shots left. GetNextShootView sets it to 2, then 1, then hides its
            // parent before the third shot.
            _shotCounter.text = "3";

            m_CameraControl = this.GetComponentInChildren<CoverShootCameraControl>();

            m_ShotViewDict = new Dictionary<CoverPhotoID, CoverShootPhotoView>();
            var _shotViewArray = this.GetComponentsInChildren<CoverShootPhotoView>();
            foreach (var _shotView in _shotViewArray)
            {
                // Dictionary.Add throws on a duplicate key, so each child view needs its own
                // PhotoID. The sequencing also needs views for CS_Cover_01, 02 and 03.
                m_ShotViewDict.Add(_shotView.PhotoID, _shotView);
            }

            m_ShotViewDict[CoverPhotoID.CS_Cover_01].SetSelectedEnable(true);
        }

        private void CheckType()
        {
            var shootType = gameGlobalData.CurShootType;
            switch (shootType)
            {
                case CoverShootType.Girls:
                    _roleAnimatorName = "GirlPhotoAnimator";
                    m_CameraControl.InitCamarePos();
                    m_CameraControl.enabled = false;
                    // The instance is kept so CleanControl can destroy it when the scene objects
                    // are cleaned.
                    _csFansTypeControl = CocoLoad.Instantiate<CSFansTypeControl>("CSFansTypeControl");

                    break;
                case CoverShootType.Boys:
                    _roleAnimatorName = "BoyPhotoAnimator";
                    m_CameraControl.InitCamarePos();
                    m_CameraControl.enabled = false;
                    _csJudgeControl = CocoLoad.Instantiate<CSJudgeControl>("CSJudgeControl");

                    break;
                case CoverShootType.Training:
                    _csReplay = CocoLoad.Instantiate<CSReplayControl>("CSReplayControl");
                    m_CameraControl.enabled = false;
                    break;
            }
            // Only Boys moves the role, to the judges' anchor position and rotation; other types
            // leave it where it is.
            SetPos(_curRole.transform,shootType);
        }

        private void SetPos(Transform trans,CoverShootType type) 
        {
            switch (type)
            {
                case CoverShootType.Girls:
                    break;
                case CoverShootType.Boys:
                    trans.SetPositionAndRotation(_typeJudgesPos.position,_typeJudgesPos.rotation);
                    break;
            }
        }

        protected override void AddListeners()
        {
            base.AddListeners();
            // Every listener added here must be removed with the same handler in RemoveListeners,
            // so keep both lists in step.
            m_SavePhotoSingal.AddListener(SetSavePath);
            ButtonTriggerClickSignal.AddListener(OnButtonTrigger);
            CoverShootData.Instance.signalAddSticker.AddListener(AddStickerHandler);
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();
            m_SavePhotoSingal.RemoveListener(SetSavePath);
            ButtonTriggerClickSignal.RemoveListener(OnButtonTrigger);
            CoverShootData.Instance.signalAddSticker.RemoveListener(AddStickerHandler);
        }

        protected override void OnButtonClickWithButtonName(CocoUINormalButton button, string pButtonName)
        {
            base.OnButtonClickWithButtonName(button, pButtonName);
            switch (button.ButtonKey)
            {
                case "takePhoto":
                    // A second click during the shot is held off because PhotoShot turns touch off
                    // until the shot finishes.
                    StartCoroutine(PhotoShot());
                    break;
                case "SureSelect":
                    ChangePrefab(CoverShootStep.FilterSticker);
                    break;
                case "btnStickerNext":
                    // The uploading panel opens first and the sticker snapshot is taken right
                    // after.
                    ChangePrefab(CoverShootStep.Uploaing);
                    SaveStickerInfos();
                    break;
                case "btnFilterNext":
                    break;
                case "btnDownload":
                    if (m_missionScenePopup != null)
                    {
                        m_missionScenePopup.HidePopup();
                    }
                    break;
            }
        }

        protected override void OnButtonClickWithButtonId(CocoUINormalButton button, TallenorUIButtonID buttonID)
        {
            base.OnButtonClickWithButtonId(button, buttonID);
            if (button.ButtonID == TallenorUIButtonID.Common_Back)
            {
                // Leaving with Back runs the same cleanup as finishing the preview.
                PlayEnd();
                return;
            }
        }

        void OnButtonTrigger(CocoUIButtonIDProperty buttonId)
        {
            // Routes by the Second part of the triggered button's id.
            switch (buttonId.Second)
            {
                case "uploadingNext":
                    ChangePrefab(CoverShootStep.Preview);
                    break;
                case "PreviewNext":
                    PlayEnd();
                    break;
            }
        }

        /// <summary>
        /// Appends to PlayerStickerSaveInfos without clearing it, so running it twice duplicates
        /// entries. PlayEnd clears the list. Unity's null check skips stickers whose objects were
        /// destroyed.
        /// </summary>
        private void SaveStickerInfos()
        {
            var data = CoverShootData.Instance;
            for (var i = 0; i < data.Stickers.Count; i++)
            {
                var _sticker = data.Stickers[i];
                if (_sticker != null)
                {
                    data.PlayerStickerSaveInfos.Add(_sticker.CreateStickerSaveInfo());
                }
            }
        }

        private void ChangePrefab(CoverShootStep step)
        {
            // The uploading panel is laid on top and not tracked, so the filter/sticker panel
            // stays in _curUIPrefab beneath it. Choosing Preview then destroys that panel, but the
            // uploading panel is not destroyed by this method.
            if (step == CoverShootStep.Uploaing)
            {
                GameObject tempPrefab = CocoLoad.Instantiate("UIPrefabs/UpLoadingPanel", _uiParent, CocoLoad.TransStayOption.Non);
                return;
            }

            if (_curUIPrefab != null)
            {
                Destroy(_curUIPrefab);
            }
            // GetPrefabName returns null for a step it doesn't map.
            string name = GetPrefabName(step);
            _curUIPrefab = CocoLoad.Instantiate(name, _uiParent, CocoLoad.TransStayOption.Non);
        }

        private string GetPrefabName(CoverShootStep step)
        {
            switch (step)
            {
                case CoverShootStep.SelectPhoto:
                    return "UIPrefabs/SelectPhoto";
                case CoverShootStep.FilterSticker:
                    return "UIPrefabs/Prefab_FilterSticker";
                case CoverShootStep.Uploaing:
                    return "UIPrefabs/UpLoadingPanel";
                case CoverShootStep.Preview:
                    return "UIPrefabs/PreviewPanel";
                default:
                    return null;
            }
        }

        void FideIn(Image image)
        {
            image.gameObject.SetActive(true);
            image.color = Color.clear;
            // The fade runs from clear to white over 0.8 s with an ease-out curve.
            // SceneObjectClean runs only after the background is fully opaque, which hides the
            // teardown.
            LeanTween.value(image.gameObject, (value) =>
            {
                image.color = value;

            }, Color.clear, Color.white, 0.8f).setEaseOutQuad().setOnComplete(SceneObjectClean);
        }

        IEnumerator PhotoShot()
        {
            // The flash is a 0.1 s fade of m_Camera_White to opaque white followed by 0.1 s back
            // to transparent, before the view captures.
            m_CameraEffect.SetActive(false);
            CocoMainController.Instance.TouchEnable = false;

            LeanTween.color(m_Camera_White, Color.white, 0.1f);
            yield return new WaitForSeconds(0.1f);

            var _whiteColor = new Color(1, 1, 1, 0);
            LeanTween.color(m_Camera_White, _whiteColor, 0.1f);
            yield return new WaitForSeconds(0.1f);

            m_CurShootView = GetNextShootView();
            yield return StartCoroutine(m_CurShootView.TakeShoot());

            m_CameraEffect.SetActive(true);

            // PhotoID 0 is CS_Cover_01. After shot 1 the second slot is highlighted, after shot 2
            // the third. After shot 3 the shot button is hidden and selection begins.
            if (m_CurShootView.PhotoID == 0)
            {
                m_ShotViewDict[CoverPhotoID.CS_Cover_02].SetSelectedEnable(true);
            }
            else if (m_CurShootView.PhotoID == CoverPhotoID.CS_Cover_02)
            {
                m_ShotViewDict[CoverPhotoID.CS_Cover_03].SetSelectedEnable(true);

            }
            else if (m_CurShootView.PhotoID == CoverPhotoID.CS_Cover_03)
            {
                m_ShotButton.SetActive(false);
                ChangePrefab(CoverShootStep.SelectPhoto);
                FideIn(_panelBg);
            }

            // Touch comes back only after the view's TakeShoot, including its landing animation,
            // has completed.
            CocoMainController.Instance.TouchEnable = true;
        }

        CoverShootPhotoView GetNextShootView()
        {
            // The order runs null → CS_Cover_01 → CS_Cover_02 → CS_Cover_03, with the counter set
            // as each shot is chosen. Any other current view falls back to CS_Cover_01.
            if (m_CurShootView == null)
            {
                _shotCounter.text = "2";
                return m_ShotViewDict[CoverPhotoID.CS_Cover_01];
            }
            if (m_CurShootView.PhotoID == 0)
            {
                _shotCounter.text = "1";
                return m_ShotViewDict[CoverPhotoID.CS_Cover_02];
            }
            if (m_CurShootView.PhotoID == CoverPhotoID.CS_Cover_02)
            {
                _shotCounter.transform.parent.gameObject.SetActive(false);
                return m_ShotViewDict[CoverPhotoID.CS_Cover_03];
            }
            return m_ShotViewDict[CoverPhotoID.CS_Cover_01];
        }

        [SerializeField]
        private GameObject[] _3DSceneObject;

        private void SceneObjectClean()
        {
            // Controllers are destroyed even when _3DSceneObject is null. In that case the method
            // returns before the role is hidden, so the role stays active.
            CleanControl();
            if (_3DSceneObject == null)
            {
                return;
            }
            foreach (var item in _3DSceneObject)
            {
                if (item != null)
                {
                    Destroy(item);
                }
            }

            _curRole.gameObject.SetActive(false);
        }

        private void CleanControl()
        {
            if (_csFansTypeControl != null)
            {
                Destroy(_csFansTypeControl.gameObject);
            }
            if (_csJudgeControl != null)
            {
                Destroy(_csJudgeControl.gameObject);
            }
            if (_csReplay != null)
            {
                Destroy(_csReplay.gameObject);
            }
        }

        private void DeleteTempFile()
        {
            if (m_ShotViewDict == null)
            {
                return;
            }
            foreach (var item in m_ShotViewDict)
            {
                // File.Exists returns false for a null or empty path, so views that never shot, or
                // whose path SetSavePath cleared, are skipped.
                if (File.Exists(item.Value.SavePath))
                {
                    File.Delete(item.Value.SavePath);
                }
            }
        }

        /// <summary>
        /// Handles SaveImageSignal. Blanking the matching view's SavePath keeps DeleteTempFile from
        /// removing that file. The callback is not invoked here.
        /// </summary>
        private void SetSavePath(string _SavePath, Action<bool> callback)
        {
            foreach (var item in m_ShotViewDict)
            {
                if (item.Value.SavePath == _SavePath)
                {
                    item.Value.SavePath = string.Empty;
                }
            }
        }
        protected override void PlayEnd()
        {
            base.PlayEnd();
            var manager = CoverShootData.Instance;
            // These collections live on the CoverShootData singleton, so they are cleared here to
            // keep the next shoot from starting with this one's photos and stickers.
            manager.Stickers.Clear();
            manager.PlayerStickerSaveInfos.Clear();
            manager.PlayerPhotoDict.Clear();

            // Only the reference is dropped; the panel object itself is not destroyed here.
            _curUIPrefab = null;
            DeleteTempFile();
        }

        protected override void cleanCharacter()
        {
            // Resets the role's local Y to 0 and sets the shadow's follow-freeze at
            // _roleOriginShadowY before the base cleanup.
            _curRole.transform.SetLocal_Y(0);
            if (_curRole != null)
            {
                _curRole.Shadow.EnableFollowFreezeY(_roleOriginShadowY);
            }
            base.cleanCharacter();
        }


        private void AddStickerHandler(int index, Vector3 worldPos)
        {
            // Only the first sticker added while the next button is hidden completes the mission.
            // Later stickers return early because the button is already active.
            if (nextButton.activeSelf)
            {
                return;
            }
            MissionComplete();
            SetNextButtonStatus(true);
        }
    }
}
