// Stand-in for the publisher SDK's IModalMaskType (TabTale): whether a popup shows a mask behind it.
namespace TabTale
{
    public enum IModalMaskType
    {
        Masked,
        NonMasked,
    }
}
