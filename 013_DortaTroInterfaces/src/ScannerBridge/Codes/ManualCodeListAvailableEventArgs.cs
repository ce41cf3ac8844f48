using System;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    /// <summary>
    /// Raised when the manual code list is available.
    /// </summary>
    public class ManualCodeListAvailableEventArgs : EventArgs
    {
    }
}
