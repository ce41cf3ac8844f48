/*
 * Read-only summary of one system: its id, progressive display state and description.
 */
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface ISystemSummaryInfo
    {
        int SystemId { get; }

        ProgressiveDisplayState ProgressiveDisplayState { get; }

        string Description { get; }
    }
}
