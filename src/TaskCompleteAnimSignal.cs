/*
 * Declares a signal whose listeners receive one Vector3 argument.
 */
using UnityEngine;
using strange.extensions.signal.impl;

public class TaskCompleteAnimSignal : Signal<Vector3>
{

}
