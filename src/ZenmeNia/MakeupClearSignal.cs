/*
 * Strange signal with a makeup category payload; MakeupClearButton dispatches it for painting
 * categories.
 */
using UnityEngine;

using strange.extensions.signal.impl;
using Game;
using ZenmeNia;


namespace ZenmeNia
{
    public class MakeupClearSignal : Signal<ZenmeNia.TallenorMakeupCategory>
    {
    }
}
