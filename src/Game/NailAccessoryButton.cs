/*
 * Shows the accessory's icon from its data. On click, a locked or unpurchased item hands control
 * to the button state's Work. Otherwise the accessory texture is applied to slot 0 and the item id
 * is dispatched on the move-set signal.
 */
using ZenmeNia;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class NailAccessoryButton : NailItemButton
    {
        [SerializeField]
        private Image m_Icon;

        [Inject]
        public NailShapeMoveSetSignal SetSignal { get; set; }

        protected override void Init()
        {
            base.Init();
            TallenorSprite.SetSprite(m_Icon, m_Data.GetIconPath(), true);
        }

        protected override void OnClick()
        {
            base.OnClick();
            if(m_ButtonState.IsLocked || !m_ButtonState.IsPurchased)
            {
                m_ButtonState.Work();
            }
            else
            {
                m_NailControl.SetAccessory(0, m_Data.texture_index);
                SetSignal.Dispatch(m_Data.id);
            }
        }
    }
}
