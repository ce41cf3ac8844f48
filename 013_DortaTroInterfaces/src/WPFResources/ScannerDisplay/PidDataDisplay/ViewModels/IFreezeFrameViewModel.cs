/*
 * Freeze frame display splitting PID headers into left and right observable columns, with a
 * scroll-to-top flag.
 */
using System.Collections.ObjectModel;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IFreezeFrameViewModel
    {
        ObservableCollection<IPidHeaderViewModel> LeftPids { get; }
        ObservableCollection<IPidHeaderViewModel> RightPids { get; }

        bool ScrollToTop { get; }
    }
}
