/*
 * Custom PID selection contract: a flat list and grouped lists of selectable PIDs, a selected
 * total, and events for refresh and selection changes.
 */
using DortaTro.Interfaces.ScannerBridge.DataDisplay;
using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.WPFResources.CustomPidSelection.ViewModels
{
    public interface ICustomPidSelectionViewModel
    {
        event EventHandler RefreshView;
        event EventHandler PidSelectionChangedEvent;

        int TotalSelectedPids { get; }

        IEnumerable<SelectablePid> SelectableCustomPidList { get; }

        IEnumerable<ICustomPidSelectionGroupCategoryViewModel> MultiGroupPidList { get; }

        /// <summary>
        /// Takes a set of PIDs and one flag saying whether to select or deselect them as a group.
        /// </summary>
        void HandleGroupPidSelection(IEnumerable<SelectablePid> pids, bool select);
    }
}
