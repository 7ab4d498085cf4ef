/*
 * Shows a nail pattern item and, when clicked, applies its texture index to one finger or to all
 * fingers. Clicks on a locked or unpurchased item go to the button state instead. After a
 * successful apply, the item id is sent through the injected signal.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using strange.extensions.context.impl;
using ZenmeNia;
using UnityEngine.EventSystems;

namespace Game
{
	public class NailPatternButton : NailItemButton
	{
		// 初始化
		[SerializeField]
		private Image m_Icon;
		[SerializeField]
		private Transform m_IconPos;

		#region Signal
		[Inject]
		public NailShapeMoveSetSignal SetSignal { get; set; }
		#endregion
		
		#region 初始化
		
		protected override void Init()
		{
			base.Init ();
			TallenorSprite.SetSprite (m_Icon, m_Data.GetIconPath (), true);
		}
		#endregion
		
		protected override void OnClick()
		{
			base.OnClick ();
			
			// A locked or unpurchased item only runs its button-state action and applies nothing,
			// so no signal is sent.
			if (m_ButtonState.IsLocked || !m_ButtonState.IsPurchased)
			{
				m_ButtonState.Work ();
				return;
			}
			
			// 设置当前指甲碎屑
			if (recordStateModel.CurSelectFinger == -1) {
				for (int i = 1; i < 6; i++) {
					m_NailControl.SetPattern( i, m_Data.texture_index );
				}
			}
			else
			{
				m_NailControl.SetPattern( recordStateModel.CurSelectFinger, m_Data.texture_index );
			}

			SetSignal.Dispatch(m_Data.id);
		}
	}
}
