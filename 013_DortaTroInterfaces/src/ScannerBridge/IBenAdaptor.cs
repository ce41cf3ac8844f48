/*
 * Tracks the currently active BEN, signals its updates, hooks into the main event structure by
 * reference, and resets it.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using System;

namespace DortaTro.Interfaces.ScannerBridge
{
    public interface IBenAdaptor
    {
        event EventHandler BenUpdated;

        string CurrentlyActiveBen { get; }

        void SetupEventSinkHandlers(ref VCSMainEventStructure eventStructure);

        void ResetBen();
    }
}
