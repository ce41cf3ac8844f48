using System;

namespace DortaTro.Interfaces.VehicleIdentification
{
    /// <summary>
    /// Raised when the user has picked an attribute value.
    /// </summary>
    public class SelectionMadeEventArgs3 : EventArgs
    {
    }
}
