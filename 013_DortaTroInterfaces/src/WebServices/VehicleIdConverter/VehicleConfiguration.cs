using System;

namespace DortaTro.Interfaces.WebServices.VehicleIdConverter
{
    /// <summary>
    /// One vehicle configuration found by the vehicle id converter.
    /// </summary>
    [Serializable]
    public class VehicleConfiguration
    {
    }
}
