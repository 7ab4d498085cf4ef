// Stand-in for the publisher SDK's SettingsStateModel (TabTale): the no-ads setting, saved on change.
namespace TabTale
{
    public class SettingsStateModel : StateModel<SettingsStateData>
    {
        public bool NoAds { get { return _data.noAds; } }

        public void SetNoAds(bool noAds)
        {
            _data.noAds = noAds;
            Save();
        }
    }
}
