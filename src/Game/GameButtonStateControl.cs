using ZenmeNia;
using Game.Common;

namespace Game
{
    /// <summary>
    /// The lock of an item or category button: besides rewarded-video and purchase locks, a
    /// level-locked item opens once the cupid level gave it; a category lock keeps its video
    /// unlocks in CategoryRVStateModel.
    /// </summary>
    public class GameButtonStateControl : ButtonStateControl
    {
        private CategoryRVStateModel m_CategoryModel;

        public void InitState(TallenorLockableItemData itemData, CategoryRVStateModel categoryModel)
        {
            m_CategoryModel = categoryModel;
            InitState(itemData, (CocoDressStateModel)null);
        }

        /// <summary>Locked until the cupid level gives the item.</summary>
        public bool IsLocked
        {
            get
            {
                return m_ItemData != null && m_ItemData.lockType == CocoLockType.Level
                    && !CupidLevelControl.GetInstance().CheckItemIsGain(m_ItemData.itemId);
            }
        }

        protected override bool IsReleasedHere()
        {
            if (m_ItemData == null)
            {
                return false;
            }
            if (m_ItemData.lockType == CocoLockType.Level)
            {
                return !IsLocked;
            }
            if (m_CategoryModel != null && m_ItemData.lockType == CocoLockType.RV)
            {
                return m_CategoryModel.IsTempUnlocked(m_ItemData.itemId);
            }
            return base.IsReleasedHere();
        }

        public override void OnRvReleased()
        {
            if (m_CategoryModel != null && m_ItemData != null)
            {
                m_CategoryModel.SetTempUnlocked(m_ItemData.itemId);
            }
            base.OnRvReleased();
        }
    }
}
