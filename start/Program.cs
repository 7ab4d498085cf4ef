using System;
using System.IO;
using Game;
using UnityEngine;
using ZenmeNia;

// The engine's part and no more: data folders, the first scene's object with GameStartModule on it, frames.
// The game boots and enters CoverPage through its own framework; each scene named on the command line
// (a TallenorSceneID name: Map, Makeup, DateGame_Park...) is entered through CocoMainController.EnterScene,
// unless the game reports it locked until its purchase (MissionFactory.CheckIsLockedScene).
// The game's log is the console (Debug.Log writes there). Exit code 1 if the game threw or a scene was not entered.
static class Program
{
    static int Main(string[] args)
    {
        // Persistent data: the folder GAME_DATA names, else ./PersistentData under the working directory.
        string data = Environment.GetEnvironmentVariable("GAME_DATA");
        if (string.IsNullOrEmpty(data))
            data = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
        EngineHost.SetPersistentDataPath(data);
        EngineHost.SetTemporaryCachePath(Path.Combine(data, "Cache"));
        EngineHost.SceneLoader = Scenes.Load;
        Console.WriteLine("[start] persistent data: " + data);

        // The first scene holds the start object.
        Console.WriteLine("[start] GameStartModule's object created: the game boots");
        new GameObject("GameStartModule").AddComponent<GameStartModule>();
        CocoMainController controller = CocoMainController.Instance;
        bool entered = Run(controller, TallenorSceneID.CoverPage);

        foreach (string name in args)
        {
            TallenorSceneID id;
            if (!Enum.TryParse(name, out id) || !Enum.IsDefined(typeof(TallenorSceneID), id))
            {
                Console.WriteLine("[start] no scene id named " + name);
                return 2;
            }
            // The game's purchase lock stays in force: a scene it reports locked is not entered.
            if (MissionFactory.CheckIsLockedScene(id))
            {
                Console.WriteLine("[start] " + id + " is locked until its purchase: not entered");
                continue;
            }
            Console.WriteLine("[start] EnterScene(" + id + ")");
            CocoMainController.EnterScene(id);
            entered &= Run(controller, id);
        }

        Console.WriteLine("[start] " + EngineHost.FrameCount + " frames, " + EngineHost.Exceptions.Count + " exception(s)");
        return entered && EngineHost.Exceptions.Count == 0 ? 0 : 1;
    }

    // Frames until the switch to the scene is over, then two seconds of the scene; false if it was not entered.
    static bool Run(CocoMainController controller, TallenorSceneID id)
    {
        int frames = EngineHost.FrameCount;
        bool entered = controller != null && EngineHost.RunUntil(() => controller.CurrentSceneID == id && !controller.IsSwitchingScene, 1200);
        Console.WriteLine(entered ? "[start] in scene " + id + " (" + controller.GetSceneModuleData(id).SceneName + ")" : "[start] scene " + id + " was not entered");
        // The loading screen (the SceneTransition prefab) plays through the switch and is kept, one, for the next.
        if (entered)
            Console.WriteLine("[start] switch: " + (EngineHost.FrameCount - frames) + " frames; loading screens under the start object: "
                + controller.GetComponentsInChildren<CocoSceneTransitionBase>(true).Length + " of " + controller.transform.childCount + " children");
        if (entered)
            EngineHost.RunSeconds(2);
        return entered;
    }
}
