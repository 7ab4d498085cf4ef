using System.Collections.Generic;

/// <summary>
/// One row of the date-game level table (StreamingAssets/DateGameGLDLevels.json): the level, its time
/// limit, how many seconds the bar takes to fill and to drain, the hard-level flag and one timing entry
/// per onlooker.
/// </summary>
public class DateGameSceneLevel
{
    public int sceneLevel;
    public float sceneTime;
    public float sceneProcressBarUpTime;
    public float sceneProcressBarDownTime;
    public bool isHard;
    public List<DateGameObserverLevel> ObserverLevelList;
}
