// Stand-in for StrangeIoC's IInjectionBinder: binds types to instances and fills [Inject] members.
using System;

namespace strange.extensions.injector.api
{
    public interface IInjectionBinder
    {
        IInjectionBinding Bind<T>();
        IInjectionBinding Bind(Type key);
        void Unbind<T>();
        void Unbind<T>(object name);
        void Unbind(Type key);
        void Unbind(Type key, object name);
        T GetInstance<T>();
        T GetInstance<T>(object name);
        object GetInstance(Type key);
        object GetInstance(Type key, object name);
        IInjectionBinding GetBinding<T>();
        IInjectionBinding GetBinding(Type key, object name = null);
        /// <summary>Fills the target's [Inject] properties and fields (public or not, along its type chain); returns it.</summary>
        object Inject(object target);
    }
}
