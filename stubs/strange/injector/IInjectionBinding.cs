// Stand-in for StrangeIoC's IInjectionBinding: one key (type and name) bound to a type, a value or a singleton.
using System;

namespace strange.extensions.injector.api
{
    public interface IInjectionBinding
    {
        Type key { get; }
        object name { get; }
        object value { get; }
        bool isSingleton { get; }
        bool isCrossContext { get; }
        IInjectionBinding To<T>();
        IInjectionBinding To(Type type);
        IInjectionBinding ToValue(object value);
        IInjectionBinding ToSingleton();
        IInjectionBinding ToName(object name);
        IInjectionBinding CrossContext();
    }
}
