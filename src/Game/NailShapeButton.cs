/*
 * Shows a nail shape item and, when clicked, sets that shape on the selected finger or on all
 * fingers, passing true to SetShape. Locked or unpurchased items only run their button-state
 * action. A successful apply dispatches the item id on the injected signal.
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
	public class NailShapeButton : NailItemButton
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
			
			// Items that are not both unlocked and purchased stop here after their button-state
			// action.
			if (m_ButtonState.IsLocked || !m_ButtonState.IsPurchased)
			{
				m_ButtonState.Work ();
				return;
			}

			// 设置当前指甲型
			if (recordStateModel.CurSelectFinger == -1) {
				for (int i = 1; i < 6; i++) {
					m_NailControl.SetShape( i, m_Data.texture_index, true);
				}
			}
			else
			{
				m_NailControl.SetShape( recordStateModel.CurSelectFinger, m_Data.texture_index, true);
			}
			
			SetSignal.Dispatch(m_Data.id);
		}
	}
}
