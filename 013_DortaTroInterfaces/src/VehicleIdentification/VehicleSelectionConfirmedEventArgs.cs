using System;

namespace DortaTro.Interfaces.VehicleIdentification
{
    /// <summary>
    /// Raised when the user has confirmed the vehicle.
    /// </summary>
    public class VehicleSelectionConfirmedEventArgs : EventArgs
    {
    }
}
