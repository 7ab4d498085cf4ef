/*
 * Clears one kind of nail decoration when clicked. It first runs the item button's click
 * bookkeeping, then broadcasts -1 as the selected texture index, so item buttons of that category
 * whose index is not -1 show as unselected. Shape, polish, sticker, pattern and rhinestone are
 * cleared on the selected finger, or on fingers 1 to 5 when none is selected. A clean signal
 * follows every click, whatever the category.
 */
using ZenmeNia;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game
{
	public class NailClearButton : NailItemButton
	{
		[SerializeField]
		private Transform m_Icon;

		[SerializeField]
		private Transform m_PaintTrans;

		[SerializeField]
		private Transform m_DragPos;

		[SerializeField]
		private Transform m_DefaultPos;

		[Inject]
		public NailCleanSignal cleanSignal { get; set; }

		protected override void OnClick()
		{
			base.OnClick();
			// Sent after base.OnClick, so this -1 reaches listeners after any index the base click
			// dispatched.
			nailItemClickSingal.Dispatch(m_Data.category, -1);
			switch (m_Data.category)
			{
			case NailCategory.Shape:
				RemoveShape();
				break;
			case NailCategory.Polish:
			// Stickers are removed through the same polish removal.
			case NailCategory.Sticker:
				RemovePolish();
				break;
			case NailCategory.Pattern:
				RemovePattern();
				break;
			case NailCategory.Rhinestone:
				RemoveRhinestone();
				break;
			case NailCategory.Ring:
				RemoveRing();
				break;
			case NailCategory.Bracelets:
				RemoveAccessory();
				break;
			}
			cleanSignal.Dispatch();
		}

		private void RemoveShape()
		{
			if (recordStateModel.CurSelectFinger == -1)
			{
				// A finger value of -1 means no finger is selected, so i runs 1, 2, 3, 4, 5.
				for (int i = 1; i < 6; i++)
				{
					m_NailControl.SetShape(i, 1, true);
				}
				return;
			}
			m_NailControl.SetShape(recordStateModel.CurSelectFinger, 1, true);
		}

		private void RemovePolish()
		{
			if (recordStateModel.CurSelectFinger == -1)
			{
				for (int i = 1; i < 6; i++)
				{
					m_NailControl.RemovePolish(i);
				}
				return;
			}
			m_NailControl.RemovePolish(recordStateModel.CurSelectFinger);
		}

		private void RemovePattern()
		{
			if (recordStateModel.CurSelectFinger == -1)
			{
				for (int i = 1; i < 6; i++)
				{
					m_NailControl.RemovePattern(i);
				}
				return;
			}
			m_NailControl.RemovePattern(recordStateModel.CurSelectFinger);
		}

		private void RemoveRhinestone()
		{
			if (recordStateModel.CurSelectFinger == -1)
			{
				for (int i = 1; i < 6; i++)
				{
					m_NailControl.RemoveRhinestone(i);
				}
				return;
			}
			m_NailControl.RemoveRhinestone(recordStateModel.CurSelectFinger);
		}

		private void RemoveRing()
		{
			// Unlike the other removals, rings are cleared on all five fingers whatever finger is
			// selected.
			for (int i = 1; i < 6; i++)
			{
				m_NailControl.RemoveRing(i);
			}
		}

		public void RemoveAccessory()
		{
			// The accessory is removed by category with slot 0.
			m_NailControl.RemoveItem(m_Data.category, 0);
		}
	}

	/// <summary>
	/// Parameterless signal that carries no detail of what was cleared.
	/// </summary>
	public class NailCleanSignal : Signal
	{
	}
}
