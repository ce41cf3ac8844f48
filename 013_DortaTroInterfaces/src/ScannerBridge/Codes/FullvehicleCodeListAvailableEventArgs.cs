using System;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    /// <summary>
    /// Raised when the full vehicle code list is available.
    /// </summary>
    public class FullvehicleCodeListAvailableEventArgs : EventArgs
    {
    }
}
