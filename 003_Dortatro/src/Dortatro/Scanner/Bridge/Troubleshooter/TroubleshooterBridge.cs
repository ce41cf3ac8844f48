using System;
using System.Collections.Generic;
using BradaVio.Interfaces.Troubleshooter;
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Scanner.Bridge.TroubleShooter;
using System.Timers;
using BradaVio.Interfaces.Scanner;
using System.Runtime.InteropServices;

namespace DortaTro.Scanner.Bridge.Troubleshooter
{
    /// <summary>
    /// This UserInteractor is for ShopStream troubleshooter applications.  Use it to 
    /// launch the troubleshooter, communicate with the troubleshooter, and catch
    /// events from the troubleshooter.
    /// </summary>
    internal class TroubleshooterBridge : UserInteractor, ITroubleshooterBridge
    {
        /// <summary>
        /// Occurs when the troubleshooter needs to know whether or not the ben is supported.
        /// Fires on the calling thread.
        /// </summary>
        public event EventHandler<IsBENSupportedEventArgs> IsBENSupported;

        /// <summary>
        /// Occurs when shop stream should start troubleshooter specific pages.
        /// This is necessary when there are two or more ShopStream Troubleshooter
        /// applications running simultaneously. In cases where there is only one 
        /// Troubleshooter app running, it does not matter what this event listener does.
        /// </summary>
        public event EventHandler TroubleshooterStart;

        /// <summary>
        /// Occurs when the troubleshooter is no longer available.
        /// This is necessary when there are two or more ShopStream Troubleshooter
        /// applications running simultaneously. In cases where there is only one 
        /// Troubleshooter app running, it does not matter what this event listener does.
        /// Fires on the calling thread.
        /// </summary>
        public event EventHandler TroubleshooterStop;

        /// <summary>
        /// Occurs when a functional test ends.
        /// Used to let the UI know to return to troubleshooter pages
        /// Fires on the calling thread
        /// </summary>
        public event EventHandler FunctionalTestEnd;

        /// <summary>
        /// Occurs when a fatal error occurs within the troubleshooter.
        /// Fires on the calling thread.
        /// </summary>
        public event EventHandler<MessageEventArgs> FatalError;

        /// <summary>
        /// Occurs when there is a change in communication status with the vehicle.
        /// Fires on the calling thread.
        /// </summary>
        public event EventHandler<CommunicationStatusEventArgs> CommunicationStatusNotification;

        /// <summary>
        /// Occurs at intervals with PID information, if appropriate.
        /// Fires on the calling thread.
        /// </summary>
        public event EventHandler<PidValueUpdateEventArgs> PidValueUpdate;


        private IAssmkTroubleshooterEventSink eventSink; //The sink to receive events from the troubleshooter
        private IAssmkTroubleshooterCommand commandInterface; //The interface to use to send commands to the troubleshooter

        private TroubleshooterVehicleInformation vehicleInformation = new TroubleshooterVehicleInformation();

        private bool isTroubleshooterRunning = false;

        private System.Timers.Timer pidRetrievalTimer; //Used for getting PID updates
        private Dictionary<Int32, PidRequestList> requestedPidLists = new Dictionary<Int32, PidRequestList>(); //Used for intermittent PIDs
        private Int32 pidRefreshIntervalMilliseconds = 1000;
        private Int32 currentSdlNumber;
        private bool showingFunctionalTest;

        internal TroubleshooterBridge() : base()
        {
            // hook up the bridge sink to the troubleshooter...
            eventSink.TSpresent = new TSpresentCall(TSpresent);
            // The constructor assigns into eventSink before anything here has set that field, so
            // it must already hold an object when these lines run.
            eventSink.SendBEN = new SendBENCall(SendBEN);
            eventSink.SendALTBEN = new SendALTBENCall(SendALTBEN);
            eventSink.SendENG = new SendENGCall(SendENG);
            eventSink.SendVEH = new SendVEHCall(SendVEH);
            eventSink.SendHeader = new SendHeaderCall(SendHeader);
            eventSink.SendYear = new SendYearCall(SendYear);
            eventSink.LaunchTS = new LaunchTSCall(LaunchTS);
            eventSink.IsBENsupported = new IsBENsupportedCall(IsBENsupported);
            eventSink.FuncTstExit = new FuncTstExitCall(FuncTstExit);
            eventSink.CommStatus = new CommStatusCall(CommStatus);
            eventSink.ExitWithError = new ExitWithErrorCall(ExitWithError);

            // The timer is created stopped; it starts only once a PID list is registered.
            pidRetrievalTimer = new System.Timers.Timer(pidRefreshIntervalMilliseconds);
        }

