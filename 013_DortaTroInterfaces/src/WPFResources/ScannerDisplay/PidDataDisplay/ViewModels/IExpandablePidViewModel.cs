/*
 * A PID header paired with a graph view model that is created and released on demand.
 */
namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IExpandablePidViewModel
    {
        IPidHeaderViewModel PidHeaderViewModel { get; }
        IPidGraphViewModel PidGraphViewModel { get; }

        void CreatePidGraphViewModel();
        void ReleasePidGraphViewModel();
    }
}
