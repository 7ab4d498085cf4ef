// Stand-in for the publisher SDK's audience service (TabTale.Plugins.PSDK): the audience mode, non-children unless a test sets it.
namespace TabTale.Plugins.PSDK
{
    public class PsdkAudience
    {
        PSDKAudienceMode mode = PSDKAudienceMode.NON_CHILDREN;

        public PSDKAudienceMode GetAudienceMode() { return mode; }

        /// <summary>For a test's own call only; nothing in the game or the start sets it.</summary>
        public void SetAudienceModeForTest(PSDKAudienceMode audienceMode) { mode = audienceMode; }
    }
}
