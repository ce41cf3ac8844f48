/*
 * Connects the ActionSelectionSMK engine to a set of managed UI adaptors and reports engine state
 * through events. The constructor obtains the engine interface, initialises the firmware manager,
 * and gives the menu, VIN summary and LCD adaptors one shared interrupt event and one shared
 * auto-ID event. Init fills the shared event sink with callbacks from this class and from each
 * adaptor, hands the sink to the engine, loads the database and starts the engine. Shutdown has to
 * run before Init can be called again. The Synchronizer setter passes one invoke target to the
 * base class and to every adaptor.
 */
using System;
using System.Runtime.InteropServices;
using BradaVio.Interfaces.ActionSelectionSMK;
using BradaVio.Interfaces.Scanner;
using DortaTro.Scanner.Bridge.LegacyDisplay;
using DortaTro.Scanner.Bridge.UnitsSetup;
using DortaTro.Scanner.Bridge.VinSummary;
using DortaTro.Scanner.Bridge.Menus;
using DortaTro.Scanner.Bridge.Pids;
using DortaTro.Scanner.Bridge.Codes;
using DortaTro.Scanner.Bridge.Messages;
using DortaTro.Scanner.Bridge.Troubleshooter;
using DortaTro.Scanner.Bridge.Firmware;

using BradaVio.Interfaces.Troubleshooter;

using DortaTro.Scanner.Bridge.DTCs;

namespace DortaTro.Scanner.Bridge
{
    public class ScannerBridgeAdaptor : UserInteractor, IScanner
    {
        public event EventHandler<DatabaseLoadingEventArgs> LoadingDatabaseStarted;
        public event EventHandler<UserInteractorEventArgs> LoadingDatabaseFinished;
        public event EventHandler<UserInteractorEventArgs> InitialiseTroubleshooterUI;
        public event EventHandler<EventArgs> ScannerHardwareDisconnected;
        public event EventHandler<StateMachineEntryExitEventArgs> EnteringStateMachine;
        public event EventHandler<StateMachineEntryExitEventArgs> LeavingStateMachine;
		public event EventHandler<BenUpdateEventArgs> BenUpdated;

		/// <summary>
		/// Reported as "&lt;N/A&gt;" until the engine calls SetBen.
		/// </summary>
		private string ben = "<N/A>";
		private string alternateBen = "<N/A>";

		private VINSummaryAdaptor vinSummaryAdaptor = new VINSummaryAdaptor();
		private LCDAdaptor lcdAdaptor = new LCDAdaptor();
		private LEDAdaptor ledAdaptor = new LEDAdaptor();
		private BradaVio.Interfaces.ActionSelectionSMK.IAssmk assmkInterface;
		private BradaVio.Interfaces.ActionSelectionSMK.IAssmkEventSink eventSink;
		private MessageAdaptor messageAdaptor = new MessageAdaptor();
		private BusyNotificationAdaptor busyNotificationAdaptor = new BusyNotificationAdaptor();
		private ProgressAdaptor progressAdaptor = new ProgressAdaptor();
		private CodeListAdaptor codeListAdaptor = new CodeListAdaptor();
		private PidsData pidsData = new PidsData();
		private TroubleshooterBridge troubleshooterBridge;
		private DTCStatusAdaptor dtcStatusAdaptor = new DTCStatusAdaptor();
		private bool isInitialised;
		private bool isRunning;
        private CustomPidListAdaptor customPidListAdaptor = new CustomPidListAdaptor();
        private UnitsSetupAdaptor unitsSetupAdaptor = new UnitsSetupAdaptor();

		// constructor
		public ScannerBridgeAdaptor(IMenuAdaptorFactory menuAdaptorFactory)
        {
			// The menu adaptor has to exist before SetupInterruptEvent and SetupAutoIDEvent run,
			// because both assign events to it.
			menuAdaptor = menuAdaptorFactory.CreateMenuAdaptor();
			// get the Assmk interface
			try
			{
				AssmkExported.GetAssmkInterface(out assmkInterface);
			}
			catch (DllNotFoundException)
			{
				// No native engine on this machine: the managed engine of the same name answers.
				object[] arguments = new object[1];
				// GetType with true throws if the type is missing. For an out parameter,
				// reflection writes the result back into the arguments array, which is why the
				// interface is read from arguments[0] after Invoke.
				System.Reflection.Assembly.Load("ActionSelectionSMK").GetType("ActionSelectionSMK.Engine", true)
					.GetMethod("GetAssmkInterface").Invoke(null, arguments);
				assmkInterface = (IAssmk)arguments[0];
			}

            // The firmware manager is given the engine interface before any caller can reach it
            // through the EcStreamFirmwareManager property.
            EcStreamFirmwareManager.Init(assmkInterface);

            SetupInterruptEvent();
			SetupAutoIDEvent();
		}

