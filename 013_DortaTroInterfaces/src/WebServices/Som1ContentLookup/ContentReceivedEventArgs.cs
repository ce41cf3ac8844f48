using System;

namespace DortaTro.Interfaces.WebServices.Som1ContentLookup
{
    /// <summary>
    /// Raised when looked-up content has been received.
    /// </summary>
    public class ContentReceivedEventArgs : EventArgs
    {
    }
}
