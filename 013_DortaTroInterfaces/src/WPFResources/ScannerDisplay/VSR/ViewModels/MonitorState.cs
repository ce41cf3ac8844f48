/*
 * Enumerates a system's monitor status: warning, ready, or unknown.
 */
namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.VSR.ViewModels
{
    public enum MonitorState
    {
        WARNING,
        READY,
        UNKNOWN
    }
}
