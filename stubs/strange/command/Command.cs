// Stand-in for StrangeIoC's Command: a unit of work made, injected and executed for one signal dispatch.
using strange.extensions.injector.api;

namespace strange.extensions.command.impl
{
    public class Command
    {
        [Inject]
        public IInjectionBinder injectionBinder { get; set; }

        /// <summary>True between Retain() and Release(): the command is still at work after Execute returned.</summary>
        public bool retain { get; private set; }

        public virtual void Execute() { }

        public virtual void Retain() { retain = true; }

        public virtual void Release() { retain = false; }
    }
}
