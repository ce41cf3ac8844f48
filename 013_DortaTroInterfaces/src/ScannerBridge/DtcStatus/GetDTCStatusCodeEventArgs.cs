using System;

namespace DortaTro.Interfaces.ScannerBridge.DtcStatus
{
    /// <summary>
    /// Raised when the engine asks for a DTC status code.
    /// </summary>
    public class GetDTCStatusCodeEventArgs : EventArgs
    {
    }
}
