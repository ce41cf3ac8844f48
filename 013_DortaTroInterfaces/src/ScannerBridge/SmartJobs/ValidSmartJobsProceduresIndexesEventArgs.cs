using System;

namespace DortaTro.Interfaces.ScannerBridge.SmartJobs
{
    /// <summary>
    /// Raised when the valid smart job procedures are known.
    /// </summary>
    public class ValidSmartJobsProceduresIndexesEventArgs : EventArgs
    {
    }
}
