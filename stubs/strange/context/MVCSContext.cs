// Stand-in for StrangeIoC's MVCSContext: a context with an injection binder and a signal command binder.
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;

namespace strange.extensions.context.impl
{
    public class MVCSContext : Context
    {
        public MVCSContext() : this(null) { }

        /// <summary>The binders exist as soon as the context is made; each binder and the context are bound for injection.</summary>
        public MVCSContext(object view) : base(view)
        {
            injectionBinder = new InjectionBinder();
            commandBinder = new SignalCommandBinder(injectionBinder);
            injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
            injectionBinder.Bind<ICommandBinder>().ToValue(commandBinder);
            injectionBinder.Bind<IContext>().ToValue(this);
        }
    }
}