        /// <summary>
        /// Gets the interface for the Troubleshooter to send the events back to the bridge.
        /// </summary>
        internal IAssmkTroubleshooterEventSink GetEventSinkInterface()
        {
            return eventSink;
        }


#region Event Interface Implementation

        // Called by the troubleshooter to see if an event has been registered...
        private int TSpresent()
        {
            // The troubleshooter treats 1 as "a start handler is attached"; with none attached,
            // LaunchTS shuts it down again.
            return ((TroubleshooterStart == null) ? 
                        0 : //false...
                        1); //true
        }
        private void SendBEN(string benNum)
        {
            vehicleInformation.BEN = benNum;
        }
        private void SendALTBEN(string benNum)
        {
            vehicleInformation.AlternativeBEN = benNum;
        }
        private void SendENG(string engStr)
        {
            vehicleInformation.Engine = engStr;
        }
        private void SendVEH(string vehStr)
        {
            vehicleInformation.Vehicle = vehStr;
        }
        private void SendHeader(string header)
        {
            vehicleInformation.Header = header;
        }
        private void SendYear(string yearStr)
        {
            vehicleInformation.Year = yearStr;
        }
        private int IsBENsupported()
        {
            if (IsBENSupported != null)
            {
                IsBENSupportedEventArgs supported = new IsBENSupportedEventArgs(vehicleInformation);
                // Set before raising so the handlers can fill in the answer before it is read on
                // the next line.
                WaitForEventResponses = true;//Ask this call to wait for some possible responses
                RaiseEvent(IsBENSupported, supported);

                // With no handler attached, or handlers that leave the flag unset, the answer is
                // 0.
                return (supported.IsBENSupported ? 1 : 0);
            }

            return 0;
        }
        private void LaunchTS(IAssmkTroubleshooterCommand commandInterface)
        {
            isTroubleshooterRunning = true;

            //Empty out the PID list
            lock (requestedPidLists)
            {
                // Registrations from an earlier launch are dropped so the timer never polls
                // through the new command interface with stale lists.
                requestedPidLists.Clear();
            }

            //Save off the command interface...
            this.commandInterface = commandInterface;
            // Cleared so the PID timer is not blocked by a functional test left over from an
            // earlier launch.
            showingFunctionalTest = false;

            if (TroubleshooterStart != null)
            {
                RaiseEvent(TroubleshooterStart, new UserInteractorEventArgs());
                return;
            }

            // No start listener means nothing will drive the troubleshooter, so it is closed at
            // once.
            ShutdownTroubleshooter();
            return;
        }
        private void FuncTstExit()
        {
            showingFunctionalTest = false;
            if (FunctionalTestEnd != null)
            {
                RaiseEvent(FunctionalTestEnd, new UserInteractorEventArgs());
            }
        }
        private void CommStatus(byte commState)
        {
            // Any nonzero state counts as communication established.
            bool communicationEstablished = (commState != 0);

            CommunicationStatusEventArgs commStatus = new CommunicationStatusEventArgs(communicationEstablished);
            RaiseEvent(CommunicationStatusNotification, commStatus);
        }
        private void ExitWithError(string description)
        {
            RaiseEvent(FatalError, new MessageEventArgs(description));
            // A fatal error always reports a stop too, but it neither clears PID lists nor calls
            // ShutdownTS.
            RaiseEvent(TroubleshooterStop, new UserInteractorEventArgs());
        }

#endregion

#region Setup Pid Update Events

        /// <summary>
        /// Helper method that makes sure that PidUpdate events are requested/unrequested as necessary on
        /// other methods.
        /// </summary>
        private void SetupPidUpdateEventCalls()
        {
            lock (requestedPidLists)
            {
                if (requestedPidLists.Count != 0)
                {
                    // Removing before adding keeps the handler attached exactly once however often
                    // this runs; removing a handler that is not attached has no effect.
                    pidRetrievalTimer.Elapsed -= new ElapsedEventHandler(PidRetrievalTimer_Elapsed);
                    pidRetrievalTimer.Elapsed += new ElapsedEventHandler(PidRetrievalTimer_Elapsed);
                    pidRetrievalTimer.Start();
                }
                else if (requestedPidLists.Count == 0)
                {
                    // Stopping first so no new elapsed event starts while the handler is being
                    // detached.
                    pidRetrievalTimer.Stop();
                    pidRetrievalTimer.Elapsed -= new ElapsedEventHandler(PidRetrievalTimer_Elapsed);
                }
            }
        }

