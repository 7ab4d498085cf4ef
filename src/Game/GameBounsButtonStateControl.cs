using UnityEngine;
using ZenmeNia;

namespace Game
{
    /// <summary>
    /// An item or category lock that also carries a bonus marker (BounsObj): the first use of the item
    /// in a session counts as a bonus (GameRecordStateModel.BounsCount and BounsItemList) and the
    /// marker goes away; the bonus list is cleared when a new session starts (GameBounsModule).
    /// </summary>
    public class GameBounsButtonStateControl : GameButtonStateControl
    {
        [SerializeField]
        private GameObject m_BounsObj;

        [Inject]
        public GameRecordStateModel recordStateModel { get; set; }

        public GameObject BounsObj
        {
            get { return m_BounsObj; }
        }

        private string BounsKey
        {
            get { return m_ItemData != null ? m_ItemData.itemId : name; }
        }

        public void OnBounsWork()
        {
            if (recordStateModel == null || recordStateModel.BounsItemList.Contains(BounsKey))
            {
                return;
            }
            recordStateModel.BounsItemList.Add(BounsKey);
            recordStateModel.BounsCount++;
            RefreshBouns();
        }

        protected override LabelState GetLabelState()
        {
            RefreshBouns();
            return base.GetLabelState();
        }

        private void RefreshBouns()
        {
            if (m_BounsObj != null && recordStateModel != null)
            {
                m_BounsObj.SetActive(!recordStateModel.BounsItemList.Contains(BounsKey));
            }
        }
    }
}
