using System;
using System.Collections.Generic;
using Game;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;
using static MissionScenes;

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
        GameObject mainCamera = Node(root.transform, "Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        Canvas canvas = Child(root, "Canvas").AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = Node(root.transform, "UICamera").AddComponent<Camera>();
        Child(canvas.gameObject, "MissionParent");

        DateGameProcressBar bar = Child(canvas.gameObject, "ProcressBar").AddComponent<DateGameProcressBar>();
        Set(bar, "m_BarImage", Child(bar.gameObject, "Fill").AddComponent<Image>());
        Set(bar, "m_HeadTrans", Child(bar.gameObject, "Head").transform);
        Set(bar, "m_RootTrans", bar.transform);
        Set(bar, "m_ProgressLight", Child(bar.gameObject, "Light"));
        Set(bar, "m_HeadLight", Child(bar.gameObject, "HeadLight"));

        DateGameWarningManager warnings = Child(canvas.gameObject, "Warnings").AddComponent<DateGameWarningManager>();
        Set(warnings, "waringParentTransform", warnings.transform);
        Set(warnings, "UICanvas", canvas);
        Set(warnings, "m_LeftWarning", Child(warnings.gameObject, "LeftWarning"));

        DateGameSceneManagerBase manager = (DateGameSceneManagerBase)root.AddComponent(scene.manager);
        Set(manager, "ObserverParent", Node(root.transform, "Observers").transform);
        Set(manager, "m_ResultPopup", Child(canvas.gameObject, "ResultPopup").transform);
        Set(manager, "m_LocalSceneID", scene.id);
        manager.m_CupidCamera = Node(root.transform, "CupidCamera").AddComponent<Camera>();

        DateGameTimeBar time = root.GetComponent<DateGameTimeBar>();
        time.m_Root = Child(canvas.gameObject, "TimeBar").transform;
        time.m_Center = Child(canvas.gameObject, "Center").transform;
        time.m_TimeBarImage = Child(time.m_Root.gameObject, "Clock").AddComponent<Image>();
        time.m_CountDown = Child(time.m_Root.gameObject, "Count").AddComponent<Text>();
        root.SetActive(true);
        return true;
    }

    // An object of the scene that is not UI.
    static GameObject Node(Transform parent, string name)
    {
        return Scenes.Part<Transform>(name, parent).gameObject;
    }
}