        /// <summary>
        /// The timer responsible for calling PID update events.  The goal of this interface is
        /// to abstract the amount of code that a developer must implement for the intermittent PIDs.
        /// </summary>
        private void PidRetrievalTimer_Elapsed(object sender, ElapsedEventArgs ev)
        {
            //If there is a functional test running, there is no need to get intermittent pids...
            if (showingFunctionalTest)
                return;
            
            //We aren't ready for another elapsed event until we're done with this one...
            pidRetrievalTimer.Stop(); 
            // Filled outside the lock and raised after it, so event handlers never run while the
            // lock is held.
            Dictionary<string, string> pidValues = new Dictionary<string, string>();

            lock (requestedPidLists)
            {
                //If there is more than one pid list we need to save the refresh until the last pid...
                bool saveRefreshforLast = (requestedPidLists.Count > 1);
                int listsLeft = requestedPidLists.Count;

                foreach (PidRequestList pidList in requestedPidLists.Values)
                {
                    //Refresh the Pids that are maintained by the ShopStream Interfaces...
                    commandInterface.RefreshPidValues(pidList.SdlNumber, saveRefreshforLast && (--listsLeft > 0));

                    //Get the Pids that I am requesting...
                    foreach (String s in pidList.PidNamesToRetrieve)
                    {
                        // The dictionary is keyed by name only, so a name in two SDL lists keeps
                        // the last value read.
                        String val = Marshal.PtrToStringAnsi(commandInterface.GetPidValue(pidList.SdlNumber, s));
                        pidValues[s] = val;
                    }
                }
            } //lock

            // Raised on a timer thread, not the thread that registered the PIDs.
            RaiseEvent(PidValueUpdate, new PidValueUpdateEventArgs(pidValues));

            //Start the timer back up...
            pidRetrievalTimer.Start();
        }

#endregion
        
#region ITroubleshooterBridge Implementation

        /// <summary>
        /// Contains information about the current vehicle/engine that is being tested.
        /// Essentially replaces the Send* event sink methods.
        /// </summary>
        public ITroubleshooterVehicleInformation VehicleInformation
        {
            get
            {
                // All troubleshooter queries below follow this rule: they are valid only between
                // LaunchTS and shutdown.
                if (!isTroubleshooterRunning) throw new ApplicationException("You must wait for the TroubleshooterStart event before getting vehicle information");
                return vehicleInformation;
            }

        }

        /// <summary>
        /// Use this method to shut down the troubleshooter if your application is closing before
        /// the troubleshooter(s) report that it has closed.
        /// </summary>
        public void ShutdownTroubleshooter()
        {
            lock (requestedPidLists)
            {
                requestedPidLists.Clear();
                // Called with the lock already held; the lock is re-entrant for the same thread,
                // so this does not deadlock.
                SetupPidUpdateEventCalls();
                if (isTroubleshooterRunning)
                {
                    // The command interface is used only while running, since it is set only by
                    // LaunchTS.
                    commandInterface.ShutdownTS(1);
                    isTroubleshooterRunning = false;
                }

                if (TroubleshooterStop != null)
                {
                    // Raised while still holding the PID lock, so a handler that waits on another
                    // thread using that lock would block.
                    RaiseEvent(TroubleshooterStop, new UserInteractorEventArgs());
                }
            }
        }

        /// <summary>
        /// Use this to set the current sdl number that should be used when retrieving PID information.
        /// Setting 0 selects 255 - protocol independent. Set into supports-applicable modules to get applicable PID info.
        /// </summary>
        public Int32 CurrentSdlNumber
        {
            get
            {
                return currentSdlNumber;
            }
            set
            {
                // 0 is mapped to 255 on write, so reading back after setting 0 gives 255.
                if (value == 0) value = 255;
                currentSdlNumber = value;
            }
        }

        /// <summary>
        /// This is the number of milliseconds per refresh of intermittent PID values.
        /// During each refresh, a PidUpdateEvent will be called, with a list of all of the
        /// current values of the requested PIDs.  
        /// Note: Changing this replaces the timer.
        /// Defaults to 1000
        /// </summary>
        public Int32 PidRefreshInterval
        {
            get { return pidRefreshIntervalMilliseconds; }
            set 
            { 
                pidRefreshIntervalMilliseconds = value;
                // The old timer is stopped, unhooked and disposed; the new one is hooked up again
                // if PID lists are registered.
                lock (requestedPidLists)
                {
                    pidRetrievalTimer.Stop();
                    pidRetrievalTimer.Elapsed -= new ElapsedEventHandler(PidRetrievalTimer_Elapsed);
                    pidRetrievalTimer.Dispose();
                    pidRetrievalTimer = new System.Timers.Timer(pidRefreshIntervalMilliseconds);
                    SetupPidUpdateEventCalls();
                }
            }
        }

