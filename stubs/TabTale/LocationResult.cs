// Stand-in for the publisher SDK's LocationResult (TabTale): which ad location closed and whether it showed something.
namespace TabTale
{
    public class LocationResult
    {
        public ApplicationLocation location;
        public bool sourceAssigned;
    }
}