		#region Properties

	    public string Ben
	    {
			get { return ben; }
		}

		public string AlternateBen {
			get { return alternateBen; }
		}

        public LEDAdaptor LEDAdaptor
        {
            get { return ledAdaptor; }
        }

        private DortaTro.Scanner.Bridge.Menus.MenuAdaptor menuAdaptor;

	    public DortaTro.Scanner.Bridge.Menus.MenuAdaptor MenuAdaptor 
		{ 
			get { return menuAdaptor; }
			set { menuAdaptor = value; }
		}
	    
		public VINSummaryAdaptor VINSummaryAdaptor
        {
            get { return vinSummaryAdaptor; }
        }

        public MessageAdaptor MessageAdaptor
        {
            get { return messageAdaptor; }
        }

        public BusyNotificationAdaptor BusyNotificationAdaptor {
			get { return busyNotificationAdaptor; }
		}

		public ProgressAdaptor ProgressAdaptor {
			get { return progressAdaptor; }
		}

        public CodeListAdaptor CodeListAdaptor {
			get { return codeListAdaptor; }
        }

        public DTCStatusAdaptor DTCStatusAdaptor
        {
            get { return dtcStatusAdaptor; }
        }

        public PidsData PidsData {
			get { return pidsData; }
		}

        public LCDAdaptor LCDAdaptor
        {
            get { return lcdAdaptor; }
        }

        public Bridge.Pids.CustomPidListAdaptor CustomPidListAdaptor 
        {
            get { return customPidListAdaptor; }
        }

        public UnitsSetupAdaptor UnitsSetupAdaptor {
            get { return unitsSetupAdaptor; }
        }

        public IScannerSettings ScannerSettings {
            set {
                // Only forwarded, since the units setup adaptor is the one consumer of scanner
                // settings here.
                unitsSetupAdaptor.ScannerSettings = value;
            }
        }
        
        public override System.ComponentModel.ISynchronizeInvoke Synchronizer {
            set {
                // Fans out to the base class and all twelve adaptors, so callbacks raised by any
                // of them go through the same synchronizer.
                base.Synchronizer = value;
                this.menuAdaptor.Synchronizer = value;
                this.vinSummaryAdaptor.Synchronizer = value;
                this.lcdAdaptor.Synchronizer = value;
                this.ledAdaptor.Synchronizer = value;
                this.busyNotificationAdaptor.Synchronizer = value;
                this.messageAdaptor.Synchronizer = value;
                this.progressAdaptor.Synchronizer = value;
                this.codeListAdaptor.Synchronizer = value;
                this.dtcStatusAdaptor.Synchronizer = value;
                this.pidsData.Synchronizer = value;
                this.customPidListAdaptor.Synchronizer = value;
                this.unitsSetupAdaptor.Synchronizer = value;
            }
        }
        
        #endregion

		private void SetupInterruptEvent()
		{
			// A ManualResetEvent stays signalled until it is reset. One Set therefore reaches
			// every holder of this instance until Shutdown resets it.
			System.Threading.ManualResetEvent interrupt = new System.Threading.ManualResetEvent(false);
			InterruptEvent = interrupt;
			this.menuAdaptor.InterruptEvent = interrupt;
			this.vinSummaryAdaptor.InterruptEvent = interrupt;
			this.lcdAdaptor.InterruptEvent = interrupt;
		}

		private void SetupAutoIDEvent()
		{
			// An AutoResetEvent releases a single waiter per Set and then clears itself, so each
			// AutoIDMenu callback is taken once.
			System.Threading.AutoResetEvent autoID = new System.Threading.AutoResetEvent(false);
			AutoIDEvent = autoID;
			this.menuAdaptor.AutoIDEvent = autoID;
			this.vinSummaryAdaptor.AutoIDEvent = autoID;
			this.lcdAdaptor.AutoIDEvent = autoID;
		}

