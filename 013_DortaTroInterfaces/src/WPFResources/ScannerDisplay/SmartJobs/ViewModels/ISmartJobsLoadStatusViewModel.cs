/*
 * Extends notification info with loading and enabled flags and a select command for a smart-jobs
 * button.
 */
using System.Windows.Input;
using DortaTro.Interfaces.Infrastructure;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.SmartJobs.ViewModels
{
    public interface ISmartJobsLoadStatusViewModel : INotificationInfo
    {
        bool IsLoading { get; }
        bool IsEnabled { get; }

        ICommand SelectCommand { get; }
    }
}
