// Stand-in for Unity's UnityEngine.Events (stubs/UnityEngine): UnityAction delegates and UnityEvent listener lists.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    /// <summary>Runtime listeners, called in the order they were added; a listener removed during Invoke still runs this time.
    /// A prefab's calls (m_PersistentCalls: a target and its public method without arguments) run first, in UnityEvent.Invoke.</summary>
    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> m_Listeners = new List<Delegate>();
        [SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
        protected void Add(Delegate d) { if (d != null) m_Listeners.Add(d); }
        /// <summary>
        /// Only the last copy of a listener added more than once is removed, while Unity's
        /// RemoveListener removes every copy.
        /// </summary>
        protected void Remove(Delegate d) { int i = m_Listeners.LastIndexOf(d); if (i >= 0) m_Listeners.RemoveAt(i); }
        public void RemoveAllListeners() { m_Listeners.Clear(); }
        public int GetPersistentEventCount() { return m_PersistentCalls.Count; }
        protected void InvokePersistent() { foreach (var call in m_PersistentCalls.ToArray()) call.Invoke(); }
        protected Delegate[] Snapshot() { return m_Listeners.ToArray(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke() { InvokePersistent(); foreach (UnityAction a in Snapshot()) a(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        /// <summary>
        /// The prefab's persistent calls run only for UnityEvent, not for this or the other generic
        /// events, while Unity runs them on every UnityEvent type.
        /// </summary>
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in Snapshot()) a(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { Add(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { Remove(call); }
        public void Invoke(T0 arg0, T1 arg1) { foreach (UnityAction<T0, T1> a in Snapshot()) a(arg0, arg1); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) { Add(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { Remove(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { foreach (UnityAction<T0, T1, T2> a in Snapshot()) a(arg0, arg1, arg2); }
    }
}
