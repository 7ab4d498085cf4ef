// Stand-in for StrangeIoC's Signal, Signal<T>, Signal<T,U>, Signal<T,U,V> and Signal<T,U,V,W>: typed listeners and Dispatch.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    public class Signal : BaseSignal
    {
        public void AddListener(Action callback) { Add(callback, false); }
        public void AddOnce(Action callback) { Add(callback, true); }
        public void RemoveListener(Action callback) { Remove(callback); }
        /// <summary>
        /// In this stub every listener runs in one pass in the order it was added, typed and
        /// untyped mixed, with kept ones before once-only ones; StrangeIoC's Signal calls its typed
        /// listeners first and the untyped BaseListener ones after them.
        /// </summary>
        public void Dispatch() { Invoke(new object[0]); }
        public override List<Type> GetTypes() { return new List<Type>(); }

        protected override void Call(Delegate callback, object[] args)
        {
            if (callback is Action typed) typed();
            else base.Call(callback, args);
        }
    }

    public class Signal<T> : BaseSignal
    {
        public void AddListener(Action<T> callback) { Add(callback, false); }
        public void AddOnce(Action<T> callback) { Add(callback, true); }
        public void RemoveListener(Action<T> callback) { Remove(callback); }
        public void Dispatch(T t) { Invoke(new object[] { t }); }
        public override List<Type> GetTypes() { return new List<Type> { typeof(T) }; }

        protected override void Call(Delegate callback, object[] args)
        {
            if (callback is Action<T> typed) typed((T)args[0]);
            else base.Call(callback, args);
        }
    }

    public class Signal<T, U> : BaseSignal
    {
        public void AddListener(Action<T, U> callback) { Add(callback, false); }
        public void AddOnce(Action<T, U> callback) { Add(callback, true); }
        public void RemoveListener(Action<T, U> callback) { Remove(callback); }
        public void Dispatch(T t, U u) { Invoke(new object[] { t, u }); }
        public override List<Type> GetTypes() { return new List<Type> { typeof(T), typeof(U) }; }

        protected override void Call(Delegate callback, object[] args)
        {
            if (callback is Action<T, U> typed) typed((T)args[0], (U)args[1]);
            else base.Call(callback, args);
        }
    }

    public class Signal<T, U, V> : BaseSignal
    {
        public void AddListener(Action<T, U, V> callback) { Add(callback, false); }
        public void AddOnce(Action<T, U, V> callback) { Add(callback, true); }
        public void RemoveListener(Action<T, U, V> callback) { Remove(callback); }
        public void Dispatch(T t, U u, V v) { Invoke(new object[] { t, u, v }); }
        public override List<Type> GetTypes() { return new List<Type> { typeof(T), typeof(U), typeof(V) }; }

        protected override void Call(Delegate callback, object[] args)
        {
            if (callback is Action<T, U, V> typed) typed((T)args[0], (U)args[1], (V)args[2]);
            else base.Call(callback, args);
        }
    }

    public class Signal<T, U, V, W> : BaseSignal
    {
        public void AddListener(Action<T, U, V, W> callback) { Add(callback, false); }
        public void AddOnce(Action<T, U, V, W> callback) { Add(callback, true); }
        public void RemoveListener(Action<T, U, V, W> callback) { Remove(callback); }
        public void Dispatch(T t, U u, V v, W w) { Invoke(new object[] { t, u, v, w }); }
        public override List<Type> GetTypes() { return new List<Type> { typeof(T), typeof(U), typeof(V), typeof(W) }; }

        protected override void Call(Delegate callback, object[] args)
        {
            if (callback is Action<T, U, V, W> typed) typed((T)args[0], (U)args[1], (V)args[2], (W)args[3]);
            else base.Call(callback, args);
        }
    }
}
