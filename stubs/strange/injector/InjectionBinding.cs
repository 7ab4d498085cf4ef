// Stand-in for StrangeIoC's InjectionBinding: what one key resolves to (a type made per request, a singleton or a value).
using System;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    public class InjectionBinding : IInjectionBinding
    {
        readonly InjectionBinder owner;
        Type valueType;
        object instance;
        bool hasValue, valueInjected;

        public InjectionBinding(InjectionBinder owner, Type key)
        {
            this.owner = owner;
            this.key = key;
        }

        public Type key { get; private set; }
        public object name { get; private set; }
        public object value { get { return instance; } }
        public bool isSingleton { get; private set; }
        public bool isCrossContext { get; private set; }

        public IInjectionBinding To<T>() { return To(typeof(T)); }

        public IInjectionBinding To(Type type)
        {
            valueType = type;
            return this;
        }

        /// <summary>Binds a ready instance; its still-empty [Inject] members are filled now and again on its first request.</summary>
        public IInjectionBinding ToValue(object value)
        {
            instance = value;
            hasValue = true;
            valueInjected = false;
            if (value != null) owner.Fill(value, true, false);
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            isSingleton = true;
            return this;
        }

        public IInjectionBinding ToName(object name)
        {
            this.name = name;
            return this;
        }

        /// <summary>Also puts this binding in the binder every context consults when its own has no match.</summary>
        public IInjectionBinding CrossContext()
        {
            if (!isCrossContext)
            {
                isCrossContext = true;
                InjectionBinder.crossContextBinder.Add(this);
            }
            return this;
        }

        internal object Resolve(InjectionBinder asker)
        {
            if (hasValue)
            {
                if (!valueInjected && instance != null)
                {
                    valueInjected = true;
                    asker.Fill(instance, true, true);
                }
                return instance;
            }
            if (isSingleton && instance != null) return instance;
            Type type = valueType ?? key;
            if (type.IsAbstract || type.IsInterface || type.ContainsGenericParameters) return null;
            object made = asker.Create(type);
            // The singleton is kept before it is injected, so a cycle of singletons finds it.
            if (isSingleton) instance = made;
            asker.Inject(made);
            return made;
        }
    }
}
