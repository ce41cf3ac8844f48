using System;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    /// <summary>
    /// Raised when the code list of the code scan is available.
    /// </summary>
    public class CodesCodeListAvailableEventArgs : EventArgs
    {
    }
}
