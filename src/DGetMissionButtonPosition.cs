using UnityEngine;

/// <summary>Where the map's mission button is (a balloon's letter flies there).</summary>
public delegate Vector3 DGetMissionButtonPosition();
