/*
 * Describes the VSR screen: code scan progress as a double percentage and the list of system view
 * models, readiness monitor progress, visibility and sub-sections, the detected system count, an
 * error message and the SureTrack child view model.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.VSR.ViewModels
{
    public interface IVsrViewModel
    {
        double CodeScanProgressPercentage { get; }
        int SystemDetectedCount { get; }
        string ErrorMessage { get; }
        double ReadinessMonitorsProgressPercentage { get; }
        bool ReadinessMonitorsSectionVisible { get; }
        IEnumerable<IVsrSystemViewModel> Systems { get; }
        IVsrSureTrackViewModel SureTrackViewModel { get; }
        bool IsCodeScanSectionScrolledToTop { get; }
        IEnumerable<IVsrReadinessMonitorsSubSectionControlViewModel> ReadinessMonitorsSubSections { get; }
    }
}
