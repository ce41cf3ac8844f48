/*
 * Tracks the currently active system tag, signals its updates, and hooks into the main event
 * structure by reference.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using System;

namespace DortaTro.Interfaces.ScannerBridge
{
    public interface ISystemTagAdaptor
    {
        event EventHandler SystemTagUpdated;

        string CurrentlyActiveSystemTag { get; }

        void SetupEventSinkHandlers(ref VCSMainEventStructure eventStructure);
    }
}
