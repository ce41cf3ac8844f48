/*
 * Builds one oscilloscope module instance by creating its business, presentation and data objects
 * and wiring them to a shared hardware object with delegate subscriptions. Readings travel from
 * hardware and data events into the business layer, and from there to presentation handlers. A
 * single settings-change event on the business layer fans out back to hardware, presentation, data
 * and the business layer itself. Peripheral-manager and power-manager events reach the controller,
 * which marshals device changes onto the UI thread and then asks the hardware switcher to swap
 * hardware layers. Close must be called to undo the subscriptions the second constructor adds, and
 * Initialize only forwards to the business layer.
 */
using Microsoft.Win32;
using DortaTro.Interfaces.Host;
using DortaTro.Interfaces.PeripheralManager;
using System;
using System.Windows.Forms;

namespace Dortatro.Scope.Module.Presentation
{
    /// <summary>
    /// The class has two constructors. The hardware-only one just records interfaces, and the full
    /// one builds and wires the whole module, so members that read business or presentation objects
    /// are meaningful only after the full constructor.
    /// </summary>
    public class ScopeController
    {
        /// <summary>
        /// Set from the service broker in the full constructor and used by the idle-timer helpers;
        /// null when no power-manager service is registered, in which case sleep-timer changes and
        /// power notifications are skipped.
        /// </summary>
        private IPowerManager powerManager;
        /// <summary>
        /// Holds whether this controller currently has the host sleep timer disabled, so
        /// EnableIdleTimer only re-enables a timer this instance turned off and DisableIdleTimer
        /// does not call the power manager twice in a row.
        /// </summary>
        private bool idleTimerDisabled;

        /// <summary>
        /// Records the shared hardware and casts it to the two peripheral interfaces; no business,
        /// presentation or data objects are created here, so Control returns null and members that
        /// dereference those objects cannot be used on an instance built this way.
        /// </summary>
        public ScopeController(Hardware.Interface.IScopeHardware scopeHardware)
        {
            // The target is a static field, so every controller sees the hardware most recently
            // passed to any constructor.
            m_singletonScopeHardware = scopeHardware;
            if (m_singletonScopeHardware != null)
            {
                // The "as" casts yield null when the hardware object does not implement that
                // interface, which leaves the matching property null.
                m_peripheralCommunication = m_singletonScopeHardware as IPeripheralCommunication;
                m_peripheralReprogramming = m_singletonScopeHardware as IPeripheralReprogramming;
            }
        }

