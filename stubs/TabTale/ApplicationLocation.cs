// Stand-in for the publisher SDK's ApplicationLocation (TabTale): the places in the app where an ad may show.
namespace TabTale
{
    public enum ApplicationLocation
    {
        AppLoaded,
    }
}
