using Game;
using UnityEngine;
using ZenmeNia;

// The engine's part of loading a scene (EngineHost.SceneLoader). Scene contents are engine assets and are not
// written: a scene here holds what the game's code and a player's input need, its manager object (it starts the
// scene, creates the roles and UI it loads, and ends it when the scene is left) with an object of the scene for each
// serialized reference the manager and the scene's views hold, as the engine's loader sets them. The map, the
// practice, cover shoot, date and salon scenes are composed in their own files; the title scene here.
static class Scenes
{
    public static void Load(string sceneName)
    {
        if (MissionScenes.LoadMap(sceneName) || PracticeScenes.Load(sceneName) || CoverShootScene.Load(sceneName) || DateScenes.Load(sceneName))
            return;
        if (SalonScenes.Load(sceneName))
        {
            MissionScenes.AddStarBar();
            return;
        }
        if (sceneName == "CoverPage")
            CoverPage();
    }

    // The title scene: its manager, the start button (Common_Complete: on to the Map) and the store button ("MapStore").
    static void CoverPage()
    {
        // Every scene has its main camera (Camera.main).
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        // Composed inactive, so every reference is set before the first Awake, as the loader does.
        GameObject root = new GameObject("GameCoverSceneManage");
        root.SetActive(false);
        MissionScenes.Fill(root.AddComponent<GameCoverSceneManage>(), 3);
        Part<GameStartButton>("StartButton", root.transform).ButtonID = TallenorUIButtonID.Common_Complete;
        Part<CocoUINormalButton>("MapStore", root.transform).ButtonKey = "MapStore";
        root.SetActive(true);
    }

    internal static T Part<T>(string name, Transform parent) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }
}
