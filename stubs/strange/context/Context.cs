// Stand-in for StrangeIoC's Context (with its cross-context part): holds the binders; the first one made is where views are injected from.
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;

namespace strange.extensions.context.impl
{
    public class Context : IContext
    {
        /// <summary>The first context made (until it is removed); views wake up injected from its binder.</summary>
        public static Context firstContext;

        public object contextView;
        public IInjectionBinder injectionBinder;
        public ICommandBinder commandBinder;

        public Context() : this(null) { }

        public Context(object view)
        {
            contextView = view;
            if (firstContext == null) firstContext = this;
        }

        /// <summary>Makes the bindings (mapBindings) and then calls Launch.</summary>
        public virtual IContext Start()
        {
            mapBindings();
            Launch();
            return this;
        }

        protected virtual void mapBindings() { }

        public virtual void Launch() { }

        /// <summary>Ends the context; removing the first one also drops every cross-context binding.</summary>
        public virtual void OnRemove()
        {
            if (firstContext != this) return;
            firstContext = null;
            InjectionBinder.crossContextBinder.Clear();
        }
    }
}
