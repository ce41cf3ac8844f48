using System;

namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{
    /// <summary>
    /// Raised when the PID list has been reset.
    /// </summary>
    public class PidListResetEventArgs : EventArgs
    {
    }
}