		/// <summary>
        /// initialise a ScanTool database for use
		/// </summary>
		/// <param name="binFileName">database file to load</param>
		/// <returns>success of operation</returns>
		public InitReturnCodes Init(string binFileName)
		{
            if (isInitialised)
            {
				// Re-initialising without Shutdown is refused. When a load fails, isInitialised
				// stays false, so Init can simply be called again.
				throw new ApplicationException("Must shut down scanner before re-initializing");
			}

			// Listeners hear that loading has started before the engine is linked or the database
			// file is opened.
			RaiseEvent(LoadingDatabaseStarted, new DatabaseLoadingEventArgs(binFileName));

		    // setup connection between SMK and bridge
			SetupAssmkEventSinkInterface(assmkInterface);

		    // initialise
		    int status = assmkInterface.LoadDatabase(binFileName);
		    // Only FailLoad and FailSSMNotConnected count as failures. Any other status from
		    // LoadDatabase is treated as success.
		    switch (status) 
			{
		        // load failed catastrophically
		        case (int)LoadDatabaseResult.FailLoad:
						return InitReturnCodes.Error;

				// load failed because SSM not connected
				case (int) LoadDatabaseResult.FailSSMNotConnected:
						return InitReturnCodes.SSMNotConnected;
    
		        default:
					// WaitForEventResponses is switched on only while LoadingDatabaseFinished is
					// raised, and switched off again before the engine runs.
					WaitForEventResponses = true;
					RaiseEvent(LoadingDatabaseFinished, new UserInteractorEventArgs());
					WaitForEventResponses = false;
                    // The LCD key-press handler is connected before Run, so key presses can reach
                    // the engine once it is running.
                    this.lcdAdaptor.SetKeyPressHandler(assmkInterface.SetKeyPress);
					assmkInterface.Run();
		            // The flags are set only after Run returns, so IsRunning stays false during
		            // the load.
		            isInitialised = true;
		            isRunning = true;

					RaiseEvent(InitialiseTroubleshooterUI, new UserInteractorEventArgs());
					
                    return InitReturnCodes.Success;
            }
		}

		/// <summary>
        /// fully shut down the scantool database
        /// </summary>
		public void Shutdown()
		{
            // The engine's Shutdown delegate is called only if it exists. An access violation
            // inside it is logged to the console, and the rest of the shutdown still runs.
            if (assmkInterface.Shutdown != null) {
                try {
                    // shutdown normally...
                    assmkInterface.Shutdown(0);
                } catch (System.AccessViolationException e) {
                    System.Console.WriteLine("Calling shutdown threw exception : " + e.Message);
                }
            }

            if (isInitialised)
            {
                // The troubleshooter is shut down only when Init had completed.
                this.troubleshooterBridge.ShutdownTroubleshooter();

				isInitialised = false;
				isRunning = false;
			}

			// Signals the shared interrupt event and then resets both events, so a later Init
			// starts with neither event signalled.
			InterruptUserInterface();
			InterruptEvent.Reset();
			AutoIDEvent.Reset();
		}

        public EcStreamFirmwareManager EcStreamFirmwareManager {
            get {
                // The singleton that the constructor initialised with the engine interface.
                return EcStreamFirmwareManager.GetInstance();
            }
        }

        /// <summary>
        /// The assmkInterface parameter shadows the field; Init passes the field's own value.
        /// </summary>
        private void SetupAssmkEventSinkInterface(BradaVio.Interfaces.ActionSelectionSMK.IAssmk assmkInterface)
		{
            eventSink.PrintLineCommand = new PrintLineCommandCallback(this.PrintLineCommand);
            eventSink.RequestDisplayMode = new RequestDisplayModeCallback(this.RequestDisplayMode);
            eventSink.RequestPidListchange = new RequestPidListchangeCallback(this.RequestPidListchange);
            eventSink.Command = new CommandCallback(this.Command);
            eventSink.InterruptUserInterface = new InterruptUserInterfaceCallback(this.InterruptUserInterface);
			eventSink.LostConnection = new LostConnectionCallback(this.LostConnection);
            eventSink.EnteringStateMachine = new EnteringStateMachineCallback(this.OnEnteringStateMachine);					
            eventSink.LeavingStateMachine = new LeavingStateMachineCallback(this.OnLeavingStateMachine);					
            eventSink.SetBen = new SetBenCallback(this.SetBen);
            eventSink.AutoIDMenu = new AutoIDMenuCallback(this.AutoIDMenu);

            eventSink.SetupGUIControls = new SetupGUIControlsCallback(this.SetupGUIControls);
            eventSink.GetGUIResponse = new GetGUIResponseCallback(this.GetGUIResponse);

            // setup the bridge event handlers
			this.ledAdaptor.SetupEventSinkHandlers(ref eventSink);
			// Every adaptor writes its callbacks into the same sink by reference. The units setup
			// adaptor is also given the engine interface.
			this.menuAdaptor.SetupEventSinkHandlers(ref eventSink);
            this.vinSummaryAdaptor.SetupEventSinkHandlers(ref eventSink);
            this.lcdAdaptor.SetupEventSinkHandlers(ref eventSink);
			this.messageAdaptor.SetupEventSinkHandlers(ref eventSink);
			this.busyNotificationAdaptor.SetupEventSinkHandlers(ref eventSink);
			this.progressAdaptor.SetupEventSinkHandlers(ref eventSink);
			this.codeListAdaptor.SetupEventSinkHandlers(ref eventSink);
			this.pidsData.SetupEventSinkHandlers(ref eventSink);
			this.dtcStatusAdaptor.SetupEventSinkHandlers(ref eventSink);
            this.customPidListAdaptor.SetupEventSinkHandlers(ref eventSink);
            this.unitsSetupAdaptor.Initialise(this.assmkInterface, ref this.eventSink);

            // set up linkages
            assmkInterface.SetEventSink(eventSink);
        }

