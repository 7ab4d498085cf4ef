// Stand-in for StrangeIoC's IContext: a context's start and end.
namespace strange.extensions.context.api
{
    public interface IContext
    {
        IContext Start();
        void Launch();
        void OnRemove();
    }
}
