namespace DortaTro.Interfaces.ScannerBridge.VehicleId
{
    /// <summary>
    /// One vehicle a vehicle id lookup offers.
    /// </summary>
    public interface IVehicleIdModel
    {
    }
}
