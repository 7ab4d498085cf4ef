using System;
using System.Collections.Generic;
using System.Reflection;
using Game;
using UnityEngine;

// The engine's part of loading a scene (EngineHost.SceneLoader). Scene contents are engine assets and are not
// written: a scene here holds only what the game's code needs to run, its manager object (it starts the scene,
// creates the roles and UI it loads, and ends it when the scene is left) with an object of the scene under it for
// each serialized reference the manager and the scene's views hold, as the engine's loader sets them.
static class Scenes
{
    // Scene name (as the scene table loads it) -> the manager its scene holds, and the components beside it on the
    // manager's object that the manager takes with GetComponent (or FindObjectOfType).
    static readonly Dictionary<string, Type[]> s_Managers = new Dictionary<string, Type[]>
    {
        { "CoverPage", new[] { typeof(GameCoverSceneManage) } },
        { "Map", new[] { typeof(GameMapSceneManager) } },
        { "Dressup", new[] { typeof(GameDressupSceneManage), typeof(CocoDressupUIControl) } },
        { "Makeup", new[] { typeof(GameMakeupSceneManage), typeof(MakeupNewControl), typeof(GameMakeupUIControl) } },
        { "HairSalon", new[] { typeof(HairSalonSceneManager), typeof(HairSalonNewControl), typeof(HairSalonUIControl) } },
        { "Nail", new[] { typeof(NailSceneManager), typeof(NailUIControl) } },
        { "Spa", new[] { typeof(SpaSceneManager), typeof(SpaCategoryControl) } },
    };

    public static void Load(string sceneName)
    {
        if (MissionScenes.LoadMap(sceneName) || PracticeScenes.Load(sceneName) || CoverShootScene.Load(sceneName) || DateScenes.Load(sceneName))
            return;
        if (SalonScenes.Load(sceneName))
        {
            MissionScenes.AddStarBar();
            return;
        }
        Type[] components;
        if (!s_Managers.TryGetValue(sceneName, out components))
            return;
        // Every scene has its main camera (Camera.main).
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        // Composed inactive, so every reference is set before the first Awake, as the loader does.
        GameObject root = new GameObject(components[0].Name);
        root.SetActive(false);
        foreach (Type type in components)
            if (root.GetComponent(type) == null)
                root.AddComponent(type);
        // With those a manager requires ([RequireComponent]).
        foreach (Component component in root.GetComponents<Component>())
            Fill(component, 3);
        // A task row's done mark holds its tick as its first child (TaskUI takes m_ok's child 0).
        FieldInfo taskDone = typeof(TaskUI).GetField("m_ok", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (TaskUI task in root.GetComponentsInChildren<TaskUI>(true))
            if (taskDone.GetValue(task) is GameObject done && done != null)
                new GameObject("Tick").transform.SetParent(done.transform, false);
        Parts(sceneName, root.transform);
        root.SetActive(true);
    }

    // The objects a manager finds among its children rather than through a reference: the title's buttons.
    static void Parts(string sceneName, Transform root)
    {
        if (sceneName == "CoverPage")
        {
            // The title's start button (Common_Complete: on to the Map) and store button ("MapStore").
            Part<GameStartButton>("StartButton", root).ButtonID = TallenorUIButtonID.Common_Complete;
            Part<ZenmeNia.CocoUINormalButton>("MapStore", root).ButtonKey = "MapStore";
        }
    }

    internal static T Part<T>(string name, Transform parent) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    // Each serialized object reference the game's view leaves unset (public, or [SerializeField]) gets an object of
    // its own under the view (an array three); the game's views made so are filled the same way, depth levels down.
    static void Fill(Component view, int depth)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = view.GetType(); t != null && t.Assembly == typeof(GameStartModule).Assembly; t = t.BaseType)
            foreach (FieldInfo field in t.GetFields(flags))
            {
                if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)))
                    continue;
                Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                if (type.IsAbstract || (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)))
                    continue;
                object value = field.GetValue(view);
                if (value is UnityEngine.Object o && o != null || value is Array a && a.Length > 0)
                    continue;
                if (!field.FieldType.IsArray)
                {
                    field.SetValue(view, Make(view, field.Name, type, depth));
                    continue;
                }
                Array items = Array.CreateInstance(type, 3);
                for (int i = 0; i < items.Length; i++)
                    items.SetValue(Make(view, field.Name + i, type, depth), i);
                field.SetValue(view, items);
            }
    }

    static object Make(Component view, string name, Type type, int depth)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(view.transform, false);
        if (type == typeof(GameObject))
            return go;
        if (type == typeof(Transform))
            return go.transform;
        Component made = go.GetComponent(type) ?? go.AddComponent(type);
        if (depth > 0 && type.Assembly == typeof(GameStartModule).Assembly)
            Fill(made, depth - 1);
        return made;
    }
}
