using System.Collections.Generic;
using System.Windows.Input;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.VSR.ViewModels
{
    /// <summary>
    /// One scanned system with its trouble codes, expand or collapse state and monitor state.
    /// </summary>
    public interface IVsrSystemViewModel
    {
        string SystemName { get; }
        /// <summary>
        /// Count shown with the system; CodeListItemsString is the display form of the same list.
        /// </summary>
        int CodeListItemsCount { get; }
        string CodeListItemsString { get; }
        IEnumerable<ICodeItemViewModel> CodeListItems { get; }
        ICodeItemViewModel SelectedCodeListItem { get; set; }
        ICommand ExpandCollapseCommand { get; }
        SystemViewState SystemState { get; }
        MonitorState MonitorState { get; }
        /// <summary>
        /// Settable so the owning scan view can supply the selection handler.
        /// </summary>
        ICommand SelectCommand { get; set; }
        /// <summary>
        /// Progress state of this system's part of the code scan.
        /// </summary>
        ProgressiveDisplayState CodeScanDisplayState { get; }
        
        bool IsSelectable { get; }

        /// <summary>
        /// Attempt to select the first code.
        /// </summary>
        /// <returns>True if a code was selected, false if no codes were selected.</returns>
        bool SelectFirstCode();
    }
}
