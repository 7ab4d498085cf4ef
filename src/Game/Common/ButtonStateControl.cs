using System;
using ZenmeNia;

namespace Game.Common
{
    /// <summary>
    /// The lock of a game button: Work() starts the unlock (rewarded video, mini store, or the level
    /// notice); once a video was watched the button is released and OnReleased runs the button's
    /// click again. A release with no state model is kept in ButtonStateData until the temporary
    /// unlocks are cleared.
    /// </summary>
    public class ButtonStateControl : TallenorLockableStateControl
    {
        public Action OnReleased;

        public new bool IsPurchased
        {
            get
            {
                return base.IsPurchased || IsReleasedHere();
            }
        }

        protected virtual bool IsReleasedHere()
        {
            return m_ItemData != null && m_ItemData.lockType == CocoLockType.RV && ButtonStateData.Instance.IsReleased(m_ItemData.itemId);
        }

        public void Work()
        {
            if (IsPurchased)
            {
                if (OnReleased != null)
                {
                    OnReleased();
                }
                return;
            }
            TryUnlock();
        }

        protected override LabelState GetLabelState()
        {
            if (IsPurchased)
            {
                return LabelState.Non;
            }
            return m_ItemData.lockType == CocoLockType.RV ? LabelState.GetFree : LabelState.Lock;
        }

        public override void OnRvReleased()
        {
            if (m_ItemData != null && m_StateModel == null)
            {
                ButtonStateData.Instance.SetReleased(m_ItemData.itemId);
            }
            base.OnRvReleased();
            if (OnReleased != null)
            {
                OnReleased();
            }
        }
    }
}
