/*
 * One named group of selectable PIDs, with separate commands for selecting a PID and for a
 * checkbox.
 */
using DortaTro.Interfaces.ScannerBridge.DataDisplay;
using System.Collections.Generic;
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.CustomPidSelection.ViewModels
{
    public interface ICustomPidSelectionGroupCategoryViewModel
    {
        string GroupName { get; }
        IEnumerable<SelectablePid> GroupPidList { get; }
        ICommand PidSelected { get; }
        ICommand CheckboxCommand { get; }
    }
}
