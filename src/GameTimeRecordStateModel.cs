using System;
using TabTale;

/// <summary>A saved timestamp (GameTimeRecordData), saved on each change.</summary>
public class GameTimeRecordStateModel : StateModel<GameTimeRecordData>
{
    public DateTime RecordTime
    {
        get { return _data.recordTime; }
        set { _data.recordTime = value; Save(); }
    }
}
