using System;
using System.Collections.Generic;
using Game;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

// The engine's part of loading the eight date scenes: the objects each scene holds, with the serialized fields set as
// the engine's loader sets them (the manager creates the couple, the cupid and the watchers it loads). Scenes.Load
// uses it; the tests load the same scenes through it.
public static class DateScenes
{
    // Scene name (as the scene table loads it) -> its manager and the scene id the manager is set to.
    static readonly Dictionary<string, (Type manager, TallenorSceneID id)> s_Scenes = new Dictionary<string, (Type, TallenorSceneID)>
    {
        { "DateGame_Park", (typeof(DateGameParkSceneManager), TallenorSceneID.DateGame_Park) },
        { "DateGame_Restaurant", (typeof(DateGameRestaurantSceneManager), TallenorSceneID.DateGame_Restaurant) },
        { "DateGame_Cinema", (typeof(DateGameCinemaSceneManager), TallenorSceneID.DateGame_Cinema) },
        { "DateGame_Nightclub", (typeof(DateGameNightclubSceneManager), TallenorSceneID.DateGame_Nightclub) },
        { "DateGame_GYM", (typeof(DateGameGYMSceneManager), TallenorSceneID.DateGame_GYM) },
        { "DateGame_Home", (typeof(DateGameHomeSceneManager), TallenorSceneID.DateGame_Home) },
        { "DateGame_Shopping", (typeof(DateGameShoppingSceneManager), TallenorSceneID.DateGame_Shopping) },
        { "DateGame_Story", (typeof(DateGameStorySceneManager), TallenorSceneID.DateGame_School) },
    };

    /// <summary>
    /// Composes the date scene of this name (false for another scene): the manager (with the time bar, the watchers'
    /// server and the couple control it requires), the main, UI and cupid cameras, the canvas with the progress bar,
    /// the time bar, the warning HUD, the mission panel's place and the popup root, the watchers' parent.
    /// </summary>
    public static bool Load(string sceneName)
    {
        (Type manager, TallenorSceneID id) scene;
        if (!s_Scenes.TryGetValue(sceneName, out scene))
            return false;
        GameObject root = new GameObject(sceneName);
        root.SetActive(false);
        GameObject mainCamera = Child(root.transform, "Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        Canvas canvas = UI(root.transform, "Canvas").AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = Child(root.transform, "UICamera").AddComponent<Camera>();
        UI(canvas.transform, "MissionParent");

        DateGameProcressBar bar = UI(canvas.transform, "ProcressBar").AddComponent<DateGameProcressBar>();
        Set(bar, "m_BarImage", UI(bar.transform, "Fill").AddComponent<Image>());
        Set(bar, "m_HeadTrans", UI(bar.transform, "Head").transform);
        Set(bar, "m_RootTrans", bar.transform);
        Set(bar, "m_ProgressLight", UI(bar.transform, "Light"));
        Set(bar, "m_HeadLight", UI(bar.transform, "HeadLight"));

        DateGameWarningManager warnings = UI(canvas.transform, "Warnings").AddComponent<DateGameWarningManager>();
        Set(warnings, "waringParentTransform", warnings.transform);
        Set(warnings, "UICanvas", canvas);
        Set(warnings, "m_LeftWarning", UI(warnings.transform, "LeftWarning"));

        DateGameSceneManagerBase manager = (DateGameSceneManagerBase)root.AddComponent(scene.manager);
        Set(manager, "ObserverParent", Child(root.transform, "Observers").transform);
        Set(manager, "m_ResultPopup", UI(canvas.transform, "ResultPopup").transform);
        Set(manager, "m_LocalSceneID", scene.id);
        manager.m_CupidCamera = Child(root.transform, "CupidCamera").AddComponent<Camera>();

        DateGameTimeBar time = root.GetComponent<DateGameTimeBar>();
        time.m_Root = UI(canvas.transform, "TimeBar").transform;
        time.m_Center = UI(canvas.transform, "Center").transform;
        time.m_TimeBarImage = UI(time.m_Root, "Clock").AddComponent<Image>();
        time.m_CountDown = UI(time.m_Root, "Count").AddComponent<Text>();
        root.SetActive(true);
        return true;
    }

    static GameObject Child(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go;
    }

    // A UI object (RectTransform) of the scene.
    static GameObject UI(Transform parent, string name)
    {
        GameObject go = Child(parent, name);
        go.AddComponent<RectTransform>();
        return go;
    }

    static void Set(object target, string field, object value)
    {
        EngineHost.SetSerializedField(target, field, value);
    }
}
