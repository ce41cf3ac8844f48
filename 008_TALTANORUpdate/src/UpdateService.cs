using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using TALTANOR.DeviceManagement.Interface;
using TALTANOR.Update.Interface;
using TALTANOR.Update.Interface.UpdateEventArgs;
using TALTANOR.Update.VisualComponents;
using DortaTro.XtFramework;

namespace TALTANOR.Update {
    /// <summary>
    /// Provides a facility for checking for updates to a devce or application.
    /// </summary>
    public class UpdateService : IUpdateService, IXtServiceProvider, IServiceProvider, IDisposable
    {
        private UpdateManager updateManager;
        private UpdateMechanismTypes updateType;

        private Thread backgroundUpdateThread;
        bool isUpdating = false;
        bool isInBackgroundUpdate = false;
        bool canceled;
        ManualResetEvent resetSnC;

        EventHandler backgroundCheckBeginEvent;
        EventHandler backgroundCheckCompleteEvent;

        string versionLocationURI;
        List<Type> supportedServices;

        /// <summary>
        /// Initializes a new instance of the UpdateService class.
        /// </summary>
        public UpdateService() {
            supportedServices = new List<Type>(1);
            supportedServices.Add(typeof(IUpdateService));
        }

        #region IUpdateService Members

        /// <summary>
        /// Gets if the backgorund process for checking for updates is in progress.
        /// </summary>
        public bool BackGroundCheckInProgress {
            get {
                // Join(0) returns at once; it is true only when the thread has ended, so a started
                // thread that has not finished reads as in progress, and no thread at all reads as
                // false.
                return (backgroundUpdateThread == null) ? false : !backgroundUpdateThread.Join(0);
            }
        }

        /// <summary>
        /// Creates a new instance of a class inherited from Updater that can be used to check for device updates.
        /// </summary>
        /// <param name="device">The device to retreive updates for.</param>
        /// <returns>A new instance of Updater that is used to check for updates for the specified application or device.</returns>
        public IUpdater CreateDeviceUpdater(IDevice device) {
            return new DeviceUpdater(device, VersionInfoURI, updateType);
        }

        public IUpdater CreateApplicationUpdater() {
            return new AppUpdater(VersionInfoURI, updateType);
        }

        /// <summary>
        /// Checks for updates and displays results to the user.
        /// </summary>
        /// <param name="updater">An instance of a class inherited from Updater that can check for updates.</param>
        public void DoUpdate(IUpdater updater) {
            // While OUS is running no update manager is created and isUpdating stays unchanged.
            if (Common.CommonUtilities.OUSRunning)
                return;

            Common.Logger.WriteLine("*** UpdateService: DoUpdate -  Create UpdateManager");

            //create our updatemanager..which will update this updater
            updateManager = new UpdateManager(updater);
            // The closed callback is the only thing that clears isUpdating for a check started
            // here, so the subscription must come before Show.
            updateManager.updateManagerClosed += new UpdateManager.UpdateManagerClosed(UpdateManagerClosedCallback);
            isUpdating = true;
            updateManager.Show();
        }

        /// <summary>
        /// Checks for updates in the background. This does not display results to the user.
        /// </summary>
        /// <param name="updater">An instance of a class inherited from Updater that can check for updates.</param>
        /// <remarks>
        /// Use the BackGroundCheckInProgress to test if this has completed, and use BackgroundCheckComplete to subscribe to
        /// receive the results of this. The Thread that receives the results is used to execute this is guarenteed to be
        /// busy checking for updates until the complete event is fired. However, it may be busy doing something else when
        /// the complete event is fired.
        /// </remarks>
        public void DoBackgroundCheck(IUpdater updater) {
            List<IUpdater> updaters = new List<IUpdater>(1);
            updaters.Add(updater);
            DoBackgroundCheck(updaters);
        }

