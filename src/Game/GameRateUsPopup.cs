/*
 * Rate-us popup that reports the player's choice to the injected rate-us service and tracks an
 * "ask me" toggle whose state m_AskTrue shows. Start hooks OnClosed as the close callback and
 * casts the service to RateUsService, which every click handler then uses, so Start must run
 * before any click. On show it raises MissionPopupShowHide and narrows the dialog camera's layers,
 * and OnClosed undoes both.
 */
using UnityEngine;
using ZenmeNia;


namespace Game
{
	public class GameRateUsPopup : CocoGenericPopupBase
	{
        /// <summary>
        /// Subscribers get true with the cupid node and a scale of 9 on show, and false, null and
        /// zero on close.
        /// </summary>
        public static System.Action<bool, Transform, Vector3> MissionPopupShowHide;

		[SerializeField]
		private GameObject m_AskTrue;

		[SerializeField]
		private GameObject m_CupidNode;

		private bool mAskStatus;

		private TabTale.RateUsService mRateUsService;

		[Inject]
		public TabTale.IRateUsService rateUsService { get; set; }

	    [Inject]
	    public GameGlobalData gameGlobalData { get; set; }

		protected override void Start()
		{
			onClose = OnClosed;
			// Runs the setter so m_AskTrue matches the stored flag before the popup appears.
			askStatus = mAskStatus;
			mRateUsService = (TabTale.RateUsService)rateUsService;
			base.Start();
		}

		protected override void CloseBtnClick()
		{
			mRateUsService.DialogResultEvent(TabTale.RateUsDialogResult.Close, this.mAskStatus);
			base.CloseBtnClick();
		}

		protected override void OnButtonClickWithButtonName(string buttonName) 
		{
			base.OnButtonClickWithButtonName (buttonName);

			switch(buttonName)
			{
				case "Later":
					CloseBtnClick();
					break;
				case "RateNow":
				mRateUsService.DialogResultEvent (TabTale.RateUsDialogResult.Rate, true);
					break;
				case "AskMe":
					askStatus = !mAskStatus;
				break;
			}
		}

        private int m_recordCullingMask;

        protected override void OnShowFinished()
        {
            base.OnShowFinished();
            MissionPopupShowHide(true, m_CupidNode.transform, Vector3.one * 9);
            Camera mainCamera = GameObject.Find("DialogCanvas Camera").GetComponent<Camera>();
            if(mainCamera != null)
            {
                m_recordCullingMask = mainCamera.cullingMask;
                // Shift binds tighter than |, so only the Default and UI bits are set; the old
                // mask is kept above so OnClosed can restore it.
                mainCamera.cullingMask = 1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("UI");
            }
        }

        void OnClosed()
        {
            MissionPopupShowHide(false, null, Vector3.zero);
            Camera mainCamera = GameObject.Find("DialogCanvas Camera").GetComponent<Camera>();
            if (mainCamera != null)
            {
                mainCamera.cullingMask = m_recordCullingMask;
            }
        }

		private bool askStatus 
		{
			get 
			{ 
				return this.mAskStatus;
			}
			set 
			{
				this.mAskStatus = value;
				this.m_AskTrue.SetActive(value);
			}
		}
	}
}
