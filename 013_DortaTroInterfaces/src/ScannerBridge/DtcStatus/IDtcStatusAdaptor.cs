/*
 * Defines the DTC code prefix letters and the contract for a DTC status adaptor. The adaptor
 * raises status-request, details and error events, and accepts a status code, close calls and an
 * interrupt.
 */
using System;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.DtcStatus
{
    /// <summary>
    /// The numeric values are fixed at 0 to 3 in the order P, C, B, U, so any stored or passed
    /// values depend on this order.
    /// </summary>
    public enum DtcCodePrefix
    {
        P = 0,
        C = 1,
        B = 2,
        U = 3
    }

    public interface IDtcStatusAdaptor
    {
        event EventHandler<GetDTCStatusCodeEventArgs> GetDTCStatusCodeEvent;

        event EventHandler<DTCStatusDetailsAvailableEventArgs> DTCStatusDetailsAvailable;

        event EventHandler<DTCErrorMessageEventArgs> DTCErrorMessageAvailable;

        void SetupEventSinkHandlers(ref VCSMainEventStructure eventStructure);

        void CloseGetDTCStatus();

        void CloseShowDTCDetails();

        void SetDTCStatusCode(string dtcText, DtcCodePrefix codePrefix, int dtcValue);

        void Close();

        void Interrupt();
    }
}
