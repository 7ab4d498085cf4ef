/*
 * Observer signals: a watch beam (transform, duration, offset), warning-bubble actions on a role,
 * and a bool flag.
 */
using ZenmeNia;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

public class ObserberWatchBeamSingle : Signal<Transform, float, Vector3> { }

public class WarningSingle : Signal<CocoRoleEntity, WarningActType, Vector2> { }

public class WarningLeftSingle : Signal<bool> { }
