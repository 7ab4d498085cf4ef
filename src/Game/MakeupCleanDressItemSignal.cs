/*
 * Strange signal type whose payload is a TallenorMakeupCategory; MakeupClearButton dispatches it
 * for non-painting categories.
 */
using UnityEngine;

using strange.extensions.signal.impl;
using Game;
using ZenmeNia;

namespace Game
{
    public class MakeupCleanDressItemSignal : Signal<ZenmeNia.TallenorMakeupCategory>
    {
    }
}
