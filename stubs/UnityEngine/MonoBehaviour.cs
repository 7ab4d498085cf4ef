// Stand-in for the Unity engine's MonoBehaviour (stubs/UnityEngine): messages found by reflection, coroutines, Invoke; driven by EngineHost's frame loop.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, enableCalled, started;
        public bool useGUILayout { get; set; } = true;
        public bool runInEditMode { get; set; }

        internal override void OnEnabledChanged()
        {
            if (go is null || !go.live || !awoken || !go.activeInHierarchy) return;
            if (enabled) EngineHost.Enable(this); else EngineHost.Disable(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = EngineHost.FindMessage(GetType(), methodName);
            if (m == null) { Debug.LogError($"Coroutine '{methodName}' couldn't be started!"); return null; }
            var r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
            return EngineHost.StartCoroutine(this, r, methodName);
        }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in EngineHost.coroutines.ToArray()) if (c.owner == this && c.root == routine) c.Stop(); }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) routine.Stop(); }
        public void StopCoroutine(string methodName) { foreach (var c in EngineHost.coroutines.ToArray()) if (c.owner == this && c.methodName == methodName) c.Stop(); }
        public void StopAllCoroutines() => EngineHost.StopCoroutines(this);

        public void Invoke(string methodName, float time) => EngineHost.invokes.Add(new EngineHost.InvokeEntry(this, methodName, time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineHost.invokes.Add(new EngineHost.InvokeEntry(this, methodName, time, repeatRate));
        public void CancelInvoke() => EngineHost.invokes.RemoveAll(e => e.owner == this);
        public void CancelInvoke(string methodName) => EngineHost.invokes.RemoveAll(e => e.owner == this && e.method == methodName);
        public bool IsInvoking() => EngineHost.invokes.Any(e => e.owner == this);
        public bool IsInvoking(string methodName) => EngineHost.invokes.Any(e => e.owner == this && e.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }
}
