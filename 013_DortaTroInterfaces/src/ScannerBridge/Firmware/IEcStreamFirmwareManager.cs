/*
 * Contract that returns version information for components as an array.
 */
namespace DortaTro.Interfaces.ScannerBridge.Firmware
{
    public interface IEcStreamFirmwareManager
    {
        IEcStreamVersionInformation[] GetVersionInformation();
    }
}
