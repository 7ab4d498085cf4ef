/*
 * Shows gift progress as a fill bar and a "current/max" label taken from GameRecordStateModel.
 * Fresh must be called to update it: 3 of 10 gives a fill of 0.3 and the text "3/10". Clicking
 * only runs the base button behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

namespace Game
{
    public class GameMapGiftProgress : CocoUINormalButton
    {
        [SerializeField]
        Text m_progresText;

        [SerializeField]
        Image m_progress;

        [Inject]
        public GameRecordStateModel StateModel { get; set; }

        public void Fresh()
        {
            if (m_progress != null)
            {
                float precent = (float)StateModel.CurTimeCount / StateModel.MaxTimeCount;
                m_progress.fillAmount = precent;
            }

            if (m_progresText != null)
            {
                string str = string.Format("{0}/{1}", StateModel.CurTimeCount, StateModel.MaxTimeCount);
                m_progresText.text = str;
            }
        }

        protected override void OnClick()
        {
            base.OnClick();
        }
    }
}
