using System;

namespace DortaTro.Interfaces.ScannerBridge.DtcStatus
{
    /// <summary>
    /// Raised when DTC status details are available.
    /// </summary>
    public class DTCStatusDetailsAvailableEventArgs : EventArgs
    {
    }
}
