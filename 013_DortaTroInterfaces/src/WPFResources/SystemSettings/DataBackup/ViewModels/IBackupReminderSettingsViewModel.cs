/*
 * Describes backup reminder settings with a background brush and an observable collection of
 * frequency options, raising property-change notifications so WPF bindings pick up updates.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;
using DortaTro.Interfaces.WPFResources.SystemSettings.DataBackup.Helpers;

namespace DortaTro.Interfaces.WPFResources.SystemSettings.DataBackup.ViewModels
{
    public interface IBackupReminderSettingsViewModel : INotifyPropertyChanged
    {
        Brush Background { get; }
        ObservableCollection<BackupReminderSettingOption> ReminderFrequencyOptions { get; }
    }
}
