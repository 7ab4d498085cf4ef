/*
 * Shows a ring item and, when clicked, puts that ring on a random finger. It first clears rings
 * from all five fingers, so only one ring is ever placed by this button. The finger chosen changes
 * on every click.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using strange.extensions.context.impl;
using ZenmeNia;
using UnityEngine.EventSystems;

namespace Game
{
	public class NailRingButton : NailItemButton
	{
		// 初始化
		[SerializeField]
		private Image m_Icon;
		[SerializeField]
		private Transform m_IconPos;
		
		/// <summary>
		/// Holds the finger picked by the last click; -1 means no finger has been picked yet.
		/// </summary>
		private int random = -1;
		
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
			
			if (m_ButtonState.IsLocked || !m_ButtonState.IsPurchased)
			{
				m_ButtonState.Work ();
				return;
			}
			
			// 设置当前指戒指
			
			for (int i = 1; i < 6; i++) {
				m_NailControl.RemoveRing(i);
			}
			
			// The integer Range excludes its upper bound, so the finger is 2, 3, 4 or 5.
			int r = UnityEngine.Random.Range(2, 6);
			
			// Draws again until the finger differs from the last one, so consecutive clicks always
			// move the ring.
			while (r == random) {
				r = UnityEngine.Random.Range(2, 6);
			}
			
			random = r;
			
			m_NailControl.SetRing(random, m_Data.texture_index);
			
			SetSignal.Dispatch(m_Data.id);
		}
	}
}
