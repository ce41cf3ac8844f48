using System;

namespace DortaTro.Interfaces.ScannerBridge.CodeView
{
    /// <summary>
    /// Raised when the code view is to be displayed.
    /// </summary>
    public class DisplayCodeViewEventArgs : EventArgs
    {
    }
}
