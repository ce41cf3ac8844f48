using System;

namespace DortaTro.Interfaces.PeripheralManager
{
    /// <summary>
    /// Raised when peripheral discovery has finished.
    /// </summary>
    public class DiscoverPeripheralsCompletedEventArgs : EventArgs
    {
    }
}