        /// <summary>
        /// Creates the full module for one instance type and wires every event between hardware,
        /// business, presentation, data and the preset presentation. A null scopeHardware still
        /// produces business, presentation and data objects, but all hardware, switcher and
        /// peripheral links stay null and no peripheral-manager handlers are attached.
        /// </summary>
        public ScopeController(Common.Library.ScopeInstanceType instanceType,
                               Dortatro.Scope.Presentation.Interfaces.IPresetPresentation presetPresentation,
                               Hardware.Interface.IScopeHardware scopeHardware)
        {
            m_instanceType = instanceType;
            m_presetPresentation = presetPresentation;

            // The static singleton is updated only when hardware is supplied; with null hardware
            // it keeps whatever an earlier instance stored, while this instance's own hardware
            // field is set to null.
            if (scopeHardware != null)
            {
                m_singletonScopeHardware = scopeHardware;
                m_scopeHardware = m_singletonScopeHardware;
                // Hardware that also implements the switcher interface enables runtime swapping of
                // hardware layers; without it the device-arrival, removal and activation paths
                // never switch anything.
                m_scopeHardwareSwitcher = m_singletonScopeHardware as Hardware.Interface.IScopeHardwareSwitcher;
                m_peripheralReprogramming = m_singletonScopeHardware as IPeripheralReprogramming;
                m_peripheralCommunication = m_singletonScopeHardware as IPeripheralCommunication;

                // Device arrival and removal notifications come only from this broker service and
                // are attached only when hardware exists; Close detaches the same two handlers.
                object serviceObj = Common.Library.ServiceBroker.GetService(typeof(IPeripheralManagerService));
                if (serviceObj != null)
                {
                    m_peripheralManager = (IPeripheralManagerService)serviceObj;
                    m_peripheralManager.DeviceRemoved += new EventHandler<ConnectionNotificationEventArgs>(PeripheralManager_DeviceRemoved);
                    m_peripheralManager.NewDeviceArrived += new EventHandler<ConnectionNotificationEventArgs>(PeripheralManager_NewDeviceArrived);
                }
            }
            else
            {
                // Explicit nulls make every later "!= null" guard skip hardware, reprogramming,
                // communication and switcher wiring for a hardware-less instance.
                m_scopeHardware = null;
                m_peripheralReprogramming = null;
                m_peripheralCommunication = null;
                m_scopeHardwareSwitcher = null;
            }

            // Each of the three layers receives the same instance type so all of them agree which
            // instance they serve.
            m_scopeBusiness = new Business.ScopeBusiness();
            m_scopeBusiness.ScopeInstanceType = instanceType;

            m_scopePresentation = new Dortatro.Scope.Presentation.ScopeControl();
            m_scopePresentation.ScopeInstanceType = instanceType;

            m_scopeData = new Data.ScopeData();
            m_scopeData.ScopeInstanceType = instanceType;

            if (m_scopePresentation != null)
            {
                // The closing flag starts false here and Close sets it true before tearing
                // anything down.
                m_scopePresentation.IsScopeClosing = false;
                // The presentation gets a direct reference to the business layer in addition to
                // the event wiring below.
                m_scopePresentation.ScopeBusiness = m_scopeBusiness;
                if (scopeHardware != null)
                {
                    // With real hardware attached the top tool strip panel of the presentation is
                    // hidden; a hardware-less instance keeps it.
                    m_scopePresentation.HideTopToolStripPanel();
                }
            }
            if (m_scopeBusiness != null)
            {
                // May be null for a hardware-less instance; the business layer then has no
                // hardware to drive.
                m_scopeBusiness.ScopeHardware = m_scopeHardware;
                m_scopeBusiness.ScopeData = m_scopeData;
            }

            if (m_scopeData != null)
            {
                // The hardware object doubles as the playback source for the data layer, so
                // playback goes through the same object that delivers live readings.
                m_scopeData.ScopeDataPlayback = m_scopeHardware;
            }

            // Hardware Switcher
            if (m_scopeHardwareSwitcher != null)
            {
                // A hardware-layer change is delivered to up to three listeners in subscription
                // order: business, scope presentation, then preset presentation when one was
                // supplied.
                if (m_scopeBusiness != null)
                {
                    m_scopeHardwareSwitcher.OnHardwareLayerChanged += new Hardware.Interface.HardwareLayerChanged(m_scopeBusiness.ScopeHardwareSwitcher_OnHardwareLayerChanged);
                }
                if (m_scopePresentation != null)
                {
                    m_scopeHardwareSwitcher.OnHardwareLayerChanged += new Hardware.Interface.HardwareLayerChanged(m_scopePresentation.ScopeHardwareSwitcher_OnHardwareLayerChanged);
                }
                if (m_presetPresentation != null)
                {
                    m_scopeHardwareSwitcher.OnHardwareLayerChanged += new Hardware.Interface.HardwareLayerChanged(m_presetPresentation.ScopeHardwareSwitcher_OnHardwareLayerChanged);
                }
            }

            // Hardware
            if (m_scopeHardware != null)
            {
                // The subscriptions below route every hardware notification (waveform, digital,
                // RPM, ignition, buffer, open/close, record, playback, snapshot, threshold,
                // calibration and download) into the business layer only; presentation sees these
                // results later through the business events.
                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnUpdateWaveformValues += new Hardware.Interface.UpdateWaveformValues(m_scopeBusiness.ScopeHardware_OnWaveformDataUpdate);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnUpdateDigitalValues += new Hardware.Interface.UpdateDigitalValues(m_scopeBusiness.ScopeHardware_OnDigitalDataUpdate);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnUpdateRpmValues += new Hardware.Interface.UpdateRpmValues(m_scopeBusiness.ScopeHardware_OnRpmDataUpdate);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnUpdateIgnitionDigitalValues += new Hardware.Interface.UpdateIgnitionDigitalValues(m_scopeBusiness.ScopeHardware_OnIgnitionDigitalDataUpdate);
                }

                if (m_scopeBusiness != null)
                {
                    // Buffer updates from hardware use the delegate type from the data interfaces,
                    // the same type the data layer raises below, because hardware acts as a
                    // playback source too.
                    m_scopeHardware.OnUpdateBufferValues += new Data.Interfaces.UpdateBufferValues(m_scopeBusiness.ScopeHardware_OnUpdateBufferValues);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnOpenHardware += new Hardware.Interface.OpenHardware(m_scopeBusiness.ScopeHardware_OnOpenHardware);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnCloseHardware += new Hardware.Interface.CloseHardware(m_scopeBusiness.ScopeHardware_OnCloseHardware);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnStartRecording += new Hardware.Interface.StartRecording(m_scopeBusiness.ScopeHardware_OnStartRecording);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnStopRecording += new Hardware.Interface.StopRecording(m_scopeBusiness.ScopeHardware_OnStopRecording);
                }

                if (m_scopeBusiness != null)
                {
                    // Start and stop of playback can arrive both from hardware here and from the
                    // data layer further down, each with its own business handler.
                    m_scopeHardware.OnStartPlaying += new Data.Interfaces.StartPlaying(m_scopeBusiness.ScopeHardware_OnStartPlaying);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnStopPlaying += new Data.Interfaces.StopPlaying(m_scopeBusiness.ScopeHardware_OnStopPlaying);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnStartManualSnapshot += new Hardware.Interface.StartManualSnapshot(m_scopeBusiness.ScopeHardware_OnStartManualSnapshot);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnEndManualSnapshot += new Hardware.Interface.EndManualSnapshot(m_scopeBusiness.ScopeHardware_OnEndManualSnapshot);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnAbortManualSnapshot += new Hardware.Interface.AbortManualSnapshot(m_scopeBusiness.ScopeHardware_OnAbortManualSnapshot);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnManualThresholdData += new Common.Library.ManualThresholdData(m_scopeBusiness.ScopeHardware_OnManualThresholdData);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnProbeCalibrationUpdate += new Hardware.Interface.ProbeCalibrationUpdate(m_scopeBusiness.ScopeHardware_OnProbeCalibrationUpdate);
                }

                if (m_scopeBusiness != null)
                {
                    // Download completion uses a plain EventHandler rather than a custom delegate,
                    // so its handler takes sender and EventArgs.
                    m_scopeHardware.DownloadCompleted += new EventHandler(m_scopeBusiness.ScopeHardware_OnDownloadCompleted);
                }
            }

            // Communication-state changes go to this controller instead of straight to business,
            // so the controller can both forward the state and adjust the host sleep timer.
            if (m_peripheralCommunication != null && m_scopeBusiness != null)
            {
                m_peripheralCommunication.PeripheralCommState += new EventHandler<PeripheralCommunicationEventArgs>(OnPeripheralCommStateChanged);
            }

            // Data

            if (m_scopeData != null)
            {
                if (m_scopeBusiness != null)
                {
                    // Data-layer buffer and playback events are routed into the business layer,
                    // which has separate handlers for data-sourced and hardware-sourced events.
                    m_scopeData.OnUpdateBufferValues += new Data.Interfaces.UpdateBufferValues(m_scopeBusiness.ScopeData_OnUpdateBufferValues);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeData.OnStartPlaying += new Data.Interfaces.StartPlaying(m_scopeBusiness.ScopeData_OnStartPlaying);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeData.OnStopPlaying += new Data.Interfaces.StopPlaying(m_scopeBusiness.ScopeData_OnStopPlaying);
                }

                if (m_scopePresentation != null)
                {
                    // Save-all-frames progress from the data layer skips the business layer and
                    // goes straight to presentation.
                    m_scopeData.OnSaveAllFramesProgressPercent += new Data.Interfaces.SaveAllFramesProgressPercent(m_scopePresentation.ScopeData_OnOnSaveAllFramesProgressPercent);
                }
            }

