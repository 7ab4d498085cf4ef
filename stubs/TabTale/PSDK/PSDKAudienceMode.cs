// Stand-in for the publisher SDK's PSDKAudienceMode (TabTale.Plugins.PSDK): who the app is configured for.
namespace TabTale.Plugins.PSDK
{
    public enum PSDKAudienceMode
    {
        NON_CHILDREN,
        CHILDREN,
        MIXED_CHILDREN,
    }
}
