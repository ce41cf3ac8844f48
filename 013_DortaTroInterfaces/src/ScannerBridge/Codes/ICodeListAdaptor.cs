/*
 * Raises an event when a code system is available, resets, and hooks its handlers into the main
 * event structure by reference.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using System;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface ICodeListAdaptor
    {
        event EventHandler<SaveSelectedCodeListEventArgs> CodeSystemAvailable;

        void Reset();

        void SetupEventSinkHandlers(ref VCSMainEventStructure eventStructure);
    }
}
