/*
 * Enumerates how a system row displays: no codes, expanded, or collapsed.
 */
namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.VSR.ViewModels
{
    public enum SystemViewState
    {
        NoCodes,
        Expanded,
        Collapsed
    }
}
