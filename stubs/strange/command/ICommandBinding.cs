// Stand-in for StrangeIoC's ICommandBinding: the commands one signal runs.
namespace strange.extensions.command.api
{
    public interface ICommandBinding
    {
        /// <summary>Adds a command type (a strange Command) run on each dispatch, in the order added.</summary>
        ICommandBinding To<TCommand>();
        /// <summary>The binding is removed after its first dispatch.</summary>
        ICommandBinding Once();
    }
}
