using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Game;
using UnityEngine;
using ZenmeNia;

namespace Game.Tests
{
    /// <summary>
    /// The engine's part for tests: a fresh world with its own data folders, and the boot as the start does it.
    /// </summary>
    public static class TestGame
    {
        /// <summary>
        /// A fresh world: the engine stand-in reset (every object destroyed, so the game's and the framework's
        /// MonoBehaviour singletons read as null), persistent data and cache in a new temp folder (no saved
        /// state from another test), the game's plain C# singletons dropped. Returns the data folder.
        /// </summary>
        public static string Fresh()
        {
            return Reset(Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
        }

        static string s_Dir;

        static string Reset(string dir)
        {
            EngineHost.Reset();
            s_Dir = dir;
            EngineHost.SetPersistentDataPath(Path.Combine(dir, "persistent"));
            EngineHost.SetTemporaryCachePath(Path.Combine(dir, "cache"));
            DropSingletons();
            return dir;
        }

        /// <summary>
        /// Fresh(), then what the engine does with the first scene: the object holding GameStartModule is
        /// created and frames run until the game has entered CoverPage through the framework.
        /// sceneLoader (optional) composes each loaded scene's root objects, as EngineHost.SceneLoader.
        /// </summary>
        public static CocoMainController Boot(Action<string> sceneLoader = null)
        {
            Fresh();
            return Start(sceneLoader);
        }

        /// <summary>
        /// The app quit and launched again: the world reset (the old game torn down) keeping the data folder of the
        /// last Fresh/Boot, so what the game saved is there; then booted to CoverPage as Boot does.
        /// </summary>
        public static CocoMainController Restart(Action<string> sceneLoader = null)
        {
            Reset(s_Dir);
            return Start(sceneLoader);
        }

        static CocoMainController Start(Action<string> sceneLoader)
        {
            EngineHost.SceneLoader = sceneLoader ?? Scenes.Load;
            new GameObject("GameStartModule").AddComponent<GameStartModule>();
            CocoMainController controller = CocoMainController.Instance;
            if (!EngineHost.RunUntil(() => controller.CurrentSceneID == TallenorSceneID.CoverPage && !controller.IsSwitchingScene, 600))
                throw new InvalidOperationException("the game did not enter CoverPage");
            return controller;
        }

        // A test's own purchase through the billing stand-in.
        public static void Buy(TallenorStoreID storeID)
        {
            TabTale.BillingService.MarkPurchasedForTest(CocoRoot.GetInstance<CocoStoreControl>().GetStoreKey(storeID));
        }

        /// <summary>Enters the scene through the controller's own EnterScene and runs frames until the switch is over.</summary>
        public static void Enter(TallenorSceneID sceneID, int maxFrames = 600)
        {
            // The purchase lock stays in force: a test buys a locked scene first, as a player would.
            if (MissionFactory.CheckIsLockedScene(sceneID))
                throw new InvalidOperationException(sceneID + " is locked until its purchase");
            CocoMainController.EnterScene(sceneID);
            CocoMainController controller = CocoMainController.Instance;
            if (!EngineHost.RunUntil(() => controller.CurrentSceneID == sceneID && !controller.IsSwitchingScene, maxFrames))
                throw new InvalidOperationException("the game did not enter " + sceneID);
        }

        // The singleton pattern in plain C# classes (not engine objects): a static field of the class's own type,
        // or of T in a generic singleton base (Singleton<T>, GoogleSheetDownloadSingleton<T, K>). Set to null,
        // so the next use makes a new one that reads the fresh data folder.
        static List<FieldInfo> s_SingletonFields;

        static void DropSingletons()
        {
            if (s_SingletonFields == null)
            {
                s_SingletonFields = new List<FieldInfo>();
                const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (Type type in typeof(GameStartModule).Assembly.GetTypes())
                {
                    if (type.ContainsGenericParameters || typeof(UnityEngine.Object).IsAssignableFrom(type))
                        continue;
                    for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    {
                        if (t != type && !t.IsGenericType)
                            continue;
                        foreach (FieldInfo field in t.GetFields(flags))
                            if (!field.IsInitOnly && !field.IsLiteral && field.FieldType == type && !s_SingletonFields.Contains(field))
                                s_SingletonFields.Add(field);
                    }
                }
            }
            foreach (FieldInfo field in s_SingletonFields)
                field.SetValue(null, null);
        }
    }
}
