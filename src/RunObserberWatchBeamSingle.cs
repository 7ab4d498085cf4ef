using UnityEngine;

/// <summary>
/// 观察带射线
/// </summary>
public class RunObserberWatchBeamSingle : strange.extensions.signal.impl.Signal<Transform, float, Vector3>
{
    
}
