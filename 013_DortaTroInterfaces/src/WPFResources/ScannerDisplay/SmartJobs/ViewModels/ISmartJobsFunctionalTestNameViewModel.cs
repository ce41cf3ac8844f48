using DortaTro.Interfaces.WebServices.SmartJobsDetail;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.SmartJobs.ViewModels
{
    /// <summary>
    /// Used by the Smart Jobs page to display individual Functional Test names.
    /// </summary>
    public interface ISmartJobsFunctionalTestNameViewModel
    {
        /// <summary>
        /// Pairs the functional test from the lookup with the name shown for it, which may differ
        /// from the raw test data.
        /// </summary>
        FunctionalTest FunctionalTest { get; }
        string DisplayTestName { get; }
    }
}
