// Stand-in for StrangeIoC's BaseSignal: listener lists (kept, once-only) that every Signal arity shares.
using System;
using System.Collections.Generic;
using strange.extensions.signal.api;

namespace strange.extensions.signal.impl
{
    public class BaseSignal : IBaseSignal
    {
        readonly List<Delegate> listeners = new List<Delegate>();
        readonly List<Delegate> onceListeners = new List<Delegate>();

        /// <summary>Untyped listeners: told of every dispatch with the signal and its arguments.</summary>
        public event Action<IBaseSignal, object[]> BaseListener
        {
            add { AddListener(value); }
            remove { RemoveListener(value); }
        }

        public void AddListener(Action<IBaseSignal, object[]> callback) { Add(callback, false); }
        public void AddOnce(Action<IBaseSignal, object[]> callback) { Add(callback, true); }
        public void RemoveListener(Action<IBaseSignal, object[]> callback) { Remove(callback); }

        /// <summary>Adds a listener unless it is there already (same target and method).</summary>
        protected void Add(Delegate callback, bool once)
        {
            if (callback == null) return;
            lock (listeners)
            {
                var list = once ? onceListeners : listeners;
                if (!list.Contains(callback)) list.Add(callback);
            }
        }

        protected void Remove(Delegate callback)
        {
            lock (listeners)
            {
                listeners.Remove(callback);
                onceListeners.Remove(callback);
            }
        }

        public void RemoveAllListeners()
        {
            lock (listeners)
            {
                listeners.Clear();
                onceListeners.Clear();
            }
        }

        /// <summary>Calls every listener of a copy of the lists (so a listener may add or remove listeners), once-only ones after they are dropped.</summary>
        protected void Invoke(object[] args)
        {
            Delegate[] current;
            lock (listeners)
            {
                var all = new List<Delegate>(listeners);
                all.AddRange(onceListeners);
                onceListeners.Clear();
                current = all.ToArray();
            }
            foreach (var callback in current)
            {
                if (callback is Action<IBaseSignal, object[]> untyped) untyped(this, args);
                else Call(callback, args);
            }
        }

        /// <summary>Calls a typed listener; each Signal arity knows its own delegate type.</summary>
        protected virtual void Call(Delegate callback, object[] args) { callback.DynamicInvoke(args); }

        public virtual void Dispatch(object[] args) { Invoke(args ?? new object[0]); }

        public virtual List<Type> GetTypes() { return new List<Type>(); }
    }
}