        /// <summary>
        /// Checks for updates in the background. This does not display results to the user.
        /// </summary>
        /// <param name="updaters">A list of instances of a classes inherited from Updater that can check for updates.</param>
        /// <remarks>
        /// Use the BackGroundCheckInProgress to test if this has completed, and use BackgroundCheckComplete to subscribe to
        /// receive the results of this. The Thread that receives the results is used to execute this is guarenteed to be
        /// busy checking for updates until the complete event is fired. However, it may be busy doing something else when
        /// the complete event is fired.
        /// </remarks>
        public void DoBackgroundCheck(IList<IUpdater> updaters) {
            // Each call replaces the stored thread, so BackGroundCheckInProgress and Cancel only
            // see the most recent background check.
            backgroundUpdateThread = new Thread(new ParameterizedThreadStart(BatchUpdate));
            backgroundUpdateThread.Name = "BatchUpdateThread";
            backgroundUpdateThread.IsBackground = true;
            backgroundUpdateThread.Start(updaters);
        }

        public void Cancel()
        {
            // resetSnC is created by the batch thread, so it is only touched while that thread is
            // alive; setting it releases the wait on the current updater and the canceled flag
            // stops the loop before the next one.
            if (BackGroundCheckInProgress)
            {
                canceled = true;
                if (resetSnC != null)
                    resetSnC.Set();
            }

            // updateManager is assigned only by DoUpdate or a background check, so there is
            // nothing to cancel before either has run.
            if (updateManager != null)
                updateManager.CancelUpdate(false);
        }
        /// <summary>
        /// Gets if an update is currently in progress.
        /// </summary>
        public bool UpdateInProgress {
            get {
                return isUpdating;
            }
        }

        /// <summary>
        /// Gets the current setting for the type of mechanism used when performing SOS updates.
        /// </summary>
        public UpdateMechanismTypes UpdateMechanismType
        {
            get
            {
                try
                {                                        
                    // An empty setting or a name that does not parse as an UpdateMechanismTypes
                    // value, ignoring case, falls back to Production, and the result is also
                    // cached in updateType for the updaters created afterwards.
                    string mechName = TALTANOR.Update.Properties.Settings.Default.UpdateMechanism;
                    if (!String.IsNullOrEmpty(mechName))
                    {
                        updateType = (UpdateMechanismTypes)Enum.Parse(typeof(UpdateMechanismTypes), mechName, true);
                    }
                    else
                    {
                        updateType = UpdateMechanismTypes.Production;
                    }
                }
                catch (ArgumentException)
                {
                    updateType = UpdateMechanismTypes.Production;
                }

                return updateType;
            }
        }

        /// <summary>
        /// Sets this update service to be used with a specific mechanism type for performing SOS updates.
        /// </summary>
        /// <param name="type">A new mechanism type to be used when performing SOS updates.</param>
        public void SetForUpdateType(UpdateMechanismTypes type) {
            // The setting is saved before the URI is rebuilt because BuildVersionInfoURI reads the
            // mechanism back through UpdateMechanismType, not from the field.
            TALTANOR.Update.Properties.Settings.Default.UpdateMechanism = type.ToString();
            TALTANOR.Update.Properties.Settings.Default.Save();
            updateType = type;
            versionLocationURI = BuildVersionInfoURI();
        }

        /// <summary>
        /// Subscribe to this event to receive notifications when a backgrond check for updates starts.
        /// </summary>
        /// <remarks>
        /// The backgrond check for updates starts with a call to DoBackgroundCheck. The thread that recieves this notification is the
        /// same as the one that is checking for updates. See the remarks for DoBackgroundCheck for more information on this.
        /// </remarks>
        public event EventHandler BackgroundCheckBegin {
            add {
                EventHandler originalValue;
                EventHandler newValue;
                // Lock-free add: the combined delegate is stored only if no other thread changed
                // the field since it was read, otherwise the loop retries with the newer value.
                do {
                    originalValue = this.backgroundCheckBeginEvent;
                    EventHandler combinedValue = (EventHandler)Delegate.Combine(originalValue, value);
                    newValue = (EventHandler)Interlocked.CompareExchange(ref this.backgroundCheckBeginEvent, combinedValue, originalValue);
                }
                while ((object)newValue != (object)originalValue);
            }

            remove {
                EventHandler originalValue;
                EventHandler newValue;
                do {
                    originalValue = this.backgroundCheckBeginEvent;
                    EventHandler removedValue = (EventHandler)Delegate.Remove(originalValue, value);
                    newValue = (EventHandler)Interlocked.CompareExchange(ref this.backgroundCheckBeginEvent, removedValue, originalValue);
                }
                while ((object)newValue != (object)originalValue);
            }
        }

