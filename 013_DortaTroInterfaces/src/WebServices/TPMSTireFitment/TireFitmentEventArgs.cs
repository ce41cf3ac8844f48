using System;

namespace DortaTro.Interfaces.WebServices.TPMSTireFitment
{
    /// <summary>
    /// Raised when tire fitment data has been received.
    /// </summary>
    public class TireFitmentEventArgs : EventArgs
    {
    }
}
