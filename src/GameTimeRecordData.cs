using System;
using TabTale;

/// <summary>
/// State data holding a single timestamp.
/// </summary>
public class GameTimeRecordData : IStateData
{
    public GameTimeRecordData() { }
    public DateTime recordTime;
    public string GetStateName()
    {
        return "GameTimeRecordState";
    }
    public override string ToString()
    {
        return "GameRecordState: id=";
    }

    public string ToLogString()
    {
        return "GameRecordState: id=";
    }

    /// <summary>
    /// The clone starts from a fresh instance; recordTime is copied.
    /// </summary>
    public IStateData Clone() { return new GameTimeRecordData { recordTime = recordTime }; }
}
