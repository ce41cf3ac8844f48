using System;

namespace DortaTro.Interfaces.PeripheralManager
{
    /// <summary>
    /// Raised when reprogramming a peripheral needs a user response.
    /// </summary>
    public class PeripheralReprogrammingRequestEventArgs3 : EventArgs
    {
    }
}
