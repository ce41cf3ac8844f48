/*
 * Editor for one PID graph's trigger and scaling settings, validated through IDataErrorInfo and
 * reporting changes through INotifyPropertyChanged. Limits are entered as strings, and the trigger
 * and auto-scale sections each expose their own error message. Precise triggers offer a list of
 * options with one selected. Save and cancel commands are offered alongside a Cancel event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IGraphSettingsViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        event EventHandler Cancel;

        string PidName { get; }

        bool IsTriggerOn { get; set; }
        string TriggerMin { get; set; }
        string TriggerMax { get; set; }
        bool IsPreciseTrigger { get; }
        IEnumerable<string> PreciseTriggerOptions { get; }
        string SelectedPreciseTriggerOption { get; set; }

        bool IsAutoScaleOn { get; set; }
        bool IsAutoScaleConfigurable { get; }
        string ScaleMin { get; set; }
        string ScaleMax { get; set; }

        string TriggerErrorMessage { get; }
        string AutoScaleErrorMessage { get; }

        ICommand SaveCommand { get; }
        ICommand CancelCommand { get; }
    }
}
