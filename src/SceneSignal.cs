/*
 * Declares Strange signal types; each generic argument is the payload its Dispatch carries.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using Game;
using ZenmeNia;

public class MissionBalloonClickSignal : Signal{}
public class CupidLevelUpAnimEndSignal : Signal{}
public class CupidDuItemClickSignal : Signal<string>{}
public class CupidMapDuTweenEnd : Signal<bool>{}
public class MissionPopupOpenWithSubTask : Signal<Vector3> {}
