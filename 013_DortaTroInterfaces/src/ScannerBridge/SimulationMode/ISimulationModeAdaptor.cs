/*
 * Hooks into the main VCS event structure and raises SimulationModeSet with
 * SimulationModeSetEventArgs.
 */
using System;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.SimulationMode
{
    public interface ISimulationModeAdaptor
    {
        event EventHandler<SimulationModeSetEventArgs> SimulationModeSet;

        void SetupEventSinkHandlers(ref VCSMainEventStructure eventStructure);
    }
}
