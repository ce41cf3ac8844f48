/*
 * Pairs a component name with its version string.
 */
namespace DortaTro.Interfaces.ScannerBridge.Firmware
{
    public interface IEcStreamVersionInformation
    {
        string ComponentName { get; }

        string VersionString { get; }
    }
}
