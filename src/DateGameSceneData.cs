/*
 * Plain data record for a date game scene: its ID, the kiss role state, a sketch path and the
 * watch points added to it.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;

public class DateGameSceneData
{
    public TallenorSceneID sceneID;
    public SceneKissRoleState roleState;
    public string sketchPath;
    public List<SceneWatchPoint> watchPoints = new List<SceneWatchPoint>();

    public DateGameSceneData()
    {
    }

    public DateGameSceneData(TallenorSceneID pScendID, SceneKissRoleState pRoleState, string pSketchPath)
    {
        sceneID = pScendID;
        roleState = pRoleState;
        sketchPath = pSketchPath;
    }

    /// <summary>
    /// Recreates the list if the public field was set to null, so adding never fails on a null
    /// list.
    /// </summary>
    public void AddWatchPoint(SceneWatchPoint pPoint)
    {
        if (watchPoints == null)
        {
            watchPoints = new List<SceneWatchPoint>();
        }
        watchPoints.Add(pPoint);
    }
}
