// Stand-in for the Unity engine's ScriptableObject (stubs/UnityEngine): a data object made by CreateInstance (Awake and OnEnable called).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(string className)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies()) foreach (var t in a.GetTypes()) if (t.Name == className && typeof(ScriptableObject).IsAssignableFrom(t)) return CreateInstance(t);
            return null;
        }
        public static ScriptableObject CreateInstance(Type type)
        {
            var o = (ScriptableObject)Activator.CreateInstance(type, true);
            EngineHost.looseObjects.Add(o);
            EngineHost.CallMessage(o, "Awake", null);
            EngineHost.CallMessage(o, "OnEnable", null);
            return o;
        }
        /// <summary>
        /// Has no effect in this stub; no dirty state is kept.
        /// </summary>
        public void SetDirty() { }
    }
}
