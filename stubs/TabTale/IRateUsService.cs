// Stand-in for the publisher SDK's IRateUsService (TabTale): whether the player is to be asked to rate again.
namespace TabTale
{
    public interface IRateUsService
    {
        /// <summary>False once the player rated or asked not to be asked again (saved).</summary>
        bool AskAgain { get; }
    }
}