        /// <summary>
        /// Subscribe to this event to receive the results of the background check.
        /// </summary>
        /// <remarks>
        /// The backgrond check for updates starts with a call to DoBackgroundCheck. The thread that recieves this notification is the
        /// same as the one that is checking for updates. See the remarks for DoBackgroundCheck for more information on this.
        /// </remarks>
        public event EventHandler BackgroundCheckComplete {
            add {
                EventHandler originalValue;
                EventHandler newValue;
                do {
                    originalValue = this.backgroundCheckCompleteEvent;
                    EventHandler combinedValue = (EventHandler)Delegate.Combine(originalValue, value);
                    newValue = (EventHandler)Interlocked.CompareExchange(ref this.backgroundCheckCompleteEvent, combinedValue, originalValue);
                }
                while ((object)newValue != (object)originalValue);
            }

            remove {
                EventHandler originalValue;
                EventHandler newValue;
                do {
                    originalValue = this.backgroundCheckCompleteEvent;
                    EventHandler removedValue = (EventHandler)Delegate.Remove(originalValue, value);
                    newValue = (EventHandler)Interlocked.CompareExchange(ref this.backgroundCheckCompleteEvent, removedValue, originalValue);
                }
                while ((object)newValue != (object)originalValue);
            }
        }
        #endregion
        
        public string VersionInfoURI
        {
            get {
                // The URI is built once and cached; only SetForUpdateType rebuilds it, so a
                // setting changed elsewhere is not picked up.
                if (string.IsNullOrEmpty(versionLocationURI))
                {
                    versionLocationURI = BuildVersionInfoURI();
                }

                return versionLocationURI;
            }
        }

        string BuildVersionInfoURI()
        {
            UpdateMechanismTypes type = UpdateMechanismType;
            string uri;
            // The URI is the server setting with a path appended as is, so the server value must
            // carry any needed trailing separator.
            string wsServer = TALTANOR.Update.Properties.Settings.Default.DortatroUpdateServer;

            if (type == UpdateMechanismTypes.Sandbox)
            {
                uri = wsServer + Properties.Settings.Default.Version_info_location_Sandbox;
            }
            else if (type == UpdateMechanismTypes.Development)
            {
                uri = wsServer + Properties.Settings.Default.Version_info_location_Dev;
            }
            else
            {
                uri = wsServer + Properties.Settings.Default.Version_info_location_Cust;
            }

            return uri;
        }

        void BatchUpdate(object arg) {
            // Both DoBackgroundCheck overloads pass an IList<IUpdater>, so the cast accepts any
            // implementation of it.
            IList<IUpdater> updaters = arg as IList<IUpdater>;
            // The thread waits a second before checking the running state.
            System.Threading.Thread.Sleep(1000);
            // Cleared only here, so a cancel from an earlier batch does not stop this one.
            canceled = false;

            //do not proceed if OUS is already running
            if (Common.CommonUtilities.OUSRunning)
                return;
            else if (isUpdating) {
                return;
            }
            //set to busy...this is not technical thread safe since multiple threads may call at the same time
            //but we will consider this an error of the client thread since most of the SOS functionality
            //is done by one thread
            isUpdating = true;
            isInBackgroundUpdate = true;

            // A new event per batch; Cancel and the callbacks use whichever instance is current.
            resetSnC = new ManualResetEvent(false);

            try {
                foreach (IUpdater updater in updaters)
                {                    
                    if (canceled)
                    {
                        break;
                    }

                    // Application updaters always run; device updaters run only when their device
                    // reports ready, otherwise they are skipped without waiting.
                    if ((!(updater is DeviceUpdater)) || ((DeviceUpdater)updater).UpdateDevice.IsReady)
                    {
                        // Reset before starting so that a Set left over from the previous updater
                        // does not let WaitOne return at once.
                        resetSnC.Reset();
                        // Set again per updater because UpdateManagerClosedCallback may have
                        // cleared it while the previous updater's manager was closing.
                        isUpdating = true;

                        BackgroundUpdateManager(updater);

                        // Blocks until the complete callback, a no-result case in
                        // ProcessBackgroundCheckingResult, or Cancel sets the event.
                        resetSnC.WaitOne();
                    }
                }                
            }
            catch (InternetNotAvailableException) {
                //do nothing since it means the application was closed
            }

            //free up any threads blocked waiting for us to reset our state
            //this can happen when the application was closed during an update
            resetSnC.Set();

            // Reached only on normal end or an InternetNotAvailableException; any other exception
            // ends the thread without clearing these flags.
            isUpdating = false;
            isInBackgroundUpdate = false;
        }