            // Business
            if (m_scopeBusiness != null)
            {
                if (m_scopeHardware != null)
                {
                    // Settings changes are multicast in subscription order: hardware first, then
                    // presentation, then data, and finally the business layer's own handler added
                    // below, so hardware is updated before the view and the data store react.
                    m_scopeBusiness.OnScopeSettingsChangeEvent += new Business.Interfaces.ScopeSettingsChangeEvent(m_scopeHardware.ScopeBusiness_OnScopeSettingsChangeEvent);
                }
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnScopeSettingsChangeEvent += new Business.Interfaces.ScopeSettingsChangeEvent(m_scopePresentation.ScopeBusiness_OnScopeSettingsChangeEvent);
                }
                if (m_scopeData != null)
                {
                    m_scopeBusiness.OnScopeSettingsChangeEvent += new Business.Interfaces.ScopeSettingsChangeEvent(m_scopeData.ScopeBusiness_OnScopeSettingsChangeEvent);
                }
            }
            if (m_scopeBusiness != null)
            {
                // The business layer listens to its own settings-change event, and because this is
                // added last its handler runs after the other three layers have seen the change.
                m_scopeBusiness.OnScopeSettingsChangeEvent += new Business.Interfaces.ScopeSettingsChangeEvent(m_scopeBusiness.ScopeBusiness_OnScopeSettingsChangeEvent);
            }

            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    // Processed readings move from business to presentation through the four
                    // data-update events wired here and below: waveform, digital, RPM and ignition
                    // digital.
                    m_scopeBusiness.OnBusinessWaveformDataUpdate += new Business.Interfaces.BusinessDataUpdate(m_scopePresentation.ScopeBusiness_OnBusinessWaveformDataUpdate);
                }
            }
            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnBusinessDigitalDataUpdate += new Business.Interfaces.BusinessDigitalDataUpdate(m_scopePresentation.ScopeBusiness_OnBusinessDigitalDataUpdate);
                }
            }
            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnBusinessRpmDataUpdate += new Business.Interfaces.BusinessRpmDataUpdate(m_scopePresentation.ScopeBusiness_OnBusinessRpmDataUpdate);
                }
            }
            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnBusinessIgnitionDigitalDataUpdate += new Business.Interfaces.BusinessIgnitionDigitalDataUpdate(m_scopePresentation.ScopeBusiness_OnBusinessIgnitionDigitalDataUpdate);
                }
            }
            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnLoadSettingsEvent += new Business.Interfaces.LoadSettingsEvent(m_scopePresentation.ScopeBusiness_OnLoadSettingsEvent);
                }
            }
            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    // The presentation handler name is spelled "Satus"; Close removes the delegate
                    // with that exact name.
                    m_scopeBusiness.OnPlaybackStatusUpdate += new Business.Interfaces.PlaybackStatusUpdate(m_scopePresentation.ScopeBusiness_OnPlaybackSatusUpdate);
                }
            }
            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnAboutBoxDataComplete += new Business.Interfaces.AboutBoxDataComplete(m_scopePresentation.ScopeBusiness_OnAboutBoxDataComplete);
                }
            }
            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnUpdateBufferValues += new Data.Interfaces.UpdateBufferValues(m_scopePresentation.ScopeBusiness_OnUpdateBufferValues);
                }
            }
            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    // These command events let the business layer ask presentation to show
                    // dialogs, save, print or clean up; all of them are wired only when
                    // presentation exists.
                    m_scopeBusiness.OnSaveConfiguration += new Business.Interfaces.SaveConfiguration(m_scopePresentation.ScopeBusiness_OnSaveConfiguration);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnSaveSingleFrame += new Business.Interfaces.SaveSingleFrame(m_scopePresentation.ScopeBusiness_OnSaveSingleFrame);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnSaveAllFrames += new Business.Interfaces.SaveAllFrames(m_scopePresentation.ScopeBusiness_OnSaveAllFrames);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnSaveSnapshot += new Business.Interfaces.SaveSnapshot(m_scopePresentation.ScopeBusiness_OnSaveSnapshot);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnPrint += new Business.Interfaces.Print(m_scopePresentation.ScopeBusiness_OnPrint);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnShowSetupUnits += new Business.Interfaces.ShowSetupUnits(m_scopePresentation.ScopeBusiness_OnShowSetupUnits);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnShowSetupSnapshot += new Business.Interfaces.ShowSetupSnapshot(m_scopePresentation.ScopeBusiness_OnShowSetupSnapshot);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnShowSetupIgnition += new Business.Interfaces.ShowSetupIgnition(m_scopePresentation.ScopeBusiness_OnShowSetupIgnition);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnShowAbout += new Business.Interfaces.ShowAbout(m_scopePresentation.ScopeBusiness_OnShowAbout);
                }
                if (m_scopePresentation != null)
                {
                    // Cleanup and manual-threshold data are also forwarded to presentation; the
                    // threshold event is received by the business layer from hardware above and
                    // re-raised here toward presentation.
                    m_scopeBusiness.OnCleanupWaveForm += new Common.Library.CleanupWaveForm (m_scopePresentation.ScopeBusiness_OnCleanupWaveForm);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnManualThresholdData += new Common.Library.ManualThresholdData(m_scopePresentation.ScopeBusiness_OnManualThresholdData);
                }              
            }

            if (m_scopeHardware != null)
            {
                // Activation changes raised by ModuleActivated reach the hardware before
                // presentation because the hardware handler is added first.
                OnActivationStatusChange += new ModuleActivationStatusChange(m_scopeHardware.ScopeController_OnActivationStatusChange);
                if (m_scopePresentation != null)
                {
                    // Zoom progress is the only hardware event wired straight to presentation.
                    m_scopeHardware.OnZoomProgressPercent += new Hardware.Interface.ZoomProgressPercent(m_scopePresentation.ScopeHardware_OnZoomProgressPercent);
                }
            }

            if (m_scopePresentation != null)
            {
                // Presentation is the second subscriber of the activation event when hardware
                // exists and the only one otherwise.
                OnActivationStatusChange += new ModuleActivationStatusChange(m_scopePresentation.ScopeController_OnActivationStatusChange);
            }

            // Power management services
            powerManager = Common.Library.ServiceBroker.GetService(typeof(IPowerManager)) as IPowerManager;
            // Suspend and resume from the host are handled only when the broker returns a power
            // manager; Close removes both handlers.
            if (powerManager != null)
            {
                powerManager.SuspendInitiated += new EventHandler(OnHostSuspending);
                powerManager.ResumeInitiated += new EventHandler(OnHostResuming);
            }
        }

        /// <summary>
        /// Forwards the communication state to the business layer first, then keeps the machine
        /// awake while the peripheral reports Communication_Ok and lets it sleep again for any
        /// other state.
        /// </summary>
        private void OnPeripheralCommStateChanged(object sender, DortaTro.Interfaces.PeripheralManager.PeripheralCommunicationEventArgs e)
        {
            if (m_scopeBusiness != null)
            {
                m_scopeBusiness.ScopeHardware_PeripheralCommState(sender, e);
            }

            // Only Communication_Ok counts as active; every other state value, including
            // intermediate ones, re-enables the sleep timer.
            if (e.PeripheralCommState == PeripheralCommunicationState.Communication_Ok)
            {
                DisableIdleTimer();
            }
            else
            {
                EnableIdleTimer();
            }
        }

        /// <summary>
        /// Asks the power manager to stop the idle sleep timer at most once until EnableIdleTimer
        /// runs. It is skipped when the timer is already disabled, when there is no power manager,
        /// or on a major-version-5 OS.
        /// </summary>
        private void DisableIdleTimer()
        {
            if (!idleTimerDisabled && powerManager != null && !IsWindowsXP())
            {
                // The flag takes the call's result, so a failed attempt leaves it false and the
                // next Communication_Ok event tries again; for example a false return followed by
                // a true return logs an error, then an information line, and sets the flag.
                idleTimerDisabled = powerManager.DisableSleepTimer();
                if (idleTimerDisabled)
                {
                    Common.Library.Logging.Information("[Scope Vehicle Communication] Disable sleep timer called.");
                }
                else
                {
                    Common.Library.Logging.Error("[Scope Vehicle Communication] Unable to disable sleep timer.");
                }
            }
        }

        /// <summary>
        /// Reports true for any OS whose major version number is 5, the family that includes
        /// Windows XP; later releases report 6 or higher and return false.
        /// </summary>
        private bool IsWindowsXP()
        {
            bool bIsWindowsXP = false;
            if (Environment.OSVersion.Version.Major == 5)
            {
                bIsWindowsXP = true;
            }
            return bIsWindowsXP;
        }

        /// <summary>
        /// Re-enables the host sleep timer only if this controller disabled it earlier, so a non-Ok
        /// state arriving first does nothing.
        /// </summary>
        private void EnableIdleTimer()
        {
            if (idleTimerDisabled && powerManager != null)
            {
                // The flag is cleared before the call, so a repeated non-Ok state does not call
                // EnableSleepTimer a second time.
                idleTimerDisabled = false;
                powerManager.EnableSleepTimer();
                Common.Library.Logging.Information("[Scope Vehicle Communication] Enable sleep timer called");
            }
        }

        /// <summary>
        /// Exposes the presentation's WinForms control for hosting, or null when no presentation
        /// exists, as with the hardware-only constructor or after Close has cleared it.
        /// </summary>
        public Control Control
        {
            get
            {
                if (m_scopePresentation != null)
                {
                    return m_scopePresentation.Control;
                }
                return null;
            }
        }

        /// <summary>
        /// The two business properties below return the same business object viewed through two
        /// different interfaces.
        /// </summary>
        public Dortatro.Scope.Presentation.Interfaces.IScopePresentation ScopePresentation
        {
            get
            {
                return m_scopePresentation;
            }
        }
        public Business.Interfaces.IScopeBusinessViewer ScopeBusinessViewer
        {
            get
            {
                return m_scopeBusiness;
            }
        }
        public Business.Interfaces.IScopeBusinessFileCommands ScopeBusinessFileCommands
        {
            get
            {
                return m_scopeBusiness;
            }
        }

        /// <summary>
        /// Reads the menu straight from the business layer with no null check, so it needs the full
        /// constructor.
        /// </summary>
        public MenuStrip Menu
        {
            get
            {
                return m_scopeBusiness.Menu;
            }
        }

        /// <summary>
        /// Null when no hardware was given or the hardware does not implement the reprogramming
        /// interface.
        /// </summary>
        public IPeripheralReprogramming PeripheralReprogramming
        {
            get
            {
                return m_peripheralReprogramming;
            }
        }

        /// <summary>
        /// Null under the same conditions for the communication interface.
        /// </summary>
        public IPeripheralCommunication PeripheralCommunication
        {
            get
            {
                return m_peripheralCommunication;
            }
        }

        /// <summary>
        /// Write-only; passes the manager to presentation with no null check, so it needs an
        /// instance that has a presentation and has not been closed.
        /// </summary>
        public Common.Library.BreadcrumbTrailManager BreadcrumbTrailManager
        {
            set
            {
                m_scopePresentation.BreadcrumbTrailManager = value;
            }
        }

        /// <summary>
        /// Passes the Win32 PowerModes.Resume value to business first, then presentation, wrapped
        /// in debug log lines marking entry and exit.
        /// </summary>
        private void OnHostResuming(object sender, EventArgs e)
        {
            Common.Library.Logging.Debug("Enter HandlePowerMode on resume");
            if (m_scopeBusiness != null)
            {
                m_scopeBusiness.HandlePowerMode(PowerModes.Resume);
            }

            if (m_scopePresentation != null)
            {
                m_scopePresentation.HandlePowerMode(PowerModes.Resume);
            }
            Common.Library.Logging.Debug("Exit HandlePowerMode on resume");
        }

        /// <summary>
        /// Passes PowerModes.Suspend in the same order as resume: business first, then
        /// presentation.
        /// </summary>
        private void OnHostSuspending(object sender, EventArgs e)
        {
            Common.Library.Logging.Debug("Enter HandlePowerMode on suspend");
            if (m_scopeBusiness != null)
            {
                m_scopeBusiness.HandlePowerMode(PowerModes.Suspend);
            }

            if (m_scopePresentation != null)
            {
                m_scopePresentation.HandlePowerMode(PowerModes.Suspend);
            }
            Common.Library.Logging.Debug("Exit HandlePowerMode on suspend");
        }

        /// <summary>
        /// Handles a newly connected peripheral. Non-scope devices, an instance without
        /// presentation or switcher, and device types outside M2, M4, M5 and M6 are all ignored; a
        /// supported scope switches the hardware layer to the matching hardware type.
        /// </summary>
        protected void PeripheralManager_NewDeviceArrived(object sender, ConnectionNotificationEventArgs connectionEventArgs)
        {
            if (connectionEventArgs.Device.PeripheralCategory == PeripheralCategory.Scope)
            {
                if (m_scopePresentation != null)
                {
                    // Notifications can arrive off the UI thread, so the handler re-invokes itself
                    // synchronously on the control's thread and the original call returns without
                    // doing anything more.
                    if (m_scopePresentation.Control.InvokeRequired)
                    {
                        m_scopePresentation.Control.Invoke(new EventHandler<ConnectionNotificationEventArgs>
                        (PeripheralManager_NewDeviceArrived), new object[] { sender, connectionEventArgs });
                        return;
                    }

                    if (m_scopeHardwareSwitcher != null)
                    {
                        bool bDeviceSupported = false;
                        Common.Library.ScopeHardwareType scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_Unknown;
                        // Maps peripheral device types to scope hardware types; DAQ_M2 maps to the
                        // OBDELIA_M2 type while the others keep their model number.
                        switch (connectionEventArgs.Device.DeviceType)
                        {
                            case PeripheralDeviceType.DAQ_M2:
                                scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_OBDELIA_M2;
                                bDeviceSupported = true;
                                break;
                            case PeripheralDeviceType.DAQ_M4:
                                scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_M4;
                                bDeviceSupported = true;
                                break;
                            case PeripheralDeviceType.DAQ_M5:
                                scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_M5;
                                bDeviceSupported = true;
                                break;
                            case PeripheralDeviceType.DAQ_M6:
                                scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_M6;
                                bDeviceSupported = true;
                                break;
                            default:
                                bDeviceSupported = false;
                                break;
                        }

                        // Setting DeviceArrived before the switch tells SwitchHardwareLayer not to
                        // stop business or close the hardware, so an arrival only switches layers
                        // when the hardware is not already open.
                        if (bDeviceSupported)
                        {
                            m_deviceStatus = DeviceStatus.DeviceArrived;
                            SwitchHardwareLayer(scopeHardwareType, connectionEventArgs.Device.DeviceName);
                            // The device returned by the manager is not used here.
                            m_peripheralManager.GetPeripheralDevice(PeripheralCategory.Scope);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a removed peripheral. When the manager still reports a scope device, the layer
        /// switches to that device's type and name. When none remains, it switches with an Unknown
        /// type, an empty name and forced removal.
        /// </summary>
        protected void PeripheralManager_DeviceRemoved(object sender, ConnectionNotificationEventArgs connectionEventArgs)
        {
            if (connectionEventArgs.Device.PeripheralCategory == PeripheralCategory.Scope)
            {
                if (m_scopePresentation != null)
                {
                    // Same UI-thread marshalling as the arrival handler: re-invoke synchronously
                    // on the control's thread, then return.
                    if (m_scopePresentation.Control.InvokeRequired)
                    {
                        m_scopePresentation.Control.Invoke(new EventHandler<ConnectionNotificationEventArgs>
                        (PeripheralManager_DeviceRemoved), new object[] { sender, connectionEventArgs });
                        return;
                    }

                    if (m_scopeHardwareSwitcher != null)
                    {
                        Common.Library.ScopeHardwareType scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_Unknown;
                        bool bForceRemoval = false;
                        string scopeDeviceName = connectionEventArgs.Device.DeviceName;
                        // The fallback lookup runs only when the sender is the peripheral manager
                        // service; with any other sender the type stays Unknown, the removed
                        // device's name is kept and removal is not forced.
                        if (sender is IPeripheralManagerService)
                        {
                            IPeripheralDevice pd = (sender as IPeripheralManagerService).GetPeripheralDevice(PeripheralCategory.Scope);
                            // No scope left, so the hardware is closed with bForceRemoval true and
                            // the switcher receives Unknown with an empty name.
                            if (pd == null)
                            {
                                bForceRemoval = true;
                                scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_Unknown;
                                scopeDeviceName = string.Empty;
                            }
                            else
                            {
                                // Another scope is still attached, for example a remaining DAQ_M5
                                // gives ScopeHardwareType_M5 and that device's name; unmapped
                                // types fall back to Unknown.
                                scopeDeviceName = pd.DeviceName;
                                switch (pd.DeviceType)
                                {
                                    case PeripheralDeviceType.DAQ_M2:
                                        scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_OBDELIA_M2;
                                        break;
                                    case PeripheralDeviceType.DAQ_M4:
                                        scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_M4;
                                        break;
                                    case PeripheralDeviceType.DAQ_M5:
                                        scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_M5;
                                        break;
                                    case PeripheralDeviceType.DAQ_M6:
                                        scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_M6;
                                        break;
                                    default:
                                        scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_Unknown;
                                        break;
                                }
                            }
                        }
                        // DeviceRemoved makes SwitchHardwareLayer stop business and close open
                        // hardware before any switch happens.
                        m_deviceStatus = DeviceStatus.DeviceRemoved;
                        SwitchHardwareLayer(scopeHardwareType, scopeDeviceName, bForceRemoval);
                    }
                }
            }
        }

        /// <summary>
        /// Writes straight to presentation with no null check, so it fails after Close has cleared
        /// presentation.
        /// </summary>
        public void SetContextKey(int contextKey)
        {
            m_scopePresentation.CommandBarContextKey = contextKey;
        }

        /// <summary>
        /// Initialization is delegated entirely to the business layer and does nothing when there
        /// is none.
        /// </summary>
        public void Initialize()
        {
            if (m_scopeBusiness != null)
            {
                m_scopeBusiness.Initialize();
            }
        }

        /// <summary>
        /// Tears the module down. It detaches power and peripheral handlers, marks presentation as
        /// closing, stops and closes the business layer, removes the delegates the constructor
        /// added, and finally closes and drops presentation. C# removes a delegate by matching
        /// target and method, so each new delegate here removes the one added earlier.
        /// </summary>
        public void Close()
        {
            // The power manager is fetched again from the broker rather than read from the field,
            // and the same handler methods are removed from it.
            IPowerManager powerManager = Common.Library.ServiceBroker.GetService(typeof(IPowerManager)) as IPowerManager;
            if (powerManager != null)
            {
                powerManager.SuspendInitiated -= new EventHandler(OnHostSuspending);
                powerManager.ResumeInitiated -= new EventHandler(OnHostResuming);
            }

            if (m_peripheralManager != null)
            {
                m_peripheralManager.DeviceRemoved -= new EventHandler<ConnectionNotificationEventArgs>(PeripheralManager_DeviceRemoved);
                m_peripheralManager.NewDeviceArrived -= new EventHandler<ConnectionNotificationEventArgs>(PeripheralManager_NewDeviceArrived);
            }

            // Presentation is flagged as closing and its command bar button cleared before
            // business stops, so views can tell teardown apart from normal updates.
            if (m_scopePresentation != null)
            {
                m_scopePresentation.IsScopeClosing = true;
                m_scopePresentation.ClearScopeCommandbarButton();
            }

            // Business is stopped and closed before the event unhooking below, so it can still
            // raise events during its own shutdown.
            if (m_scopeBusiness != null)
            {
                m_scopeBusiness.Stop();
                m_scopeBusiness.Close();
            }

            if (m_scopeHardwareSwitcher != null)
            {
                if (m_scopeBusiness != null)
                {
                    m_scopeHardwareSwitcher.OnHardwareLayerChanged -= new Hardware.Interface.HardwareLayerChanged(m_scopeBusiness.ScopeHardwareSwitcher_OnHardwareLayerChanged);
                }
                if (m_scopePresentation != null)
                {
                    m_scopeHardwareSwitcher.OnHardwareLayerChanged -= new Hardware.Interface.HardwareLayerChanged(m_scopePresentation.ScopeHardwareSwitcher_OnHardwareLayerChanged);
                }
                if (m_presetPresentation != null)
                {
                    m_scopeHardwareSwitcher.OnHardwareLayerChanged -= new Hardware.Interface.HardwareLayerChanged(m_presetPresentation.ScopeHardwareSwitcher_OnHardwareLayerChanged);                }
            }

            // The hardware-to-business removals mirror the constructor's hardware block,
            // subscription for subscription.
            if (m_scopeHardware != null)
            {
                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnUpdateWaveformValues -= new Hardware.Interface.UpdateWaveformValues(m_scopeBusiness.ScopeHardware_OnWaveformDataUpdate);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnUpdateDigitalValues -= new Hardware.Interface.UpdateDigitalValues(m_scopeBusiness.ScopeHardware_OnDigitalDataUpdate);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnUpdateRpmValues -= new Hardware.Interface.UpdateRpmValues(m_scopeBusiness.ScopeHardware_OnRpmDataUpdate);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnUpdateIgnitionDigitalValues -= new Hardware.Interface.UpdateIgnitionDigitalValues(m_scopeBusiness.ScopeHardware_OnIgnitionDigitalDataUpdate);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnUpdateBufferValues -= new Data.Interfaces.UpdateBufferValues(m_scopeBusiness.ScopeHardware_OnUpdateBufferValues);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnOpenHardware -= new Hardware.Interface.OpenHardware(m_scopeBusiness.ScopeHardware_OnOpenHardware);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnCloseHardware -= new Hardware.Interface.CloseHardware(m_scopeBusiness.ScopeHardware_OnCloseHardware);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnStartRecording -= new Hardware.Interface.StartRecording(m_scopeBusiness.ScopeHardware_OnStartRecording);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnStopRecording -= new Hardware.Interface.StopRecording(m_scopeBusiness.ScopeHardware_OnStopRecording);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnStartPlaying -= new Data.Interfaces.StartPlaying(m_scopeBusiness.ScopeHardware_OnStartPlaying);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnStopPlaying -= new Data.Interfaces.StopPlaying(m_scopeBusiness.ScopeHardware_OnStopPlaying);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnStartManualSnapshot -= new Hardware.Interface.StartManualSnapshot(m_scopeBusiness.ScopeHardware_OnStartManualSnapshot);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnEndManualSnapshot -= new Hardware.Interface.EndManualSnapshot(m_scopeBusiness.ScopeHardware_OnEndManualSnapshot);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnAbortManualSnapshot -= new Hardware.Interface.AbortManualSnapshot(m_scopeBusiness.ScopeHardware_OnAbortManualSnapshot);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnManualThresholdData -= new Common.Library.ManualThresholdData(m_scopeBusiness.ScopeHardware_OnManualThresholdData);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.OnProbeCalibrationUpdate -= new Hardware.Interface.ProbeCalibrationUpdate(m_scopeBusiness.ScopeHardware_OnProbeCalibrationUpdate);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeHardware.DownloadCompleted -= new EventHandler(m_scopeBusiness.ScopeHardware_OnDownloadCompleted);
                }

                // These business-to-presentation command removals sit inside the hardware block,
                // so they run only when hardware was supplied; m_scopeBusiness is dereferenced
                // without its own null check.
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnSaveConfiguration -= new Business.Interfaces.SaveConfiguration(m_scopePresentation.ScopeBusiness_OnSaveConfiguration);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnSaveSingleFrame -= new Business.Interfaces.SaveSingleFrame(m_scopePresentation.ScopeBusiness_OnSaveSingleFrame);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnSaveAllFrames -= new Business.Interfaces.SaveAllFrames(m_scopePresentation.ScopeBusiness_OnSaveAllFrames);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnSaveSnapshot -= new Business.Interfaces.SaveSnapshot(m_scopePresentation.ScopeBusiness_OnSaveSnapshot);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnPrint -= new Business.Interfaces.Print(m_scopePresentation.ScopeBusiness_OnPrint);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnShowSetupUnits -= new Business.Interfaces.ShowSetupUnits(m_scopePresentation.ScopeBusiness_OnShowSetupUnits);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnShowSetupSnapshot -= new Business.Interfaces.ShowSetupSnapshot(m_scopePresentation.ScopeBusiness_OnShowSetupSnapshot);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnShowSetupIgnition -= new Business.Interfaces.ShowSetupIgnition(m_scopePresentation.ScopeBusiness_OnShowSetupIgnition);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnShowAbout -= new Business.Interfaces.ShowAbout(m_scopePresentation.ScopeBusiness_OnShowAbout);
                }

                // Zoom progress is the one hardware-to-presentation subscription and is removed
                // last in this block.
                if (m_scopePresentation != null)
                {
                    m_scopeHardware.OnZoomProgressPercent -= new Hardware.Interface.ZoomProgressPercent(m_scopePresentation.ScopeHardware_OnZoomProgressPercent);
                }
            }

            // Uses the same condition as the constructor, so the handler is removed exactly when
            // it was added.
            if (m_peripheralCommunication != null && m_scopeBusiness != null)
            {
                m_peripheralCommunication.PeripheralCommState -= new EventHandler<PeripheralCommunicationEventArgs>(OnPeripheralCommStateChanged);
            }

            if (m_scopeData != null)
            {
                if (m_scopeBusiness != null)
                {
                    m_scopeData.OnUpdateBufferValues -= new Data.Interfaces.UpdateBufferValues(m_scopeBusiness.ScopeData_OnUpdateBufferValues);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeData.OnStartPlaying -= new Data.Interfaces.StartPlaying(m_scopeBusiness.ScopeData_OnStartPlaying);
                }

                if (m_scopeBusiness != null)
                {
                    m_scopeData.OnStopPlaying -= new Data.Interfaces.StopPlaying(m_scopeBusiness.ScopeData_OnStopPlaying);
                }

                if (m_scopePresentation != null)
                {
                    m_scopeData.OnSaveAllFramesProgressPercent -= new Data.Interfaces.SaveAllFramesProgressPercent(m_scopePresentation.ScopeData_OnOnSaveAllFramesProgressPercent);
                }
            }

            // Removes the settings-change fan-out for hardware, presentation and data; the
            // business self-subscription is removed separately just after.
            if (m_scopeBusiness != null)
            {
                if (m_scopeHardware != null)
                {
                    m_scopeBusiness.OnScopeSettingsChangeEvent -= new Business.Interfaces.ScopeSettingsChangeEvent(m_scopeHardware.ScopeBusiness_OnScopeSettingsChangeEvent);
                }
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnScopeSettingsChangeEvent -= new Business.Interfaces.ScopeSettingsChangeEvent(m_scopePresentation.ScopeBusiness_OnScopeSettingsChangeEvent);
                }
                if (m_scopeData != null)
                {
                    m_scopeBusiness.OnScopeSettingsChangeEvent -= new Business.Interfaces.ScopeSettingsChangeEvent(m_scopeData.ScopeBusiness_OnScopeSettingsChangeEvent);
                }
            }

            if (m_scopeBusiness != null)
            {
                m_scopeBusiness.OnScopeSettingsChangeEvent -= new Business.Interfaces.ScopeSettingsChangeEvent(m_scopeBusiness.ScopeBusiness_OnScopeSettingsChangeEvent);
            }

            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnBusinessWaveformDataUpdate -= new Business.Interfaces.BusinessDataUpdate(m_scopePresentation.ScopeBusiness_OnBusinessWaveformDataUpdate);
                }
            }

            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnBusinessDigitalDataUpdate -= new Business.Interfaces.BusinessDigitalDataUpdate(m_scopePresentation.ScopeBusiness_OnBusinessDigitalDataUpdate);
                }
            }

            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnBusinessRpmDataUpdate -= new Business.Interfaces.BusinessRpmDataUpdate(m_scopePresentation.ScopeBusiness_OnBusinessRpmDataUpdate);
                }
            }

            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnBusinessIgnitionDigitalDataUpdate -= new Business.Interfaces.BusinessIgnitionDigitalDataUpdate(m_scopePresentation.ScopeBusiness_OnBusinessIgnitionDigitalDataUpdate);
                }
            }

            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnLoadSettingsEvent -= new Business.Interfaces.LoadSettingsEvent(m_scopePresentation.ScopeBusiness_OnLoadSettingsEvent);
                }
            }

            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnPlaybackStatusUpdate -= new Business.Interfaces.PlaybackStatusUpdate(m_scopePresentation.ScopeBusiness_OnPlaybackSatusUpdate);
                }
            }

            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnAboutBoxDataComplete -= new Business.Interfaces.AboutBoxDataComplete(m_scopePresentation.ScopeBusiness_OnAboutBoxDataComplete);
                }
            }

            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnUpdateBufferValues -= new Data.Interfaces.UpdateBufferValues(m_scopePresentation.ScopeBusiness_OnUpdateBufferValues);
                }
            }

            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnCleanupWaveForm -= new Common.Library.CleanupWaveForm(m_scopePresentation.ScopeBusiness_OnCleanupWaveForm);
                }
            }

            if (m_scopeBusiness != null)
            {
                if (m_scopePresentation != null)
                {
                    m_scopeBusiness.OnManualThresholdData -= new Common.Library.ManualThresholdData(m_scopePresentation.ScopeBusiness_OnManualThresholdData);
                }
            }

            // The modeless zoom form is removed before presentation is closed.
            if (m_scopePresentation != null)
            {
                m_scopePresentation.RemoveModelessZoomForm();
            }

            // Detaches both activation subscribers so later ModuleActivated calls reach neither
            // hardware nor a closed presentation.
            if (m_scopeHardware != null)
            {
                OnActivationStatusChange -= new ModuleActivationStatusChange(m_scopeHardware.ScopeController_OnActivationStatusChange);
            }

            if (m_scopePresentation != null)
            {
                OnActivationStatusChange -= new ModuleActivationStatusChange(m_scopePresentation.ScopeController_OnActivationStatusChange);
            }            if (m_scopePresentation != null)
            {
                // After this presentation is null, so Control returns null and members that use
                // presentation without a check fail.
                m_scopePresentation.Close();
                m_scopePresentation = null;
            }
        }

        /// <summary>
        /// Returns true when there is no business layer; otherwise returns the business layer's
        /// result for opening the file, with child forms left open.
        /// </summary>
        public bool OpenFile(string fileName)
        {
            bool result = true;
            if (m_scopeBusiness != null)
            {
                // Passed as false so opening a file does not close child forms that are already
                // open.
                bool closeChildForms = false;
                result = m_scopeBusiness.OpenFiles(fileName, closeChildForms);
            }
            return result;
        }

        /// <summary>
        /// On activation, if the hardware has no known type yet, picks the currently attached scope
        /// and switches to it; if a type is known, pushes that type to the preset presentation. The
        /// activation event is raised for both activation and deactivation.
        /// </summary>
        public void ModuleActivated(bool isActivated)
        {
            if (isActivated)
            {
                if (m_scopeHardware != null)
                {
                    // An Unknown hardware type means no layer has been chosen yet, so this is the
                    // only activation path that triggers a switch.
                    if (m_scopeHardware.ScopeHardwareType == Common.Library.ScopeHardwareType.ScopeHardwareType_Unknown)
                    {
                        object serviceObj = Common.Library.ServiceBroker.GetService(typeof(IPeripheralManagerService));
                        if (serviceObj != null)
                        {
                            IPeripheralManagerService peripheralManager = (IPeripheralManagerService)serviceObj;
                            Common.Library.ScopeHardwareType scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_Unknown;
                            string scopeDeviceName = string.Empty;

                            // When no scope device is attached the type stays Unknown and the name
                            // empty, and the switch still runs with those values.
                            IPeripheralDevice pd = peripheralManager.GetPeripheralDevice(PeripheralCategory.Scope);
                            if (pd != null)
                            {
                                scopeDeviceName = pd.DeviceName;
                                switch (pd.DeviceType)
                                {
                                    case PeripheralDeviceType.DAQ_M2:
                                        scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_OBDELIA_M2;
                                        break;
                                    case PeripheralDeviceType.DAQ_M5:
                                        scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_M5;
                                        break;
                                    case PeripheralDeviceType.DAQ_M6:
                                        scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_M6;
                                        break;
                                    case PeripheralDeviceType.DAQ_M4:
                                    // Unlike the arrival and removal handlers, any unmapped device
                                    // type here falls back to M4 instead of Unknown.
                                    default:
                                        scopeHardwareType = Common.Library.ScopeHardwareType.ScopeHardwareType_M4;
                                        break;
                                }
                            }
                            // DeviceInitiated is not DeviceArrived, so SwitchHardwareLayer stops
                            // business and closes the hardware if it is open before switching.
                            m_deviceStatus = DeviceStatus.DeviceInitiated;
                            SwitchHardwareLayer(scopeHardwareType, scopeDeviceName);
                        }
                    }
                    else
                    {
                        if (m_presetPresentation != null)
                        {
                            // Keeps the preset view in step with the hardware type already in use.
                            m_presetPresentation.ScopeHardwareType = m_scopeHardware.ScopeHardwareType;
                        }
                    }
                }
            }

            // Raised for both true and false; subscribers are hardware and then presentation, as
            // wired in the constructor.
            if (OnActivationStatusChange != null)
            {
                OnActivationStatusChange(isActivated);
            }
        }
        /// <summary>
        /// Delegate type taking a single bool, matching the call in ModuleActivated.
        /// </summary>
        public event ModuleActivationStatusChange OnActivationStatusChange;

        /// <summary>
        /// Switches hardware layers through the switcher, using the device status set by the
        /// caller. Any status other than DeviceArrived first stops business and closes open
        /// hardware; the switch itself happens only if the hardware is not open afterwards. For
        /// example, an arrival while hardware is open changes nothing, while a removal closes the
        /// hardware and then switches.
        /// </summary>
        protected void SwitchHardwareLayer(Common.Library.ScopeHardwareType scopeHardwareType,
                                           string scopeDeviceName,
                                           bool bForceRemoval = false)
        {
            if (m_scopeHardwareSwitcher != null)
            {
                // Arrival skips the stop-and-close step so a working connection is not torn down
                // when another device appears.
                if (m_deviceStatus != DeviceStatus.DeviceArrived)
                {
                    if (m_scopeBusiness != null)
                    {
                        m_scopeBusiness.Stop();
                    }

                    if (m_scopeHardware != null)
                    {
                        if (m_scopeHardware.IsOpen())
                        {
                            // The instance type and force flag go to Close; force is true only on
                            // the removal path when no scope device remains.
                            m_scopeHardware.Close(m_instanceType, bForceRemoval);
                        }
                    }
                }

                if (m_scopeHardware != null)
                {
                    // Guards against switching layers while the current hardware is still open,
                    // which is the case after an arrival on open hardware or if Close left it
                    // open.
                    if (!m_scopeHardware.IsOpen())
                    {
                        m_scopeHardwareSwitcher.SwitchHardwareLayer(scopeHardwareType, scopeDeviceName);
                    }
                }
            }
        }

