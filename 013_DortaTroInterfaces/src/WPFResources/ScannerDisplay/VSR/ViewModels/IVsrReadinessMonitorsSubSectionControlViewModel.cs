/*
 * Describes one readiness monitor sub-section: whether it is complete, its system components, and
 * a count of systems.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.VSR.ViewModels
{
    public interface IVsrReadinessMonitorsSubSectionControlViewModel
    {
        bool IsComplete { get; }
        IEnumerable<string> SystemComponents { get; }
        int SystemsCount { get; }
    }
}
