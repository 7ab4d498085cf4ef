// Stand-in for StrangeIoC's InjectionBinder (with its cross-context binder): resolves bindings by type and name and fills [Inject] members.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    public class InjectionBinder : IInjectionBinder
    {
        /// <summary>Holds the bindings marked CrossContext(); every binder consults it when its own has no match.</summary>
        public static readonly InjectionBinder crossContextBinder = new InjectionBinder();

        static readonly ConcurrentDictionary<(Type, object), bool> warned = new ConcurrentDictionary<(Type, object), bool>();

        /// <summary>Told (once per type and name) when a concrete type is asked for that nothing binds (null is returned).</summary>
        public static Action<string> onMissingBinding = message => UnityEngine.Debug.LogWarning(message);

        readonly Dictionary<Type, List<InjectionBinding>> bindings = new Dictionary<Type, List<InjectionBinding>>();

        public IInjectionBinding Bind<T>() { return Bind(typeof(T)); }

        public IInjectionBinding Bind(Type key)
        {
            var binding = new InjectionBinding(this, key);
            Add(binding);
            return binding;
        }

        internal void Add(InjectionBinding binding)
        {
            lock (bindings)
            {
                if (!bindings.TryGetValue(binding.key, out var list)) bindings[binding.key] = list = new List<InjectionBinding>();
                list.Add(binding);
            }
        }

        /// <summary>Drops every binding of this binder.</summary>
        public void Clear()
        {
            lock (bindings) bindings.Clear();
        }

        public void Unbind<T>() { Unbind(typeof(T), null); }
        public void Unbind<T>(object name) { Unbind(typeof(T), name); }
        public void Unbind(Type key) { Unbind(key, null); }

        public void Unbind(Type key, object name)
        {
            List<InjectionBinding> removed;
            lock (bindings)
            {
                if (!bindings.TryGetValue(key, out var list)) return;
                removed = list.FindAll(b => Equals(b.name, name));
                list.RemoveAll(b => Equals(b.name, name));
            }
            if (this == crossContextBinder) return;
            foreach (var binding in removed)
                if (binding.isCrossContext)
                    lock (crossContextBinder.bindings)
                        if (crossContextBinder.bindings.TryGetValue(key, out var cross)) cross.Remove(binding);
        }

        public IInjectionBinding GetBinding<T>() { return GetBinding(typeof(T), null); }

        /// <summary>The latest binding of this key and name, here or else in the cross-context binder.</summary>
        public IInjectionBinding GetBinding(Type key, object name = null) { return Find(key, name); }

        InjectionBinding Find(Type key, object name)
        {
            lock (bindings)
            {
                if (bindings.TryGetValue(key, out var list))
                    for (int i = list.Count - 1; i >= 0; i--)
                        if (Equals(list[i].name, name)) return list[i];
            }
            return this == crossContextBinder ? null : crossContextBinder.Find(key, name);
        }

        public T GetInstance<T>() { return (T)GetInstance(typeof(T), null); }
        public T GetInstance<T>(object name) { return (T)GetInstance(typeof(T), name); }
        public object GetInstance(Type key) { return GetInstance(key, null); }

        /// <summary>The bound instance; null when nothing binds the key (strange would throw).</summary>
        public object GetInstance(Type key, object name) { return Get(key, name, true); }

        object Get(Type key, object name, bool warn)
        {
            var binding = Find(key, name);
            if (binding != null) return binding.Resolve(this);
            if (warn && !key.IsAbstract && !key.IsInterface && !key.IsValueType && key != typeof(string) && warned.TryAdd((key, name ?? ""), true))
                onMissingBinding?.Invoke("InjectionBinder: nothing is bound to " + key.FullName + (name != null ? " named " + name : ""));
            return null;
        }

        public object Inject(object target) { return Fill(target, false, true); }

        /// <summary>Fills the target's [Inject] members from the bindings; with onlyEmpty, only those still null.</summary>
        internal object Fill(object target, bool onlyEmpty, bool warn)
        {
            if (target == null) return null;
            // No [PostConstruct] method is called here. StrangeIoC calls those once the members
            // are filled.
            foreach (var point in InjectPoint.Of(target.GetType()))
            {
                if (onlyEmpty && point.Get(target) != null) continue;
                object value = Get(point.type, point.name, warn);
                if (value == null && point.type == typeof(IInjectionBinder)) value = this;
                if (value != null) point.Set(target, value);
            }
            return target;
        }

        /// <summary>Makes an instance: the parameterless constructor, else the shortest public one with its arguments resolved.</summary>
        internal object Create(Type type)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // A [Construct] mark is ignored here. StrangeIoC builds through the constructor so
            // marked, else through the one with the fewest parameters.
            ConstructorInfo ctor = type.GetConstructor(flags, null, Type.EmptyTypes, null);
            if (ctor != null) return ctor.Invoke(null);
            ConstructorInfo best = null;
            foreach (var c in type.GetConstructors())
                if (best == null || c.GetParameters().Length < best.GetParameters().Length) best = c;
            if (best == null) return Activator.CreateInstance(type);
            var parameters = best.GetParameters();
            var args = new object[parameters.Length];
            for (int i = 0; i < args.Length; i++) args[i] = GetInstance(parameters[i].ParameterType);
            return best.Invoke(args);
        }
    }

    /// <summary>One [Inject] property or field of a type, found once per type along its base chain.</summary>
    internal sealed class InjectPoint
    {
        static readonly ConcurrentDictionary<Type, InjectPoint[]> cache = new ConcurrentDictionary<Type, InjectPoint[]>();

        public Type type;
        public object name;
        PropertyInfo property;
        FieldInfo field;

        public object Get(object target) { return property != null ? (property.CanRead ? property.GetValue(target) : null) : field.GetValue(target); }
        public void Set(object target, object value) { if (property != null) property.SetValue(target, value); else field.SetValue(target, value); }

        public static InjectPoint[] Of(Type type) { return cache.GetOrAdd(type, Find); }

        static InjectPoint[] Find(Type type)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var points = new List<InjectPoint>();
            var seen = new HashSet<(Module, int)>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var p in t.GetProperties(flags))
                {
                    var attr = (InjectAttribute)Attribute.GetCustomAttribute(p, typeof(InjectAttribute), true);
                    // An overridden property is filled once, through its most derived declaration.
                    if (attr != null && p.SetMethod != null && p.GetIndexParameters().Length == 0 && seen.Add(Slot(p.SetMethod)))
                        points.Add(new InjectPoint { type = p.PropertyType, name = attr.name, property = p });
                }
                foreach (var f in t.GetFields(flags))
                {
                    var attr = (InjectAttribute)Attribute.GetCustomAttribute(f, typeof(InjectAttribute), true);
                    if (attr != null && !f.IsInitOnly)
                        points.Add(new InjectPoint { type = f.FieldType, name = attr.name, field = f });
                }
            }
            return points.ToArray();
        }

        static (Module, int) Slot(MethodInfo setter)
        {
            var root = setter.GetBaseDefinition();
            return (root.Module, root.MetadataToken);
        }
    }
}
