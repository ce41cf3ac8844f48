/*
 * Holds the data display options struct and starts PID updates. Raises events requesting a custom
 * PID list or a worker thread start; StartWorkerThreadImmediately is a read-only flag alongside
 * them.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using System;

namespace DortaTro.Interfaces.ScannerBridge.CodeView
{
    public interface IVCSDataDisplayEngineStrategy
    {
        #region Public Events

        event EventHandler RequestCustomPidList;

        event EventHandler<RequestStartWorkerThreadEventArgs> RequestStartWorkerThread;

        #endregion Public Events

        #region Public Properties

        DataDisplayOptionsStruct DataDisplayOptions { get; set; }

        bool StartWorkerThreadImmediately { get; }

        #endregion Public Properties

        #region Public Methods

        void StartPidUpdates();

        #endregion Public Methods
    }
}
