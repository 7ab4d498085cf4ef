// Stand-in for the Unity engine's SceneManager and Scene (stubs/UnityEngine): loading a scene ends the old scene's objects and raises sceneLoaded; contents come from the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene : IEquatable<Scene>
    {
        internal int m_handle;
        internal string m_name;
        internal int m_index;
        public int handle => m_handle;
        public string name => m_name;
        public int buildIndex => m_index;
        /// <summary>
        /// Always built from "Assets/Scenes/" and the name, not from where the scene actually
        /// lives.
        /// </summary>
        public string path => m_name == null ? null : "Assets/Scenes/" + m_name + ".unity";
        public bool isLoaded => m_handle != 0;
        public bool IsValid() => m_handle != 0;
        public int rootCount => GetRootGameObjects().Length;
        public GameObject[] GetRootGameObjects() { var s = this; return EngineHost.objects.Where(g => g.transform.parent == null && g.rootScene == s).ToArray(); }
        public void GetRootGameObjects(List<GameObject> result) { result.Clear(); result.AddRange(GetRootGameObjects()); }
        public static bool operator ==(Scene a, Scene b) => a.m_handle == b.m_handle;
        public static bool operator !=(Scene a, Scene b) => a.m_handle != b.m_handle;
        public bool Equals(Scene o) => m_handle == o.m_handle;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => m_handle;
    }

    public static class SceneManager
    {
        internal static List<string> buildScenes = new List<string>();
        internal static Scene activeScene, dontDestroyScene;
        static readonly List<Scene> loaded = new List<Scene>();
        static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> pending = new List<(string, LoadSceneMode, AsyncOperation)>();
        static int nextHandle;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        static SceneManager() => ResetState();
        internal static void ResetState()
        {
            nextHandle = 0; loaded.Clear(); pending.Clear();
            sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null;
            dontDestroyScene = new Scene { m_handle = -1, m_name = "DontDestroyOnLoad", m_index = -1 };
            activeScene = NewScene("Start");
            loaded.Add(activeScene);
        }
        static Scene NewScene(string name) => new Scene { m_handle = ++nextHandle, m_name = name, m_index = buildScenes.IndexOf(name) };

        public static int sceneCount => loaded.Count;
        public static int sceneCountInBuildSettings => buildScenes.Count;
        public static Scene GetActiveScene() => activeScene;
        public static bool SetActiveScene(Scene s) { if (!loaded.Contains(s)) return false; var old = activeScene; activeScene = s; activeSceneChanged?.Invoke(old, s); return true; }
        public static Scene GetSceneAt(int i) => loaded[i];
        public static Scene GetSceneByName(string name) => loaded.FirstOrDefault(s => s.name == name);
        public static Scene GetSceneByBuildIndex(int i) => loaded.FirstOrDefault(s => s.buildIndex == i);

        // Unity loads a scene at the start of the next frame; so does the stand-in.
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => pending.Add((sceneName, mode, null));
        public static void LoadScene(int sceneBuildIndex) => LoadScene(NameOf(sceneBuildIndex));
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene(NameOf(sceneBuildIndex), mode);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            // Progress starts at 0.9 at once, with no gradual rise during loading as in Unity.
            var op = new AsyncOperation { m_progress = 0.9f };
            pending.Add((sceneName, mode, op));
            return op;
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(NameOf(sceneBuildIndex));
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => LoadSceneAsync(NameOf(sceneBuildIndex), mode);
        /// <summary>
        /// Unloads at once and completes the operation before returning, not over later frames as
        /// in Unity.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) { var op = new AsyncOperation(); var s = GetSceneByName(sceneName); if (s.IsValid()) Unload(s); op.Complete(); return op; }
        public static AsyncOperation UnloadSceneAsync(Scene scene) { var op = new AsyncOperation(); if (scene.IsValid()) Unload(scene); op.Complete(); return op; }
        /// <summary>
        /// An out-of-range index still loads a scene named "Scene" plus the index, where Unity logs
        /// an error and loads nothing.
        /// </summary>
        static string NameOf(int index) => index >= 0 && index < buildScenes.Count ? buildScenes[index] : "Scene" + index;

        internal static void ProcessPending()
        {
            foreach (var p in pending.ToArray())
            {
                if (p.op != null && !p.op.allowSceneActivation) continue;
                pending.Remove(p);
                Load(p.name, p.mode);
                p.op?.Complete();
            }
        }
        static void Load(string name, LoadSceneMode mode)
        {
            var old = activeScene;
            if (mode == LoadSceneMode.Single) foreach (var s in loaded.ToArray()) Unload(s);
            var scene = NewScene(name);
            loaded.Add(scene);
            if (mode == LoadSceneMode.Single) activeScene = scene;
            EngineHost.levelLoadTime = EngineHost.time;
            var prev = activeScene; activeScene = scene;
            EngineHost.loadingScene = true;
            try { EngineHost.SceneLoader?.Invoke(name); }
            catch (Exception e) { EngineHost.Report(e); }
            finally { activeScene = mode == LoadSceneMode.Single ? scene : prev; EngineHost.loadingScene = false; }
            sceneLoaded?.Invoke(scene, mode);
            if (mode == LoadSceneMode.Single) activeSceneChanged?.Invoke(old, scene);
        }
        static void Unload(Scene s)
        {
            foreach (var g in s.GetRootGameObjects()) Object.DestroyImmediate(g);
            loaded.Remove(s);
            sceneUnloaded?.Invoke(s);
        }
    }
}
