// Stand-in for the publisher SDK's PSDKMgr (TabTale.Plugins.PSDK): the SDK's entry point, here only its audience.
namespace TabTale.Plugins.PSDK
{
    public class PSDKMgr
    {
        static PSDKMgr instance;
        public static PSDKMgr Instance { get { return instance ?? (instance = new PSDKMgr()); } }

        readonly PsdkAudience audience = new PsdkAudience();

        public PsdkAudience GetAudience() { return audience; }
    }
}
