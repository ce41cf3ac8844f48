/*
 * Results a menu filter returns for an item.
 */
namespace DortaTro.Interfaces.ScannerBridge
{
    public enum MenuFilterResponse
    {
        GoBack,
        FilteredHideItem,
        FilteredDisplayItem,
        NoEffect,
        FilteredMultipleMatch,
        Skip
    }
}
