/*
 * Toggles between a finger icon and a hand icon. Entering the Finger state also resets the shared
 * selected finger to -1, which the nail item buttons read as the whole hand. Clicks are forwarded
 * to the onStateClick callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;
using strange.extensions.mediation.impl;

public enum NailButtonState
{
	Finger = 0,
	Hand = 1,
	Guide = 2,
}

public class NailStateButton : CocoUINormalButton
{
	[SerializeField]
	private Sprite m_SpiteHand;
	[SerializeField]
	private Sprite m_SpiteFinger;

	[Inject]
	public Game.GameRecordStateModel recordStateModel{ get; set; }

	private NailButtonState m_State;
	/// <summary>
	/// Starts as an empty delegate so OnClick can invoke it without a null check.
	/// </summary>
	public Action onStateClick = delegate{};

	/// <summary>
	/// Returns early for the current state, so the sprite and the finger reset only change on a
	/// real transition.
	/// </summary>
	public void SetState(NailButtonState state)
	{
		if(m_State == state)
		{
			return;
		}
		
		m_State = state;
		
		if (state == NailButtonState.Finger) {
			recordStateModel.CurSelectFinger = -1;
			MainImage.sprite = m_SpiteFinger;
		}else{
			// Hand and Guide both show the hand sprite.
			MainImage.sprite = m_SpiteHand;
		}
	}
	
	#region 初始化
	protected override void Start()
	{
		base.Start ();
		// m_State starts as Finger, the enum's zero value, so it is set to Hand first; otherwise
		// SetState(Finger) would return early and never set the sprite or reset the finger.
		m_State = NailButtonState.Hand;
		SetState (NailButtonState.Finger);
	}
	#endregion


	#region 点击
	protected override void OnClick()
	{
		base.OnClick ();
		
		onStateClick ();
	}
	#endregion
}
