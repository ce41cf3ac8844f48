/*
 * Pairs a graph header view model with the multi-PID graph view model for one test screen.
 */
namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.MultiParameterBalanceTest.ViewModels
{
    public interface IMultiParameterBalanceTestViewModel
    {
        IMultiPidsGraphHeaderViewModel MultiPidsGraphHeaderViewModel { get; }
        IMultiPidsGraphViewModel MultiPidsGraphViewModel { get; }
    }
}
