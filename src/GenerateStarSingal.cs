/*
 * A Strange signal type carrying two ints and a Vector3; DanceSceneManager has one injected.
 */
using UnityEngine;

public class GenerateStarSingal : strange.extensions.signal.impl.Signal<int,int,Vector3>
{
}
