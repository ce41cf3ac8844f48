using System;

namespace DortaTro.Interfaces.Infrastructure
{
    /// <summary>
    /// An eventargs object for network availability changed event.
    /// </summary>
    public class NetworkAvailabilityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// eventargs constructor
        /// </summary>
        /// <param name="isNetworkAvailable">true if network is available</param>
        public NetworkAvailabilityChangedEventArgs(bool isNetworkAvailable)
        {
            // The flag is fixed for the life of this instance, so a handler sees the availability
            // at the moment the event was raised.
            this.IsNetworkAvailable = isNetworkAvailable;
        }
        /// <summary>
        /// get the network available status
        /// </summary>
        public bool IsNetworkAvailable { get; private set; }
    }
}
