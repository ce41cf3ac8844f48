/*
 * Initializes battery voltage handling from the VCS initial event structure.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.BatteryVoltage
{
    public interface IBatteryVoltageAdapter
    {
        void Initialize(VCSInitialEventStructure vcsInitialEventStructure);
    }
}
