/*
 * Parameterless signal; the dressup category button dispatches it at the start of each tap.
 */
using UnityEngine;
using strange.extensions.signal.impl;

public class HideMissionPopupSignal : Signal
{
	public HideMissionPopupSignal()
	{
	}
}
