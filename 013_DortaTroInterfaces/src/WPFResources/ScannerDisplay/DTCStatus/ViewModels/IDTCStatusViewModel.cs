/*
 * Holds a DTC status code string, the list of code prefixes to choose from, and the selected
 * prefix.
 */
using System.Collections.Generic;
using DortaTro.Interfaces.ScannerBridge.DtcStatus;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.DTCStatus.ViewModels
{
    public interface IDTCStatusViewModel
    {
        string DTCStatusCode { get; set; }
        IList<DtcCodePrefix> DTCCodePrefixes { get; }
        DtcCodePrefix SelectedDTCCodePrefix { get; set; }
    }
}
