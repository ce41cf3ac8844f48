/*
 * Hooks into the main VCS event structure and raises OdometerUpdated with no event data.
 */
using System;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.Odometer
{
    public interface IOdometerAdaptor
    {
        event EventHandler OdometerUpdated;

        void SetupEventSinkHandlers(ref VCSMainEventStructure eventStructure);
    }
}
