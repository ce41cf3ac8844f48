using System;

namespace DortaTro.Interfaces.ScannerBridge.CodeView
{
    /// <summary>
    /// Raised when the data display worker thread is to be started.
    /// </summary>
    public class RequestStartWorkerThreadEventArgs : EventArgs
    {
    }
}
