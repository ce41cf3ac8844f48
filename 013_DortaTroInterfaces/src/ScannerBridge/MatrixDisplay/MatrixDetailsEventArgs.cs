using System;

namespace DortaTro.Interfaces.ScannerBridge.MatrixDisplay
{
    /// <summary>
    /// Raised when matrix display data has been received.
    /// </summary>
    public class MatrixDetailsEventArgs : EventArgs
    {
    }
}
