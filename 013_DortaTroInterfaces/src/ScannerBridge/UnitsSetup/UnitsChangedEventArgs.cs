using System;

namespace DortaTro.Interfaces.ScannerBridge.UnitsSetup
{
    /// <summary>
    /// Raised when the measurement units have changed.
    /// </summary>
    public class UnitsChangedEventArgs : EventArgs
    {
    }
}
