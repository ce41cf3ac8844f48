using System;

namespace DortaTro.Interfaces.PeripheralManager
{
    /// <summary>
    /// Raised when a peripheral arrives, goes or changes its connection.
    /// </summary>
    public class ConnectionNotificationEventArgs : EventArgs
    {
        public ConnectionNotificationEventArgs(IPeripheralDevice device)
        {
            this.Device = device;
        }

        /// <summary>
        /// The peripheral the notification is about.
        /// </summary>
        public IPeripheralDevice Device { get; private set; }
    }
}
