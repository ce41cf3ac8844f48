using System;

namespace DortaTro.Interfaces.PeripheralManager
{
    /// <summary>
    /// Raised when reprogramming a peripheral needs a user response.
    /// </summary>
    public class PeripheralReprogrammingRequestEventArgs : EventArgs
    {
        public PeripheralReprogrammingRequestEventArgs(DownloadOption downloadOption)
        {
            this.DownloadOption = downloadOption;
        }

        /// <summary>
        /// Whether the download is optional or required.
        /// </summary>
        public DownloadOption DownloadOption { get; private set; }
    }
}
