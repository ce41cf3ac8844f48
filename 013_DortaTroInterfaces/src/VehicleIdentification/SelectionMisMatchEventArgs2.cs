using System;

namespace DortaTro.Interfaces.VehicleIdentification
{
    /// <summary>
    /// Raised when a selection does not match the vehicle.
    /// </summary>
    public class SelectionMisMatchEventArgs2 : EventArgs
    {
    }
}