        /// <summary>
        /// Call this to check to see if there is a PID by the name that was passed in.
        /// If pidName is null, this method will return false.  If the full pid name is found,
        /// pidName will be set to the full name.
        /// </summary>
        public bool IsPidAvailable(ref string pidName)
        {
            if (pidName == null) return false;
            // A name with no match sets pidName to null, so the caller's variable is overwritten
            // even when false is returned.
            pidName = GetFullPidName(currentSdlNumber, pidName);
            return (pidName == null ? false : true);
        }

        /// <summary>
        /// Registers for intermittent Pid events by name, under the current sdl number. Not case sensitive.
        /// </summary>
        /// <param name="pidName">The full case sensitive pid name. Must be 'registered' when loading the Pid Plug-Ins</param>
        [Obsolete("Use RegisterForPidEvents(int sdlNumber, string PidName) instead")]
        public void RegisterForPidEvents(string pidName)
        {
            RegisterForPidEvents(currentSdlNumber, pidName);
        }

        /// <summary>
        /// Registers for an intermittent Pid event by name, under the specific sdl number. Not case sensitive.
        /// </summary>
        /// <param name="sdlNumber">The SDL number that we will be getting values for</param>
        /// <param name="pidName">The full case sensitive pid name. Must be 'registered' when loading the Pid Plug-Ins</param>
        public void RegisterForPidEvents(int sdlNumber, string pidName)
        {
            lock (requestedPidLists)
            {
                if (!isTroubleshooterRunning) throw new ApplicationException("You must wait for the TroubleshooterStart event before registering for Pid events");

                // The short name is expanded first; if no match is found nothing is stored.
                pidName = GetFullPidName(sdlNumber, pidName);
                if (pidName == null) return;

                if (!requestedPidLists.ContainsKey(sdlNumber))
                {
                    // Lists are created per SDL number on first use and removed once empty, so
                    // Count reflects only lists with names.
                    requestedPidLists.Add(sdlNumber, new PidRequestList(sdlNumber));
                }

                if (!(requestedPidLists[sdlNumber].PidNamesToRetrieve.Contains(pidName)))
                {
                    requestedPidLists[sdlNumber].PidNamesToRetrieve.Add(pidName);
                }

                SetupPidUpdateEventCalls();
            }
        }

        /// <summary>
        /// Unregisters for intermittent Pid events by name. Not case sensitive. Will search for the
        /// first SDL number that contains this Pid name - suggest using the other overload to be
        /// more targeted if you have already registered the SDL number.
        /// </summary>
        /// <param name="pidName">The full case sensitive pid name. Must be 'registered' when loading the Pid Plug-Ins</param>
        public void UnregisterForPidEvents(string pidName)
        {
            lock (requestedPidLists)
            {
                if (!isTroubleshooterRunning) throw new ApplicationException("You must wait for the TroubleshooterStart event before unregistering for Pid events");

                // If no list contains the name, -1 is passed on and the call below changes nothing
                // except re-running the timer setup.
                int sdlNumber = -1;
                foreach (PidRequestList pidList in requestedPidLists.Values)
                {
                    // This compares the name as given against stored full names, so a shortened
                    // name is not found here.
                    if (pidList.PidNamesToRetrieve.Contains(pidName))
                    {
                        sdlNumber = pidList.SdlNumber;
                        break;
                    }
                }

                UnregisterForPidEvents(sdlNumber, pidName);
            }
        }

        /// <summary>
        /// Unregisters for an intermittent Pid event by name, under the specific sdl number. Not case sensitive.
        /// </summary>
        /// <param name="sdlNumber">The SDL number that we will be getting values for</param>
        /// <param name="pidName">The full case sensitive pid name. Must be 'registered' when loading the Pid Plug-Ins</param>
        public void UnregisterForPidEvents(Int32 sdlNumber, string pidName)
        {
            lock (requestedPidLists)
            {
                if (!isTroubleshooterRunning) throw new ApplicationException("You must wait for the TroubleshooterStart event before unregistering for Pid events");


                // Returning early skips the expansion call, which would otherwise query the
                // troubleshooter.
                if (requestedPidLists.Count == 0) return;

                pidName = GetFullPidName(sdlNumber, pidName);

                if (requestedPidLists.ContainsKey(sdlNumber))
                {
                    requestedPidLists[sdlNumber].PidNamesToRetrieve.Remove(pidName);
                    if (requestedPidLists[sdlNumber].PidNamesToRetrieve.Count == 0)
                    {
                        // An empty list is removed so the timer stops when nothing is left to
                        // poll.
                        requestedPidLists.Remove(sdlNumber);
                    }
                }

                SetupPidUpdateEventCalls();
            }
        }

