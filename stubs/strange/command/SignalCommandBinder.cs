// Stand-in for StrangeIoC's SignalCommandBinder: a dispatch of a bound signal makes, injects and executes its commands.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.api;

namespace strange.extensions.command.impl
{
    public class SignalCommandBinder : ICommandBinder
    {
        readonly IInjectionBinder injectionBinder;
        readonly Dictionary<Type, Binding> bindings = new Dictionary<Type, Binding>();

        public SignalCommandBinder(IInjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        /// <summary>Binds the signal as a singleton in the injection binder if it is not bound to one instance yet, and listens to that instance.</summary>
        public ICommandBinding Bind<TSignal>()
        {
            Type key = typeof(TSignal);
            if (bindings.TryGetValue(key, out var binding)) return binding;
            IInjectionBinding signalBinding = injectionBinder.GetBinding(key) ?? injectionBinder.Bind(key);
            if (!signalBinding.isSingleton && signalBinding.value == null) signalBinding.ToSingleton();
            var signal = (IBaseSignal)injectionBinder.GetInstance(key);
            binding = new Binding(this, key, signal);
            bindings[key] = binding;
            signal.AddListener(binding.Fire);
            return binding;
        }

        public void Unbind<TSignal>() { Unbind(typeof(TSignal)); }

        void Unbind(Type key)
        {
            if (!bindings.TryGetValue(key, out var binding)) return;
            bindings.Remove(key);
            binding.signal.RemoveListener(binding.Fire);
        }

        void Run(Type commandType, IBaseSignal signal, object[] args)
        {
            // The command comes from its parameterless constructor, private or not, rather than
            // from the injection binder, so no constructor injection happens here; Strange's
            // command binder makes each command through its injection binder.
            var command = Activator.CreateInstance(commandType, true) as Command;
            if (command == null) throw new InvalidOperationException(commandType + " is not a strange Command");
            List<Type> types = signal.GetTypes();
            var used = new bool[args.Length];
            foreach (var point in InjectPoint.Of(commandType))
            {
                // Signal values are matched by exact type, then by what the value fits, in
                // argument order, so two arguments of one type fill the command's points in turn;
                // Strange throws instead when a signal carries the same type twice.
                int i = point.name == null ? MatchArgument(point.type, types, args, used) : -1;
                if (i >= 0)
                {
                    used[i] = true;
                    point.Set(command, args[i]);
                    continue;
                }
                object value = injectionBinder.GetInstance(point.type, point.name);
                if (value == null && point.type == typeof(IInjectionBinder)) value = injectionBinder;
                // A point that nothing resolves is left unset here, whereas Strange's injector
                // throws.
                if (value != null) point.Set(command, value);
            }
            command.Execute();
            // A command not retained is done here; nothing keeps it.
        }

        /// <summary>The first unused argument declared with exactly this type, else the first whose value fits it.</summary>
        static int MatchArgument(Type type, List<Type> types, object[] args, bool[] used)
        {
            for (int i = 0; i < args.Length; i++)
                if (!used[i] && i < types.Count && types[i] == type) return i;
            for (int i = 0; i < args.Length; i++)
                if (!used[i] && args[i] != null && type.IsInstanceOfType(args[i])) return i;
            return -1;
        }

        class Binding : ICommandBinding
        {
            readonly SignalCommandBinder binder;
            readonly Type key;
            public readonly IBaseSignal signal;
            readonly List<Type> commands = new List<Type>();
            bool once;

            public Binding(SignalCommandBinder binder, Type key, IBaseSignal signal)
            {
                this.binder = binder;
                this.key = key;
                this.signal = signal;
            }

            public ICommandBinding To<TCommand>()
            {
                commands.Add(typeof(TCommand));
                return this;
            }

            public ICommandBinding Once()
            {
                once = true;
                return this;
            }

            public void Fire(IBaseSignal source, object[] args)
            {
                if (once) binder.Unbind(key);
                foreach (var type in commands.ToArray()) binder.Run(type, source, args);
            }
        }
    }
}
