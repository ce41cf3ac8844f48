/*
 * Message about reaching maximum PID samples, showing a saved file path and a confirm command.
 */
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IMaxPidSamplesMessageViewModel
    {
        string SavedFilePath { get; }

        ICommand ConfirmCommand { get; }
    }
}
