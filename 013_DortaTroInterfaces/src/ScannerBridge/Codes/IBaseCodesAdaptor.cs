/*
 * Base for code adaptors. It holds the current code list and system information and signals
 * updates. It fills the list from a marshaller, optionally waiting, with a by-reference short
 * result, and can close, destroy or reset it.
 */
using DortaTro.Interfaces.ScannerBridge.Codes;
using System;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface IBaseCodesAdaptor
    {
        event EventHandler CodeListUpdated;

        ICodeList CodeList { get; }

        string SystemInformation { get; }

        void SetPendingExit(bool exitPending);

        void Close(bool cleanUp, CodeListScreenResponse response);

        void DestroyCodeList();

        void ScannerSessionChanged();

        bool PopulateCodeList(ISummaryListMarshaller codeListData, bool waitForResponse, ref short returnValue);

        void Reset();
    }
}
