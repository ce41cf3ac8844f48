namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IPidListViewModel
    {
        /// <summary>
        /// Wraps the shared PID list view model and adds a flag for whether smart data is
        /// available.
        /// </summary>
        IPidDataDisplayListViewModel PidDataDisplayListViewModel { get; }

        /// <summary>
        /// Indicates if smart data is available
        ///     true - smart data available, show
        ///     false - no smart data available, don't show.
        /// </summary>
        bool SmartDataAvailable { get; }
    }
}
