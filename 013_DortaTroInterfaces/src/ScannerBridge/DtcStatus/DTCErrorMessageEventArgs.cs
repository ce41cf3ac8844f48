using System;

namespace DortaTro.Interfaces.ScannerBridge.DtcStatus
{
    /// <summary>
    /// Raised when the engine reports a DTC status error message.
    /// </summary>
    public class DTCErrorMessageEventArgs : EventArgs
    {
    }
}
