/*
 * Contract for a scanner bridge: Init loads the named BIN file and returns success, a missing SSM
 * connection or an error, and Shutdown ends the session. Display, menu, message, code-list,
 * status, progress and VIN-summary work is split across adaptor objects exposed as properties.
 * Events report database loading, state-machine entry and exit, troubleshooter UI setup and
 * hardware disconnection.
 */
using System;
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Scanner.Bridge.Codes;
using DortaTro.Scanner.Bridge.DTCs;
using DortaTro.Scanner.Bridge.LegacyDisplay;
using DortaTro.Scanner.Bridge.Menus;
using DortaTro.Scanner.Bridge.Messages;
using DortaTro.Scanner.Bridge.VinSummary;
namespace DortaTro.Scanner.Bridge
{
    public interface IScanner
    {

        IScannerSettings ScannerSettings { set; }
        CodeListAdaptor CodeListAdaptor { get; }

        BradaVio.Interfaces.Troubleshooter.ITroubleshooterBridge GetTroubleshooterBridge();
        DTCStatusAdaptor DTCStatusAdaptor { get; }

        event EventHandler<BradaVio.Interfaces.Scanner.UserInteractorEventArgs> InitialiseTroubleshooterUI;

        LCDAdaptor LCDAdaptor { get; }

        LEDAdaptor LEDAdaptor { get; }

        InitReturnCodes Init(string binFileName);

        MenuAdaptor MenuAdaptor { set; get; }

        MessageAdaptor MessageAdaptor { get; }

        event EventHandler<StateMachineEntryExitEventArgs> EnteringStateMachine;
        
        event EventHandler<StateMachineEntryExitEventArgs> LeavingStateMachine;
        
        void Shutdown();

        event EventHandler<BradaVio.Interfaces.Scanner.UserInteractorEventArgs> LoadingDatabaseFinished;
        
        event EventHandler<DatabaseLoadingEventArgs> LoadingDatabaseStarted;

        BusyNotificationAdaptor BusyNotificationAdaptor { get; }
        
        ProgressAdaptor ProgressAdaptor { get; }

        VINSummaryAdaptor VINSummaryAdaptor { get; }
        
        event EventHandler<EventArgs> ScannerHardwareDisconnected;
        
        /// <summary>
        /// Write-only; callers supply the ISynchronizeInvoke object used to marshal calls onto its
        /// thread.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke Synchronizer { set; }
    }
}