		private void SetBen(string ben, string alternateBen) {
			this.ben = ben;
			this.alternateBen = alternateBen;
			// Both values are stored before the event, so handlers that read Ben or AlternateBen
			// see the new values.
			RaiseEvent (BenUpdated, new BenUpdateEventArgs(ben, alternateBen));
		}

		private void AutoIDMenu()
		{
			AutoIDEvent.Set();
		}

        private void SetupGUIControls(CheckKeyGUIControls guiControls)
        {
            this.progressAdaptor.SetupCheckKeyGUIControls(guiControls);
        }

        private int GetGUIResponse()
        {
            // When a response other than NoCheckKeyReturnValue is read, CheckKeyReset clears it,
            // so the next poll does not return the same answer again.
            CheckKeyReturnValues response = progressAdaptor.CheckKeyResponse;

            if (response != CheckKeyReturnValues.NoCheckKeyReturnValue)
            {
                // Reset CheckKeyResponse for future use.
                progressAdaptor.CheckKeyReset();
            }

            return (int)response;
        }

		private void InterruptUserInterface()
		{
			InterruptEvent.Set();
		}

		private void LostConnection()
		{
            // Without subscribers, a lost connection turns into an ApplicationException raised
            // inside the engine's callback.
            if (this.ScannerHardwareDisconnected != null)
            {
                this.ScannerHardwareDisconnected(this, System.EventArgs.Empty);
            }
            else
            {
                throw new ApplicationException("The Scan Tool has been disconnected, scanner cannot continue");
            }
		}

	    private void OnEnteringStateMachine(string stateMachineName)
		{
			RaiseEvent(EnteringStateMachine, new StateMachineEntryExitEventArgs(stateMachineName));
		}

		private void OnLeavingStateMachine(string stateMachineName)
		{
			RaiseEvent(LeavingStateMachine, new StateMachineEntryExitEventArgs(stateMachineName));
		}
		
		private void LEDCommand(byte command)
		{
			// These engine callbacks only write their own name to the console and ignore their
			// arguments.
			Console.Out.WriteLine("LEDCommand");
		}

		private void PrintLineCommand(string value)
		{
            Console.Out.WriteLine("PrintLineCommand");
		}

		private void RequestDisplayMode(int displayMode)
		{
            Console.Out.WriteLine("RequestDisplayMode");
		}

		private void RequestPidListchange()
		{
            Console.Out.WriteLine("RequestPidListchange");
		}

		private void Command(int command)
		{
            Console.Out.WriteLine("Command");
		}
		
		public BradaVio.Interfaces.Troubleshooter.ITroubleshooterBridge GetTroubleshooterBridge()
		{
		    // Created on first request, with its event sink registered with the engine at that
		    // point. Later calls return the same instance.
		    if (this.troubleshooterBridge == null) 
			{
		        this.troubleshooterBridge = new TroubleshooterBridge();
		        this.assmkInterface.SetTroubleshooterEventSink(this.troubleshooterBridge.GetEventSinkInterface());
            }
		    
			return this.troubleshooterBridge;
		}

        public bool IsRunning
        {
            get {return this.isRunning;}
        }
	}
}
