/*
 * Change-notifying column of expandable PIDs that raises PidExpandedStateChanged with the affected
 * PID and can scroll its view to the top.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Prism.Events;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IPidColumnViewModel : INotifyPropertyChanged
    {
        event EventHandler<DataEventArgs<IExpandablePidViewModel>> PidExpandedStateChanged;
        ObservableCollection<IExpandablePidViewModel> ExpandablePidViewModels { get; }

        bool ScrollToTop { get; }

        void ScrollViewToTop();
    }
}
