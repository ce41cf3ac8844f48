/*
 * Observable list of PIDs that can carry alarms, with a HasAlarmablePids flag and scroll-to-top
 * support.
 */
using DortaTro.Interfaces.Infrastructure;
using System.Collections.ObjectModel;
using DortaTro.Interfaces.PidDataDisplay.Model;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IAlarmsViewModel : IScrollToTop
    {
        ObservableCollection<ISelectablePidViewModel> AlarmablePids { get; }
        bool HasAlarmablePids { get; }
    }
}