#region private member variables

        /// <summary>
        /// Set to null by Close; most members check it, but SetContextKey and the
        /// BreadcrumbTrailManager setter do not.
        /// </summary>
        private Dortatro.Scope.Presentation.Interfaces.IScopePresentation m_scopePresentation;
        /// <summary>
        /// Hub of the module: receives hardware and data events and raises the events consumed by
        /// presentation, hardware and data.
        /// </summary>
        Business.Interfaces.IScopeBusiness m_scopeBusiness;
        /// <summary>
        /// Same object as the static singleton when the full constructor received hardware;
        /// otherwise null.
        /// </summary>
        Hardware.Interface.IScopeHardware m_scopeHardware;
        private Data.Interfaces.IScopeData m_scopeData;
        /// <summary>
        /// Non-null only when the hardware object implements the switcher interface; every layer
        /// switch depends on it.
        /// </summary>
        Hardware.Interface.IScopeHardwareSwitcher m_scopeHardwareSwitcher;
        IPeripheralReprogramming m_peripheralReprogramming;
        IPeripheralCommunication m_peripheralCommunication;
        /// <summary>
        /// Static, so it is shared by every controller and overwritten by each constructor that
        /// receives non-null hardware.
        /// </summary>
        static Hardware.Interface.IScopeHardware m_singletonScopeHardware;
        /// <summary>
        /// Held so Close can detach the arrival and removal handlers from the same service
        /// instance.
        /// </summary>
        IPeripheralManagerService m_peripheralManager;
        /// <summary>
        /// Optional; receives hardware-layer changes and the current hardware type on activation.
        /// </summary>
        Dortatro.Scope.Presentation.Interfaces.IPresetPresentation m_presetPresentation;
        /// <summary>
        /// Passed to the hardware's Close when SwitchHardwareLayer closes the device.
        /// </summary>
        Common.Library.ScopeInstanceType m_instanceType;
        /// <summary>
        /// Written by the arrival, removal and activation paths just before SwitchHardwareLayer
        /// reads it to decide whether to stop and close first.
        /// </summary>
        DeviceStatus m_deviceStatus;
        #endregion  
    }
}
