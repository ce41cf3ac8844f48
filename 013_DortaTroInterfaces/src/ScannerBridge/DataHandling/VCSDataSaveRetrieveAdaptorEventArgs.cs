using System;

namespace DortaTro.Interfaces.ScannerBridge.DataHandling
{
    /// <summary>
    /// Raised when the engine asks for saved data.
    /// </summary>
    public class VCSDataSaveRetrieveAdaptorEventArgs : EventArgs
    {
    }
}
