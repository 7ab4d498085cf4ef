/*
 * Shows a nail polish item with both an icon and a tool sprite. When clicked, it paints that
 * polish's texture index onto the selected finger, or onto fingers 1 to 5 when no single finger is
 * selected. Locked or unpurchased items run their button-state action instead. A successful apply
 * dispatches the item id.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using strange.extensions.context.impl;
using ZenmeNia;
using UnityEngine.EventSystems;

public class NailPolishButton : NailItemButton
{
	// 初始化
	[SerializeField]
	private Image m_Icon;
	[SerializeField]
	private Image m_Tool;
	[SerializeField]
	private Transform m_PaintTrans;
	[SerializeField]
	private Transform m_DragPos;
	[SerializeField]
	private Transform m_DefaultPos;

	private CocoMakeupPattern m_Parttern;
	private bool m_IsGuided = false;
	
	#region Signal
	[Inject]
	public Game.NailShapeMoveSetSignal SetSignal { get; set; }
	#endregion
	
	#region 初始化
	
	/// <summary>
	/// Loads both sprites from the item data: the icon path for the icon and the tool path for the
	/// tool image.
	/// </summary>
	protected override void Init()
	{
		base.Init ();
		TallenorSprite.SetSprite (m_Icon, m_Data.GetIconPath (), true);
		TallenorSprite.SetSprite (m_Tool, m_Data.GetToolPath (), true);
	}
	#endregion
	
	protected override void OnClick()
	{
		base.OnClick ();
		
		// Stops before any painting unless the item is unlocked and purchased.
		if (m_ButtonState.IsLocked || !m_ButtonState.IsPurchased)
		{
			m_ButtonState.Work ();
			return;
		}

		// 设置当前指甲油
		if (recordStateModel.CurSelectFinger == -1) {
			for (int i = 1; i < 6; i++) {
				m_NailControl.Setpolish(i, m_Data.texture_index );
			}
		}
		else
		{
			m_NailControl.Setpolish(recordStateModel.CurSelectFinger, m_Data.texture_index );
		}
		
		SetSignal.Dispatch(m_Data.id);
	}
	
}
