/*
 * Top-level scanner contract. Init takes a BIN file name and returns an InitReturnCodes value, and
 * Shutdown ends the session. Events report state machine entry and exit, database loading, VIN and
 * system name updates, and troubleshooter UI start and stop. Synchronizer holds an
 * ISynchronizeInvoke for marshalling calls onto a chosen thread.
 */
using DortaTro.Interfaces.Legacy_Interfaces.ShopStream.Interfaces.Troubleshooter;
using System;
using System.ComponentModel;

namespace DortaTro.Interfaces.ScannerBridge
{
    public interface IScanner
    {
        #region Events

        event EventHandler<StateMachineEntryExitEventArgs> EnteringStateMachine;

        event EventHandler InitialiseTroubleshooterUI;

        event EventHandler<StateMachineEntryExitEventArgs> LeavingStateMachine;

        event EventHandler LoadingDatabaseFinished;

        event EventHandler<DatabaseLoadingEventArgs> LoadingDatabaseStarted;

        event EventHandler<VinEventArgs> VinUpdated;

        event EventHandler<SystemNameUpdateEventArgs> SystemNameUpdated;

        event EventHandler ShutdownTroubleshooterUI;

        #endregion Events

        #region public methods

        ISynchronizeInvoke Synchronizer { get; set; }

        ITroubleshooterBridge GetTroubleshooterBridge();
        void Shutdown();

        InitReturnCodes Init(string binFileName);
        #endregion public methods
    }
}
