// Stand-in for StrangeIoC's IBaseSignal: the untyped face of a signal, used by the signal command binder.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.api
{
    public interface IBaseSignal
    {
        void Dispatch(object[] args);
        void AddListener(Action<IBaseSignal, object[]> callback);
        void AddOnce(Action<IBaseSignal, object[]> callback);
        void RemoveListener(Action<IBaseSignal, object[]> callback);
        List<Type> GetTypes();
    }
}
