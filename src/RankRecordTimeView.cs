/*
 * Writes the current local time into the time-record model straight away and then again every 300
 * seconds, for as long as this component keeps its coroutine running.
 */
using ZenmeNia;
using Game;
using System;
using System.Collections;
using System.Collections.Generic;
using TabTale;
using UnityEngine;
using UnityEngine.UI;

public class RankRecordTimeView : GameView
{
    [Inject]
    public GameTimeRecordStateModel recordStateModel { get; set; }

    protected override void Start()
    {
        base.Start();
        StartRecordTime();
    }

    public void StartRecordTime()
    {
        StartCoroutine(recordTime());
    }

    IEnumerator recordTime()
    {
        while (true)
        {
            recordStateModel.RecordTime = DateTime.Now;
            yield return new WaitForSeconds(300);
        }
    }
}
