/*
 * PID list split into even and odd columns with a shared media bar, plus enhanced text flagged by
 * HasEnhancedText.
 */
namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IPidDataDisplayListViewModel
    {
        IPidColumnViewModel PidColumnEven { get; }
        IPidColumnViewModel PidColumnOdd { get; }
        IMediaBarViewModel MediaBarViewModel { get; }

        bool HasEnhancedText { get; }

        string EnhancedText { get; set; }
    }
}
