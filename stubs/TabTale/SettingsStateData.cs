// Stand-in for the publisher SDK's settings state (TabTale): the no-ads flag.
namespace TabTale
{
    public class SettingsStateData : IStateData
    {
        public bool noAds;

        public string GetStateName() { return "SettingsState"; }
        public string ToLogString() { return "SettingsState: noAds=" + noAds; }
        public IStateData Clone() { return new SettingsStateData { noAds = noAds }; }
    }
}
