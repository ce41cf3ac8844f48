using System;

namespace DortaTro.Interfaces.ScannerDisplay.Services
{
    /// <summary>
    /// Raised when a system has been selected in the code scan.
    /// </summary>
    public class CodeScanSelectedSystemEventArgs : EventArgs
    {
    }
}