        /// <summary>
        /// Unregisters for all intermittent Pid events for a sdlNumber.
        /// </summary>
        /// <param name="sdlNumberToRemove">The SDL number that we wish to no longer get values for</param>
        public void UnregisterForPidEvents(Int32 sdlNumberToRemove)
        {
            lock (requestedPidLists)
            {
                if (!isTroubleshooterRunning) throw new ApplicationException("You must wait for the TroubleshooterStart event before unregistering for Pid events");

                requestedPidLists.Remove(sdlNumberToRemove);
                SetupPidUpdateEventCalls();
            }
        }

        /// <summary>
        /// Returns True if the functional test was successfully started, False otherwise.
        /// The return value only reflects that the start calls succeeded, not that a test
        /// has been completed. Please wait for a FunctionalTestEnd event to see when the test
        /// has finished.
        /// 
        /// You can only have one functional test running at a time.
        /// </summary>
        public bool CallFunctionalTest(Int32 functionalTestNumber)
        {
            // Set before the running check, so a call that throws still pauses PID polling until
            // FuncTstExit or the next launch.
            showingFunctionalTest = true;
            if (!isTroubleshooterRunning) throw new ApplicationException("You must wait for the TroubleshooterStart event before calling functional tests");
            return (commandInterface.ExecuteFunctionalTest(functionalTestNumber) != 0);
        }

        /// <summary>
        /// Returns True if the functional test is available
        /// </summary>
        public bool IsFunctionalTestAvailable(Int32 functionalTestNumber)
        {
            if (!isTroubleshooterRunning) throw new ApplicationException("You must wait for the TroubleshooterStart event before checking the availability of functional tests");
            return (commandInterface.IsFunctionalTestSupported(functionalTestNumber) != 0);

        }

        /// <summary>
        /// Returns an array of strings - list of available codes. May contain empty entries.
        /// </summary>
        public String[] Codes
        {
            get 
            {
                if (!isTroubleshooterRunning) throw new ApplicationException("You must wait for the TroubleshooterStart event before retrieving codes");
                // Codes arrive as one semicolon-separated ANSI string; "a;;b" gives three entries,
                // one empty.
                return Marshal.PtrToStringAnsi(commandInterface.GetCodes()).Split(';');
            }
        }

        /// <summary>
        /// Returns a String[] of all the available intermittent Pid names.
        /// Will be empty if there are no Pids to register for.
        /// Defaults to the CurrentSdlNumber
        /// </summary>
        public String[] ValidPidNames
        {
            get
            {
                return GetValidPidNames(currentSdlNumber);
            }
        }

        /// <summary>
        /// Returns a String[] of all the available intermittent Pid names for a specific SDL number
        /// </summary>
        public String[] GetValidPidNames(Int32 sdlNumber)
        {
            if (!isTroubleshooterRunning) throw new ApplicationException("You must wait for the TroubleshooterStart event before checking for Pids");

            return Marshal.PtrToStringAnsi(commandInterface.GetValidPidNames(sdlNumber)).Split(';');
        }

        /// <summary>
        /// Attempts to find the full name of a PID for a certain SDL number based on the
        /// startOfPidName parameter passed in. If it finds the full match, it returns that string. 
        /// If it cannot find a match, it returns null.
        /// </summary>
        public String GetFullPidName(Int32 sdlNumber, String startOfPidName)
        {
            lock (requestedPidLists)
            {
                String filteredPidName = startOfPidName.Trim();
                String[] pidsForSdl = GetValidPidNames(sdlNumber);
                foreach (String s in pidsForSdl)
                {
                    String pidName = s.Trim();
                    // This is a case-insensitive prefix test over the trimmed input's length, so
                    // "rp" matches "RPM"; an empty input matches the first name.
                    if (String.Compare(pidName, 0, filteredPidName, 0, filteredPidName.Length, true) == 0)
                    {
                        // The untrimmed name is returned, so callers get the exact text the
                        // troubleshooter reported.
                        return s;
                    }
                }
                return null;
            }
        }
        #endregion 
    }
}
