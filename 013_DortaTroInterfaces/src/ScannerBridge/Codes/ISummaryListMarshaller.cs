/*
 * Extends the summary list item view with display flags, selection callbacks, progress and
 * selected IDs. MarshalCodeList takes a SummaryListMenuStruct and returns an
 * ISummaryListMarshaller, and callers read these properties from that returned instance.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface ISummaryListMarshaller : ISummaryListItemMarshaller
    {
        bool ShowContinueButton { get; }

        bool FullVehicleScan { get; }

        string MenuTitle { get; }

        bool ShowFreezeFrameButtons { get; }

        CodeSelectionCallback CodeSelectionCallback { get; }

        SystemSelectionCallback SystemSelectionCallback { get; }

        int ProgressPercentage { get; }

        int SelectedSystemID { get; }

        int SelectedCodeID { get; }

        bool IsPlainList { get; }

        byte SystemDetectedCount { get; }

        ISummaryListMarshaller MarshalCodeList(SummaryListMenuStruct summaryListMenu);
    }
}
