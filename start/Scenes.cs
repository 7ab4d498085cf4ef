using System;
using System.Collections.Generic;
using Game;
using UnityEngine;

// The engine's part of loading a scene (EngineHost.SceneLoader). Scene contents are engine assets and are not
// written: a scene here holds only its manager object, the one root object the game's code needs for the scene
// to run (the manager starts the scene, creates the roles and UI it loads, and ends it when the scene is left).
static class Scenes
{
    // Scene name (as the scene table loads it) -> the manager its scene holds.
    static readonly Dictionary<string, Type> s_Managers = new Dictionary<string, Type>
    {
        { "CoverPage", typeof(GameCoverSceneManage) },
        { "Map", typeof(GameMapSceneManager) },
        { "Dressup", typeof(GameDressupSceneManage) },
        { "Makeup", typeof(GameMakeupSceneManage) },
        { "HairSalon", typeof(HairSalonSceneManager) },
        { "Nail", typeof(NailSceneManager) },
        { "Spa", typeof(SpaSceneManager) },
        { "CoverShoot", typeof(Game.CoverShoot.CoverShootSceneControl) },
        { "Kiss", typeof(KissSceneManager) },
        { "Dance", typeof(DanceSceneManager) },
        { "DateGame_Nightclub", typeof(DateGameNightclubSceneManager) },
        { "DateGame_Park", typeof(DateGameParkSceneManager) },
        { "DateGame_Home", typeof(DateGameHomeSceneManager) },
        { "DateGame_Cinema", typeof(DateGameCinemaSceneManager) },
        { "DateGame_Restaurant", typeof(DateGameRestaurantSceneManager) },
        { "DateGame_Story", typeof(DateGameStorySceneManager) },
        { "DateGame_GYM", typeof(DateGameGYMSceneManager) },
        { "DateGame_Shopping", typeof(DateGameShoppingSceneManager) },
    };

    public static void Load(string sceneName)
    {
        if (SalonScenes.Load(sceneName))
            return;
        Type manager;
        if (s_Managers.TryGetValue(sceneName, out manager))
            new GameObject(manager.Name).AddComponent(manager);
    }
}
