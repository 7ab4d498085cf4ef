/*
 * Shows the player's finished cover photo as a preview and animates its heart count. On Start the
 * panel rebuilds the image from the shared CoverShootData instance, with the photo sprite, the
 * stickers and an optional filter material. It then tweens the heart text upward while a looping
 * click sound plays, and stops the sound when the tween ends.
 */
using ZenmeNia;
using TabTale;
using UnityEngine;
using UnityEngine.UI;

namespace Game.CoverShoot
{
	public class CSPreviewPanel : GameView
	{
        [Inject]
        public CocoUIButtonTriggerClickSignal ButtonTriggerClickSignal { get; set; }

        [SerializeField]
        private Image _imageContent;

        [SerializeField]
        private Text _heartNumText;

        [SerializeField]
        private Transform _starStartPos;

        [SerializeField]
        private GameObject _particle;

        private float _time = 2f;

        private int _counter;
        private int _playerVoteCount;
        private int _aiVoteCount;


        private bool InFirstFailedGuide;

		#region implemented abstract members of GameView

		protected override void AddListeners ()
		{
			base.AddListeners ();
		}

		protected override void RemoveListeners ()
		{
		}

		#endregion

		protected override void Start ()
		{
			base.Start ();
            SetImage();
            HeartNumRise();
		}

        private void SetImage()
        {

            _imageContent.sprite = CCTool.TextureToSprite(CoverShootData.Instance.PlayerTargetPhoto);

            var data = CoverShootData.Instance;
            data.CreateStickers(_imageContent.transform, CoverShootData.Instance.PlayerStickerSaveInfos);

            // A value of -1 means no filter was chosen; any other value is cast to
            // GameInstaFilterType and used as a key into FilterDataDic.
            int filterType = data.PlayerFilterType;
            if (filterType != -1)
            {
                GameInstaFilterData filter = data.FilterDataDic[(GameInstaFilterType)filterType];
                _imageContent.material = filter.GenerateFilterMaterial();
                _imageContent.SetMaterialDirty();
            }

        }



        private void HeartNumRise()
        {
            _playerVoteCount = 500;

            var startNum = _playerVoteCount;
            // With the fixed 500 votes, endNum is CeilToInt(400.0) = 400.
            var endNum = Mathf.CeilToInt(_playerVoteCount * 0.8f);

            // The tween runs from endNum up to startNum, so the text climbs from 400 to 500 over
            // _time seconds, and CeilToInt keeps each shown value whole.
            LeanTween.value(_heartNumText.gameObject, (value) =>
            {
                _heartNumText.text = Mathf.CeilToInt(value).ToString();

            }, endNum, startNum, _time).setOnComplete(EndPreview);

            // The looping sound is tied to the text object so that EndPreview can stop it through
            // the same target when the tween completes.
            CocoAudio.PlayOnTarget(_heartNumText.gameObject, CocoAudioID.Button_Click_03, isLoop:true);
        }

        private void EndPreview()
        {
            CocoAudio.StopOnTarget(_heartNumText.gameObject);
        }
	}
}
