/*
 * Full-screen display of a single expandable PID with its media bar.
 */
namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IPidFullScreenDisplayViewModel
    {
        IExpandablePidViewModel ExpandablePidViewModel { get; }
        IMediaBarViewModel MediaBarViewModel { get; }
    }
}
