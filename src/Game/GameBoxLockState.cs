/*
 * Drives the lock label of one reward-video gift box slot, identified by an index into
 * GameRecordStateModel.CupidRVGiftOpenTime. InitUI stores that index and sets the temporary-unlock
 * callback, and UnLock passes control to the base class TryUnlock. When that callback runs,
 * OnRvReleasedSignal is dispatched. Open times are seconds counted from GameMapUI.GreenwichTime
 * and are compared against DateTime.Now. The label is Lock once NoAds has been purchased and
 * GetFree otherwise.
 */
using System;
using UnityEngine;
using ZenmeNia;
using UnityEngine.UI;

namespace Game
{
    public class GameBoxLockState : TallenorLockableStateControl
    {
        [Inject]
        public UpdateRvStatusSignal refreshRvSignal { get; set; }

        [Inject]
        public CocoStoreUpdateStateSignal updateStateSignal { get; set; }

        [Inject]
        public OnRvReleasedSignal rvReleasedSignal { get; set; }

        [Inject]
        public GameRecordStateModel RecordStateModel { get; set; }

        [SerializeField]
        GameObject m_getFree;

        [SerializeField]
        Text m_timeCount;

        /// <summary>
        /// Slot index set by InitUI and used to read this box's open time.
        /// </summary>
        int m_index;
        private float m_time = 0;
        private DateTime m_endTime;

        /// <summary>
        /// The countdown text starts hidden, so a box first shows no timer until SwitchUIDisplay
        /// turns it on.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            if (m_timeCount != null)
            {
                m_timeCount.gameObject.SetActive(false);
            }
        }

        protected override void AddListeners()
        {
            refreshRvSignal.AddListener(SetOpenGiftTime);
            updateStateSignal.AddListener(SetOpenGiftTime);
        }
        protected override void RemoveListeners()
        {
            refreshRvSignal.RemoveListener(SetOpenGiftTime);
            updateStateSignal.RemoveListener(SetOpenGiftTime);
        }

        /// <summary>
        /// Call this before UnLock: it fixes which open-time entry is read and makes the base
        /// class's temporary-unlock callback dispatch OnRvReleasedSignal.
        /// </summary>
        public void InitUI(int index)
        {
            m_index = index;
            onTempUnlocked = OnRvPlayEnd;
        }

        /// <summary>
        /// The state is reset with null item data and null model first, then UpdateState recomputes
        /// the display from that reset state.
        /// </summary>
        public void UpdateInfo()
        {
            InitState(null, null);
            UpdateState();
        }

        public void UnLock()
        {
            TryUnlock();
        }

        void SetOpenGiftTime()
        {
        }

        void Update()
        {
        }


        /// <summary>
        /// Runs only while the timer text is active. It shows the open time minus now as
        /// hours:minutes:seconds without zero padding, so 1 h 5 m 9 s left reads "1:5:9".
        /// </summary>
        private void FreshTimeCountText()
        {
            if (m_timeCount != null && m_timeCount.gameObject.activeSelf)
            {
                long endtime = GetOpenBoxTime();

                TimeSpan ts = GameMapUI.GreenwichTime.AddSeconds(endtime) - DateTime.Now;
                m_timeCount.text = string.Format("{0}:{1}:{2}", ts.Hours, ts.Minutes, ts.Seconds);
            }
        }

        /// <summary>
        /// Exactly one of the two is visible: the get-free marker when a gift is ready, the
        /// countdown when it is not.
        /// </summary>
        private void SwitchUIDisplay(bool hasGift)
        {
            if (m_getFree != null)
            {
                m_getFree.SetActive(hasGift);
            }
            if (m_timeCount != null)
            {
                m_timeCount.gameObject.SetActive(!hasGift);
            }
        }

        /// <summary>
        /// An index at or beyond the array length yields 0, meaning no recorded open time.
        /// </summary>
        private long GetOpenBoxTime()
        {
            long time = 0;
            if (m_index < RecordStateModel.CupidRVGiftOpenTime.Length)
            {
                time = RecordStateModel.CupidRVGiftOpenTime[m_index];
            }

            return time;
        }

        /// <summary>
        /// True only when the stored open time is earlier than the current seconds since
        /// GreenwichTime and a reward video is ready. A stored time of 0 therefore counts as
        /// already open.
        /// </summary>
        private bool CheckHasGift()
        {
            long time = GetOpenBoxTime();
            long now = (long)(DateTime.Now - GameMapUI.GreenwichTime).TotalSeconds;

            if (time < now && CocoMainController.AdsControl.RVReady)
            {
                return true;
            }
            return false;
        }

        private void OnRvPlayEnd()
        {
            rvReleasedSignal.Dispatch();
        }

        /// <summary>
        /// NoAds ownership takes priority; any other case returns GetFree.
        /// </summary>
        protected override LabelState GetLabelState()
        {
            var hasPurchased = storeControl.IsPurchased(TallenorStoreID.NoAds);
            if (hasPurchased)
            {
                return LabelState.Lock;
            }

            if (CocoMainController.AdsControl.RVReady)
            {
                return LabelState.GetFree;
            }
            return LabelState.GetFree;
        }
    }
}
