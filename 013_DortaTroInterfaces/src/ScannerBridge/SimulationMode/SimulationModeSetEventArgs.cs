using System;

namespace DortaTro.Interfaces.ScannerBridge.SimulationMode
{
    /// <summary>
    /// Raised when the simulation mode has been set.
    /// </summary>
    public class SimulationModeSetEventArgs : EventArgs
    {
    }
}
