/*
 * Shows the player's photo with its saved stickers and chosen filter as an upload screen that only
 * waits. Start first builds the image, then starts a LeanTween that fills the progress bar from 0
 * to 1 over _time seconds. When that tween completes, a button-click signal with the id
 * "uploadingNext" is dispatched. Meanwhile a coroutine cycles the label through one, two and three
 * trailing dots.
 */
using System.Collections;
using ZenmeNia;
using UnityEngine;
using UnityEngine.UI;
using TabTale;

namespace Game.CoverShoot
{
    public class CSUpLoadingPanel : GameView
    {
        #region 注入
        [Inject]
        public CocoUIButtonTriggerClickSignal ButtonTriggerClickSignal { get; set; }
        #endregion

        [SerializeField] private Image _imageContent;
        [SerializeField] private Image _barFill;
        [SerializeField] private Text _txtLoading;

        #region Life Cycle
        protected override void Start()
        {
            base.Start();

            SetImage();

            Loading();

            StartCoroutine(UpdateText());
        }
        #endregion

        /// <summary>
        /// Duration in seconds of the bar fill, so the "uploadingNext" signal fires about two
        /// seconds after Start.
        /// </summary>
        private float _time = 2.0f;

        private void SetImage()
        {
            _imageContent.sprite = CCTool.TextureToSprite(CoverShootData.Instance.PlayerTargetPhoto);

            CoverShootData coverShootData = CoverShootData.Instance;

            coverShootData.CreateStickers(_imageContent.transform.parent, CoverShootData.Instance.PlayerStickerSaveInfos);

            int filterType = coverShootData.PlayerFilterType;

            // -1 means no filter was chosen. Any other value is cast to GameInstaFilterType and
            // looked up in FilterDataDic, which must hold that key or the lookup throws.
            if (filterType != -1)
            {
                GameInstaFilterData filterData = coverShootData.FilterDataDic[(GameInstaFilterType) filterType];

                _imageContent.material = filterData.GenerateFilterMaterial();

                // Marks the material as changed so the UI image redraws with the new filter
                // material.
                _imageContent.SetMaterialDirty();
            }
        }

        private void Loading()
        {
            _barFill.fillAmount = 0;

            LeanTween.value(_barFill.gameObject, (value) => { _barFill.fillAmount = value; }, 0, 1, _time)
                .setOnComplete(LoadingFinished);
        }

        private void LoadingFinished()
        {
            ButtonTriggerClickSignal.Dispatch(new CocoUIButtonIDProperty("uploadingNext"));
        }

        private IEnumerator UpdateText()
        {
            string txtVal = ZenmeNia.GameLocalization.Get("txt_photo_uploading");

            // Falls back to a fixed English word when the localization lookup returns null.
            if (txtVal == null)
            {
                txtVal = "uploading";
            }

            yield return new WaitForEndOfFrame();

            // Loops with no exit, each pass taking 1.5 seconds; Unity stops it only when the
            // object is deactivated or destroyed.
            while (true)
            {
                _txtLoading.text = txtVal + " .";
                
                yield return new WaitForSeconds(0.5f);
                
                _txtLoading.text = txtVal + " ..";
                
                yield return new WaitForSeconds(0.5f);
                
                _txtLoading.text = txtVal + " ...";
                
                yield return new WaitForSeconds(0.5f);
            }

        }
    }
}
