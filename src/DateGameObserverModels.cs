/*
 * Data classes describing the observers placed in a date game mission: each mission entry bundles
 * an observer type, a watch point pose and a configured level. DateGameObserverData keeps only the
 * type and hands component creation and attribute lookup to ObserverType members. Its attribute
 * property is JsonIgnore, so only the type itself is serialized. ObserverAttribute holds the
 * per-type settings, a scene list limited to a numeric id range, and a direction check that a
 * mirrored type passes for any direction.
 */
using System.Collections.Generic;
using Game;
using LitJson;

#region 观察者数据

//mission中的多个观察点信息

public class DateGameMissionObserverData
{
    public DateGameObserverData ObserverData;  //观察者基本信息
    public SceneWatchPoint watchPoint;         //观察点信息
    public DateGameObserverLevel observerLevel;//观察者配置等级
}

//每个Observer脚本的基本信息

public class DateGameObserverData
{
    public ObserverType observerType;

    public DateGameObserverData() { }

    public DateGameObserverData(ObserverType pType)
    {
        this.observerType = pType;
    }

    public DateGameObserverBase AddObserverBase(UnityEngine.GameObject tGo)
    {
        return observerType.AddObserverBase(tGo);
    }

    /// <summary>
    /// JsonIgnore keeps this derived value out of the JSON; it is looked up again from observerType
    /// on every read.
    /// </summary>
    [JsonIgnore]
    public ObserverAttribute observerInfo
    {
        get
        {
            return DateGameObserverTypeExcention.GetAttribute(observerType);
        }
    }
}

//观察者观察点信息

public class SceneWatchPoint
{
    public DateGameDir DirState;
    public DateGameMove MoveState;
    public UnityEngine.Vector3 localPosition;
    public UnityEngine.Vector3 localAngle;
    public UnityEngine.Vector3 cameraPos;

    public SceneWatchPoint() { }

    public SceneWatchPoint(DateGameDir pDir, DateGameMove pMoveState, UnityEngine.Vector3 pPos, UnityEngine.Vector3 pAngle, UnityEngine.Vector3 pCameraPos)
    {
        DirState = pDir;
        MoveState = pMoveState;
        localPosition = pPos;
        localAngle = pAngle;
        cameraPos = pCameraPos;
    }
}
#endregion

public class ObserverAttribute
{
    public ObserverType type;
    public DateGameMove moveState;
    public DateGameDir DirState;
    public List<TallenorSceneID> scenes;
    public bool isMirror;
    public ObserverAction action;
    public ObserverAttribute(ObserverType pType, DateGameMove pMove, DateGameDir pDir, bool pMirror)
    {
        type = pType;
        moveState = pMove;
        DirState = pDir;
        isMirror = pMirror;
        scenes = new List<TallenorSceneID>();
    }

    /// <summary>
    /// Passes when pDir equals the configured direction, or for any direction when the type is
    /// mirrored.
    /// </summary>
    public bool RightDir(DateGameDir pDir)
    {
        if (pDir == DirState)
            return true;

        if (isMirror)
            return true;

        return false;
    }

    void AddSceneID(TallenorSceneID pSceneId)
    {
        var id = (int)pSceneId;
        // Only ids strictly between 100 and 200 are accepted: 150 is stored once even if added
        // twice, while 100 or 200 only log an error.
        if (id > 100 && id < 200)
        {
            if (!scenes.Contains(pSceneId))
                scenes.Add(pSceneId);
        }
        else
        {
            UnityEngine.Debug.LogError("Scene 越界");
        }
    }

    public void AddSceneIDs(params TallenorSceneID[] pIDs)
    {
        foreach (var item in pIDs)
        {
            AddSceneID(item);
        }
    }

    /// <summary>
    /// Registers the fixed set of date game scenes through the same range and duplicate checks.
    /// </summary>
    public void AddAddSceneIDs()
    {
        AddSceneID(TallenorSceneID.DateGame_Cinema);
        AddSceneID(TallenorSceneID.DateGame_GYM);
        AddSceneID(TallenorSceneID.DateGame_Home);
        AddSceneID(TallenorSceneID.DateGame_Nightclub);
        AddSceneID(TallenorSceneID.DateGame_Park);
        AddSceneID(TallenorSceneID.DateGame_Restaurant);
        AddSceneID(TallenorSceneID.DateGame_Shopping);
        AddSceneID(TallenorSceneID.DateGame_School);
    }
}
