using System;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    /// <summary>
    /// Raised when the selected code list is to be saved.
    /// </summary>
    public class SaveSelectedCodeListEventArgs : EventArgs
    {
    }
}
