// Stand-in for StrangeIoC's ICommandBinder: ties commands to a signal type.
namespace strange.extensions.command.api
{
    public interface ICommandBinder
    {
        ICommandBinding Bind<TSignal>();
        void Unbind<TSignal>();
    }
}