        void BackgroundUpdateManager(IUpdater updater) {
            Common.Logger.WriteLine("*** UpdateService: BackgroundUpdate -  Create UpdateManager");
            //create our updatemanager..which will update this updater
            updateManager = new UpdateManager(updater);
            // The complete callback releases the batch thread's wait, and the closed callback
            // clears isUpdating.
            updateManager.backgroundUpdateComplete += new UpdateManager.BackgroundUpdateComplete(UpdateManagerCompleteCallback);
            updateManager.updateManagerClosed += new UpdateManager.UpdateManagerClosed(UpdateManagerClosedCallback);
            Common.Logger.WriteLine("*** UpdateService: BackgroundUpdate -  Call BackgroundCheckForUpdates");
            //by calling this method, we dont show a modal dialog and instead we do the 
            //background check for updates
            updateManager.BackgroundCheckForUpdates();
        }

        void UpdateManagerCompleteCallback(object sender, BackgroundUpdateCompleteEventArgs e) {
            try {
                // If Set throws, the batch thread is aborted and the flags cleared here, since the
                // batch loop would not reach its own cleanup.
                resetSnC.Set();
            }
            catch {
                this.backgroundUpdateThread.Abort();
                this.isUpdating = false;
                this.isInBackgroundUpdate = false;
            }
            finally
            {
                //Signal main thread that background check process finishes
                if (this.backgroundCheckCompleteEvent != null)
                    this.backgroundCheckCompleteEvent(this, EventArgs.Empty);
            }
        }

        void UpdateManagerClosedCallback(object sender, EventArgs e) {
            isUpdating = false;
        }

        public void ProcessBackgroundCheckingResult(CheckUpdatesCompleteEventArgs args)
        {
            // There is no update
            if (!args.UpdateFound && !args.UpdateExFound)
            {
                // When nothing is found, a pending registration takes precedence over a message or
                // licence change; only when none applies is the batch thread released here,
                // otherwise the shown dialog is left to finish it.
                if ((args.UpdateEx != null) && (args.UpdateEx.RequireRegistration))
                {
                    updateManager.Show(UpdateManager.ShowState.SetupSubscription, args.UpdateEx);
                }
                else if ((args.UpdateEx != null) && (args.UpdateEx.ShowMessage || args.UpdateEx.RequireLicenseUpdate))
                {
                    updateManager.Show(UpdateManager.ShowState.DisplayMessage, args.UpdateEx);
                }
                else
                {
                    resetSnC.Set();
                }
            }
            // There is update
            else if ((args.UpdateFound) && (args.Update.Type.ToUpper().Contains("SHOPSTREAM")))
            {
                // Stops the batch from moving on to further updaters once this update is offered.
                canceled = true;
                updateManager.Show(UpdateManager.ShowState.EnableUpdate, args.Update);
            }
            else if (args.UpdateExFound)
            {
                updateManager.Show(UpdateManager.ShowState.EnableUpdate, args.UpdateEx);
            }
        }

        #region IXtService Members

        public void Initialize(DortaTro.XtFramework.IXtServiceBroker broker) {
        }

        public string Name {
            get {
                return "UpdateServiceProvider";
            }
        }

        public ReadOnlyCollection<Type> RequiredServices {
            get {
                // Has no dependencies on other services.
                return new List<Type>(0).AsReadOnly();
            }
        }

        public ReadOnlyCollection<Type> SupportedServices {
            get {
                return supportedServices.AsReadOnly();
            }
        }

        /// <summary>
        /// Returns this only for IUpdateService, the single type listed in SupportedServices; any
        /// other type gives null.
        /// </summary>
        public object GetService(Type serviceType) {
            if (serviceType == typeof(IUpdateService)) {
                return this;
            }
            else {
                return null;
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose() {
        }

        #endregion
    }
}
