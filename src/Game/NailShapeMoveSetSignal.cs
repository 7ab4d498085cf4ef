/*
 * Declares a signal type that carries a single string to its listeners.
 */
using strange.extensions.signal.impl;
using UnityEngine;

namespace Game
{
	public class NailShapeMoveSetSignal : Signal<string>
	{
	}
}
