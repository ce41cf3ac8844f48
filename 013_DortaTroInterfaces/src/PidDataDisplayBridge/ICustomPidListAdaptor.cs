/*
 * Hooks handlers into the main event structure, which is passed by reference. Reports available
 * PID lists through an event, exposes a custom-PID cap, and sends selections back as a bool array.
 */
using Prism.Events;
using DortaTro.Interfaces.ScannerBridge.DataDisplay;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface ICustomPidListAdaptor
    {
        event EventHandler<DataEventArgs<IList<SelectablePid>>> CustomizeListAvailable;

        int MaxCustomPids { get; }

        void SetupEventSinkHandlers(ref VCSMainEventStructure eventStructure);

        void SendCustomPidList(bool[] selectedValues);
    }
}
