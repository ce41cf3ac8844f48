/*
 * Presents one scope hardware object to the rest of the program while the driver behind it is
 * replaced to match the attached hardware type. CreateHardwareLayer builds a ScopeHardwareObdelia
 * for OBDELIA_M2 or a ScopeHardwareDortatro for M4, M5 and M6. It also keeps reprogramming and
 * communication views of that same driver, and rewires the driver's events to handlers that
 * re-raise them from this object, so consumers subscribe once and keep their handlers across
 * switches. Most members forward to the current driver and, when there is none, return a fixed
 * fallback such as an empty string, zero, null, false or Unknown. A ManualResetEvent links
 * Download to the layer switch: Download closes it, a final reprogramming status opens it, and
 * CreateHardwareLayer waits on it for up to ten seconds before dropping the old driver.
 */
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Data.Interfaces;
using Dortatro.Scope.Hardware.Interface;
using Dortatro.Scope.Hardware.Dortatro;                           // for ScopeHardareDortatro class
using Dortatro.Scope.Hardware.Obdelia;                              // for ScopeHardareObdelia class
using DortaTro.Interfaces.PeripheralManager;
using System.Collections.ObjectModel;                         // for ReadOnlyCollection
using System.Threading;
using System;

using PeripheralCategory = DortaTro.Interfaces.PeripheralManager.PeripheralCategory;


namespace Dortatro.Scope.Hardware
{
    /// <summary>
    /// Because this class implements IScopeHardware along with the reprogramming and communication
    /// interfaces it looks for on drivers, callers can hold it in place of a driver; its members
    /// keep almost no hardware state of their own and mostly read from or forward to the fields
    /// below.
    /// </summary>
    public class ScopeHardware : IScopeHardwareSwitcher, IScopeHardware, IScopeDataPlayback, IPeripheralReprogramming, IPeripheralCommunication
    {
        /// <summary>
        /// The type last passed to CreateHardwareLayer, including Unknown and NoHardware. Unlike
        /// the ScopeHardwareType property, it is kept even when no driver exists, and
        /// IsModuleHardwareType and CreateScopeSettings branch on it.
        /// </summary>
        private ScopeHardwareType   m_scopeHardwareType     = ScopeHardwareType.ScopeHardwareType_Unknown;
        /// <summary>
        /// The active driver. It is null after an Unknown request and for any type other than
        /// OBDELIA_M2, M4, M5 and M6; every forwarding member checks it for null first.
        /// </summary>
        private IScopeHardware      m_currentScopeHardware = null;

        /// <summary>
        /// The same object as m_currentScopeHardware, seen through the reprogramming interface. It
        /// is set only for OBDELIA_M2 and M6 and stays null if the driver does not implement the
        /// interface.
        /// </summary>
        private IPeripheralReprogramming m_currentPeripheralReprogramming = null;
        /// <summary>
        /// The same driver seen through the communication interface. It is set for every type
        /// except Unknown, but it is null whenever the driver is null or does not implement the
        /// interface.
        /// </summary>
        private IPeripheralCommunication m_currentPeripheralCommunication = null;

        // COPS reprogramming callback events
        public event PeripheralReprogrammingStatusEvent OnReprogrammingStatusEvent3;
        /// <summary>
        /// Re-raised with this object as sender by
        /// PeripheralReprogramming_OnPeripheralReprogrammingRequestEvent3, so it fires only while a
        /// reprogramming view is wired.
        /// </summary>
        public event PeripheralReprogrammingRequestEvent OnPeripheralReprogrammingRequestEvent3;

        // RPM module specific
        public event EventHandler<PeripheralCommunicationEventArgs> PeripheralCommState;

        /// <summary>
        /// Gate between Download and CreateHardwareLayer. Signaled means no download is pending.
        /// Download resets it, PeripheralReprogramming_OnReprogrammingStatusEvent3 sets it again on
        /// any state other than InProgress, and CreateHardwareLayer waits on it before it drops the
        /// driver.
        /// </summary>
        private ManualResetEvent downloadFinishedEvent;


        public ScopeHardware()
        {
            // Created signaled so that the CreateHardwareLayer call below, and any switch made
            // before the first Download, does not block.
            downloadFinishedEvent = new ManualResetEvent(true);

            // create hardware layer to get started
            //
            ScopeHardwareType scopeHardwareType = ScopeHardwareType.ScopeHardwareType_Unknown;
            // An Unknown request creates no driver, so a new object returns the fallback values
            // until SwitchHardwareLayer picks a real type. No handler can be attached to
            // OnHardwareLayerChanged yet, so this first change reaches no one.
            this.CreateHardwareLayer(scopeHardwareType, string.Empty);
        }


        /// <summary>
        /// Raised at the end of each CreateHardwareLayer run that gets past the same-type check,
        /// carrying the requested type, after the new driver is wired. Because that check needs an
        /// existing driver, repeated Unknown or NoHardware requests raise it every time.
        /// </summary>
        public event HardwareLayerChanged OnHardwareLayerChanged;


        /// <summary>
        /// Settings changes go to the active driver only; without a driver they are dropped and are
        /// not replayed to a driver created later.
        /// </summary>
        public void ScopeBusiness_OnScopeSettingsChangeEvent(Object scopeGraphBusiness, ScopeSettingsChangeEventArgs eventArgs)
        {
            if (this.m_currentScopeHardware != null)
            {
                this.m_currentScopeHardware.ScopeBusiness_OnScopeSettingsChangeEvent(scopeGraphBusiness, eventArgs);
            }
        }


        /// <summary>
        /// The activation state is forwarded only to the current driver, so a driver created
        /// afterwards does not learn the last state from this object.
        /// </summary>
        public void ScopeController_OnActivationStatusChange(bool isActivated)
        {
            if (this.m_currentScopeHardware != null)
            {
                this.m_currentScopeHardware.ScopeController_OnActivationStatusChange(isActivated);
            }
        }

        #region IScopeHardware Interface

        public event UpdateWaveformValues OnUpdateWaveformValues;


        /// <summary>
        /// The firmware and version strings below all come from the driver and fall back to an
        /// empty string when no driver exists.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                if (this.m_currentScopeHardware == null)
                { return String.Empty; }

                return this.m_currentScopeHardware.FirmwareVersion;
            }
        }

        public string M4pFPGAFirmwareVersion
        {
            get
            {
                if (m_currentScopeHardware == null)
                { return String.Empty; }

                return m_currentScopeHardware.M4pFPGAFirmwareVersion;
            }
        }

        public string EZFirmwareVersion
        {
            get
            {
                if (this.m_currentScopeHardware == null)
                { return String.Empty; }

                return this.m_currentScopeHardware.EZFirmwareVersion;
            }
        }


        public string HardwareVersion
        {
            get
            {
                if (this.m_currentScopeHardware != null)
                { return this.m_currentScopeHardware.HardwareVersion; }

                // Same empty-string fallback as the firmware versions, written as a literal.
                return "";
            }
        }

        public double UpdateTimeSegment
        {
            get
            { return 0.0; }

            set
            {
            }
        }

        /// <summary>
        /// Reads and writes go only to the current driver. A value set before a layer switch stays
        /// with the dropped driver, and the new driver starts from its own value; without a driver
        /// the getter returns position 0 and the setter discards the value.
        /// </summary>
        public BufferPosition BufferPosition
        {
            get
            {
                if (this.m_currentScopeHardware != null)
                { return this.m_currentScopeHardware.BufferPosition; }

                return new BufferPosition(0);
            }
            set
            {
                if (this.m_currentScopeHardware != null)
                { this.m_currentScopeHardware.BufferPosition = value; }
            }
        }

        /// <summary>
        /// Follows the same rules as BufferPosition: zero without a driver, and a value set here
        /// does not carry over to the next driver.
        /// </summary>
        public BufferPosition FrameSize
        {
            get
            {
                if (this.m_currentScopeHardware != null)
                { return this.m_currentScopeHardware.FrameSize; }

                return new BufferPosition(0);
            }
            set
            {
                if (this.m_currentScopeHardware != null)
                { this.m_currentScopeHardware.FrameSize = value; }
            }
        }

        /// <summary>
        /// Read-only view of the driver's buffer size; position 0 when no driver exists.
        /// </summary>
        public BufferPosition BufferSize
        {
            get
            {
                if (this.m_currentScopeHardware != null)
                { return this.m_currentScopeHardware.BufferSize; }

                return new BufferPosition(0);
            }
        }

        /// <summary>
        /// Read from the driver, not from m_scopeHardwareType. It is Unknown whenever no driver
        /// object exists, even after a OBDELIA_M2 or module type was requested.
        /// </summary>
        public ScopeHardwareType ScopeHardwareType
        {
            get
            {
                // Reports the type the driver itself returns, which CreateHardwareLayer also
                // compares against to decide whether a switch is needed.
                if (this.m_currentScopeHardware != null)
                    return this.m_currentScopeHardware.ScopeHardwareType;

                return ScopeHardwareType.ScopeHardwareType_Unknown;
            }
        }

        /// <summary>
        /// Write-only pass-through. The list reaches only the driver current at the time of the
        /// assignment, so after a layer switch it has to be assigned again for the new driver to
        /// get it.
        /// </summary>
        public WaveformBufferList WaveformBufferList
        {
            set
            {
                if (this.m_currentScopeHardware != null)
                { this.m_currentScopeHardware.WaveformBufferList = value; }
            }
        }

        //REPROGRAMMING METHODS: Some of these assume that AP Client program has left the scope instance open
        //       during the reprogramming connection.
        public ReadOnlyCollection<PeripheralReprogrammingFile> GetFilesToReprogram(bool forceDownloadOfAllFiles)
        {
            // Returns null, not an empty collection, when no reprogramming view exists (every type
            // except OBDELIA_M2 and M6), so callers must check for null.
            if (this.m_currentPeripheralReprogramming != null)
                return this.m_currentPeripheralReprogramming.GetFilesToReprogram(forceDownloadOfAllFiles);

            return null;
        }

        public PeripheralDeviceType DeviceType
        {
            get 
            {
                // Unknown is returned whenever no reprogramming view is wired, even if a scope
                // driver is active.
                if (this.m_currentPeripheralReprogramming != null)
                    return this.m_currentPeripheralReprogramming.DeviceType;

                return PeripheralDeviceType.Unknown;
            }
        }


        public PeripheralCategory PeripheralCategory
        {
            get
            {
                if (this.m_currentPeripheralReprogramming != null)
                    return this.m_currentPeripheralReprogramming.PeripheralCategory;

                // Falls back to Scope, the same category Open asks the peripheral manager about,
                // rather than to an unknown value.
                return PeripheralCategory.Scope;
            }
        }

        /// <summary>
        /// Like the other On... events here, these are raised only by the relay handlers below,
        /// with this object as sender, while the current driver raises its own copy.
        /// </summary>
        public event UpdateDigitalValues OnUpdateDigitalValues;

        public event UpdateRpmValues OnUpdateRpmValues;

        public event UpdateIgnitionDigitalValues OnUpdateIgnitionDigitalValues;

        public event OpenHardware OnOpenHardware;

        public event CloseHardware OnCloseHardware;

        public event StartRecording OnStartRecording;

        public event StopRecording OnStopRecording;

        public event StartManualSnapshot OnStartManualSnapshot;

        public event EndManualSnapshot OnEndManualSnapshot;

        public event AbortManualSnapshot OnAbortManualSnapshot;

        public event StartManualThreshold OnStartManualThreshold;

        public event StopManualThreshold OnStopManualThreshold;

        public event ManualThresholdData OnManualThresholdData;

        public event ProbeCalibrationUpdate OnProbeCalibrationUpdate;

        // OnZoomProgressPercent is an expiremental Scope module feature that is being implemented through the ScopeHardware layer
        public event ZoomProgressPercent OnZoomProgressPercent;


        /// <summary>
        /// Each Request method passes straight to the driver and does nothing when there is none.
        /// </summary>
        public void RequestUpdateWaveformValues()
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.RequestUpdateWaveformValues(); }
        }


        public void RequestUpdateDigitalValues()
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.RequestUpdateDigitalValues(); }
        }

        public void RequestUpdateRpmValues()
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.RequestUpdateRpmValues(); }
        }


        public void RequestUpdateBufferValues()
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.RequestUpdateBufferValues(); }
        }

        public OpenStatus Open(ScopeInstanceType scopeInstanceType)
        {
            // The value returned when no driver exists after the device check below.
            OpenStatus openStatus = OpenStatus.NoHardware;

            // If the service cannot be found, the device check is skipped and the current driver,
            // if any, is opened as it is.
            IPeripheralManagerService peripheralManagerService = ServiceBroker.GetService(typeof(IPeripheralManagerService)) as IPeripheralManagerService;
            if (peripheralManagerService != null)
            {
                // Is there any type of scope hardware attached?
                IPeripheralDevice peripheralDevice = peripheralManagerService.GetPeripheralDevice(PeripheralCategory.Scope);
                // With no scope device attached, the switch to Unknown unsubscribes and drops the
                // driver and raises OnHardwareLayerChanged, so the null check below fails and
                // NoHardware is returned. For example, with an M6 driver active and the device
                // gone, Open returns NoHardware and leaves no driver behind. Open never creates a
                // driver itself.
                if (peripheralDevice == null)
                    this.SwitchHardwareLayer(ScopeHardwareType.ScopeHardwareType_Unknown, string.Empty);
            }

            if (this.m_currentScopeHardware != null)
                openStatus = this.m_currentScopeHardware.Open(scopeInstanceType);

            return openStatus;
        }


        /// <summary>
        /// Forwards only; the driver stays in place after closing, and only CreateHardwareLayer
        /// replaces it.
        /// </summary>
        public void Close(ScopeInstanceType scopeInstanceType, bool powerOff)
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.Close(scopeInstanceType, powerOff); }
        }


        public void Suspend()
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.Suspend(); }
        }


        public void Resume()
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.Resume(); }
        }


        public bool IsOpen()
        {
            // False is also the answer when no driver exists, the same as IsRecording and
            // IsPlaying below.
            bool isOpen = false;

            if (this.m_currentScopeHardware != null)
                isOpen = this.m_currentScopeHardware.IsOpen();

            return isOpen;
        }


        public void StartRecording()
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.StartRecording(); }
        }


        public void StopRecording()
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.StopRecording(); }
        }


        public bool IsRecording()
        {
            bool isRecording = false;

            if (this.m_currentScopeHardware != null)
                isRecording = this.m_currentScopeHardware.IsRecording();

            return isRecording;
        }


        public bool IsPlaying()
        {
            bool isPlaying = false;

            if (this.m_currentScopeHardware != null)
                isPlaying = this.m_currentScopeHardware.IsPlaying();

            return isPlaying;
        }


        /// <summary>
        /// percentAfter is handed to the driver unchanged, with no range check here.
        /// </summary>
        public void StartManualShapshot(int percentAfter)
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.StartManualShapshot(percentAfter); }
        }


        public void EndManualShapshot(bool abort)
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.EndManualShapshot(abort); }
        }


        public void DoAutomaticThreshold(TraceId traceId, out ThresholdValue value1, out ThresholdValue value2, out ThresholdSlope slope)
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.DoAutomaticThreshold(traceId, out value1, out value2, out slope); }
            else
            {
                // Out parameters must be assigned on every path, so without a driver both values
                // are zero and the slope is Down.
                value1 = new ThresholdValue(0.0f);
                value2 = new ThresholdValue(0.0f);
                slope = new ThresholdSlope(ThresholdSlope.ThresholdSlopeType.Down);
            }
        }


        public void StartManualThreshold(TraceId traceId)
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.StartManualThreshold(traceId); }
        }


        public void StopManualThreshold()
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.StopManualThreshold(); }
        }


        public void ResetDigitalMinMaxValues()
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.ResetDigitalMinMaxValues(); }
        }


        public void ProbeCalibration(TraceId traceId)
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.ProbeCalibration(traceId); }
        }


        public TraceScale FindBestScale(TraceId traceId, out float min, out float max)
        {
            // Both outs are zeroed first because the null path has to assign them; on the driver
            // path the call overwrites them.
            min = 0;
            max = 0;

            if (this.m_currentScopeHardware != null)
                return this.m_currentScopeHardware.FindBestScale(traceId, out min, out max);

            // A null scale signals that there is no driver; min and max stay 0.
            return null;
        }

        #endregion IScopeHardware Interface


        /// <summary>
        /// Reads the stored type, not the driver's. It stays correct while no driver object exists,
        /// for example after a OBDELIA_M2 request.
        /// </summary>
        public bool IsModuleHardwareType()
        {
            // True only for M4, M5 and M6; OBDELIA_M2, Unknown, NoHardware and any other type give
            // false. CreateHardwareLayer calls this after storing the new type, so there it
            // classifies the requested type, not the previous one.
            bool isModuleHardwareType = false;

            if ((this.m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4)
            || (this.m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5)
            || (this.m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6))
                isModuleHardwareType = true;

            return isModuleHardwareType;
        }


        /// <summary>
        /// Playback start and stop go to the driver only; the matching OnStartPlaying and
        /// OnStopPlaying events come back through the relay handlers.
        /// </summary>
        public void StartPlaying()
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.StartPlaying(); }
        }


        public void StopPlaying()
        {
            if (this.m_currentScopeHardware != null)
            { this.m_currentScopeHardware.StopPlaying(); }
        }


        #region IScopeDataPlayback Interface

        /// <summary>
        /// With a driver present, the driver builds the settings. Otherwise the settings come from
        /// the last requested type: M4, M5 and M6 use the Verus settings, OBDELIA_M2 uses the Verdict
        /// settings, and anything else falls back to Verus settings for M4.
        /// </summary>
        public ScopeSettings CreateScopeSettings(ScopeType scopeType, PressureUnits pressureUnits, VacuumUnits vacuumUnits, TemperatureUnits temperatureUnits)
        {
            // With a driver present, the stored type plays no part in the result.
            if (this.m_currentScopeHardware != null)
                return m_currentScopeHardware.CreateScopeSettings(scopeType, pressureUnits, vacuumUnits, temperatureUnits);

            ScopeSettings scopeSettings;
            if (IsModuleHardwareType())
            {
                ScopeSettingsVerus scopeSettingsVerus = new ScopeSettingsVerus();
                scopeSettings = scopeSettingsVerus.CreateScopeSettings(this.m_scopeHardwareType, scopeType, pressureUnits, vacuumUnits, temperatureUnits);
            }
            else if (this.m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2)
            {
                ScopeSettingsVerdict scopeSettingsVerdict = new ScopeSettingsVerdict();
                scopeSettings = scopeSettingsVerdict.CreateScopeSettings(this.m_scopeHardwareType, scopeType, pressureUnits, vacuumUnits, temperatureUnits);
            }
            else // give it a scope settings class type
            {
                // Reached for Unknown, NoHardware and any other type without a branch of its own.
                // For example, after a switch to NoHardware no driver exists, IsModuleHardwareType
                // is false, and M4, not NoHardware, is passed to the Verus builder.
                ScopeSettingsVerus scopeSettingsVerus = new ScopeSettingsVerus();
                scopeSettings = scopeSettingsVerus.CreateScopeSettings(ScopeHardwareType.ScopeHardwareType_M4, scopeType, pressureUnits, vacuumUnits, temperatureUnits);
            }

            return scopeSettings;
        }

        #endregion IScopeDataPlayback Interface


        public WaveformList GetWaveforms(GetWaveformReadType readType)
        {
            // Null, not an empty list, when no driver exists.
            if (this.m_currentScopeHardware != null)
                return this.m_currentScopeHardware.GetWaveforms(readType);

            return null;
        }


        /// <summary>
        /// The gate is reset before Download is called, so a final status event raised during the
        /// call can set it again without being undone by a Reset that comes afterwards.
        /// </summary>
        public bool Download()
        {
            if (this.m_currentPeripheralReprogramming != null)
            {
                // lock down until download is complete
                this.downloadFinishedEvent.Reset();

                // If Download returns false or no final status ever arrives, the gate stays reset,
                // and the next CreateHardwareLayer waits the full ten seconds before it proceeds.
                return this.m_currentPeripheralReprogramming.Download();
            }

            // Without a reprogramming view the gate is left untouched, so a later layer switch
            // does not wait.
            return false;
        }


        /// <summary>
        /// Does not touch the gate itself; the gate reopens only when the driver reports a state
        /// other than InProgress through the status event.
        /// </summary>
        public void DownloadAbort()
        {
            if (this.m_currentPeripheralReprogramming != null)
            { this.m_currentPeripheralReprogramming.DownloadAbort(); }
        }


        // the event OnHardwareLayerChanged will be fired if the the ScopeHardware
        // object is no longer valid after this call and will need to be recreated.
        public void SwitchHardwareLayer(ScopeHardwareType newScopeHardareType, string newScopeDeviceName)
        {
            // Public entry to CreateHardwareLayer. Asking again for the type the current driver
            // already reports changes nothing and raises no event.
            this.CreateHardwareLayer(newScopeHardareType, newScopeDeviceName);
        }


        /// <summary>
        /// Relayed from the driver; it does not open the download gate, which only the
        /// reprogramming status handler does.
        /// </summary>
        public event EventHandler               DownloadCompleted;
        public event StartPlaying               OnStartPlaying;
        public event StopPlaying                OnStopPlaying;
        public event UpdateBufferValues         OnUpdateBufferValues;


        #region Private Methods

        /// <summary>
        /// Replaces the driver behind this object. The steps run in this order: skip if the type
        /// already matches, wait for any download, unwire the old driver, clear the fields, build
        /// and wire the new one, then notify. Types other than OBDELIA_M2, M4, M5 and M6 leave
        /// every driver field null.
        /// </summary>
        protected void CreateHardwareLayer(ScopeHardwareType scopeHardwareType, string scopeDeviceName)
        {
            // The check compares against the type the driver reports, so it can skip only when a
            // driver exists; requests for Unknown or NoHardware always run the whole switch.
            if ((this.m_currentScopeHardware != null) && (this.m_currentScopeHardware.ScopeHardwareType == scopeHardwareType))
                return;  // already have the correct object

            // make sure no downloading is underway!  Wait at most 10 secs...
            //
            this.downloadFinishedEvent.WaitOne(10000);
            // The result of the ten-second WaitOne above is ignored, so a stalled download does
            // not stop the switch. Setting the event afterwards reopens the gate, so later
            // switches do not wait again for a download that belonged to the driver being dropped.
            this.downloadFinishedEvent.Set();   // release the semaphore
            

            // unsubscribe to the creation events if the object has them
            //
            UnsubscribeToEvents();


            // The fields are cleared only after UnsubscribeToEvents, which reads them. Clearing
            // them first would leave the old driver's events still calling this object's handlers.
            this.m_currentScopeHardware = null;
            this.m_currentPeripheralReprogramming = null;
            this.m_currentPeripheralCommunication = null;

            // Stored before the driver is built so that IsModuleHardwareType, just below, sees the
            // requested type.
            this.m_scopeHardwareType = scopeHardwareType;

            // now create the new ScopeHardwareLayer to drive the type of scope hardware attached
            //
            if (this.m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2)
                this.m_currentScopeHardware = new ScopeHardwareObdelia(scopeHardwareType, scopeDeviceName);
            else if (IsModuleHardwareType())
                this.m_currentScopeHardware = new ScopeHardwareDortatro(scopeHardwareType, scopeDeviceName);
            // Reprogramming is wired only for OBDELIA_M2 and M6. For any other type
            // GetFilesToReprogram returns null, Download returns false, and the reprogramming
            // events never arrive. The 'as' cast leaves the field null if the driver does not
            // implement the interface.
            if ((scopeHardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2) ||  
                (scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6))  // Scope and RPM modules have CyProgrammer in client
                this.m_currentPeripheralReprogramming = this.m_currentScopeHardware as IPeripheralReprogramming;
            // An as cast on a null driver gives null, so for NoHardware or any other type without
            // a driver this field stays null. SubscribeToEvents then runs, but every guard in it
            // fails and nothing is wired.
            if (scopeHardwareType != ScopeHardwareType.ScopeHardwareType_Unknown) // PDCOMMS will handle comm state events in non-client services
                this.m_currentPeripheralCommunication = this.m_currentScopeHardware as IPeripheralCommunication;

            // Only subscribe to events if a device hardware object has been created
            if (scopeHardwareType != ScopeHardwareType.ScopeHardwareType_Unknown)
            {
                // subscribe to new object events
                this.SubscribeToEvents();
            }


            // set the private data member for this class
            //
            if ((scopeHardwareType != ScopeHardwareType.ScopeHardwareType_Unknown) && (scopeHardwareType != ScopeHardwareType.ScopeHardwareType_NoHardware))
                this.m_scopeHardwareType = scopeHardwareType;

            // Fire the event to notify of the change...
            //
            if (this.OnHardwareLayerChanged != null)
                this.OnHardwareLayerChanged(this, new HardwareLayerChangedEventArgs(scopeHardwareType));
        }


        /// <summary>
        /// Wires three independent groups, each guarded by its own field. Every line here has to be
        /// mirrored in UnsubscribeToEvents; otherwise a dropped driver would keep calling this
        /// object's handlers and re-raising its events after a switch.
        /// </summary>
        protected void SubscribeToEvents()
        {
            if (this.m_currentScopeHardware != null)
            {
                // Each driver event is bound to a handler on this instance that re-raises the
                // matching event of this object.
                this.m_currentScopeHardware.OnUpdateWaveformValues      += new UpdateWaveformValues(this.ScopeHardware_OnUpdateWaveformValues);
                this.m_currentScopeHardware.OnUpdateDigitalValues       += new UpdateDigitalValues(this.ScopeHardware_OnUpdateDigitalValues);
                this.m_currentScopeHardware.OnUpdateRpmValues           += new UpdateRpmValues(this.ScopeHardware_OnUpdateRpmValues);
                this.m_currentScopeHardware.OnUpdateIgnitionDigitalValues += new UpdateIgnitionDigitalValues(this.ScopeHardware_OnUpdateIgnitionDigitalValues);
                this.m_currentScopeHardware.OnOpenHardware              += new OpenHardware(this.ScopeHardware_OnOpenHardware);
                this.m_currentScopeHardware.OnCloseHardware             += new CloseHardware(this.ScopeHardware_OnCloseHardware);
                this.m_currentScopeHardware.OnStartRecording            += new StartRecording(this.ScopeHardware_OnStartRecording);
                this.m_currentScopeHardware.OnStopRecording             += new StopRecording(this.ScopeHardware_OnStopRecording);
                this.m_currentScopeHardware.OnStartManualSnapshot       += new StartManualSnapshot(this.ScopeHardware_OnStartManualSnapshot);
                this.m_currentScopeHardware.OnEndManualSnapshot         += new EndManualSnapshot(this.ScopeHardware_OnEndManualSnapshot);
                this.m_currentScopeHardware.OnAbortManualSnapshot       += new AbortManualSnapshot(this.ScopeHardware_OnAbortManualSnapshot);
                this.m_currentScopeHardware.OnStartManualThreshold      += new StartManualThreshold(this.ScopeHardware_OnStartManualThreshold);
                this.m_currentScopeHardware.OnStopManualThreshold       += new StopManualThreshold(this.ScopeHardware_OnStopManualThreshold);
                this.m_currentScopeHardware.OnManualThresholdData       += new ManualThresholdData(this.ScopeHardware_OnManualThresholdData);
                this.m_currentScopeHardware.OnProbeCalibrationUpdate    += new ProbeCalibrationUpdate(this.ScopeHardware_OnProbeCalibrationUpdate);
                this.m_currentScopeHardware.OnZoomProgressPercent       += new ZoomProgressPercent(this.ScopeHardware_OnZoomProgressPercent);
                this.m_currentScopeHardware.DownloadCompleted           += new EventHandler(this.ScopeHardware_OnDownloadCompleted);
                this.m_currentScopeHardware.OnStartPlaying              += new StartPlaying(this.ScopeHardware_OnStartPlaying);
                this.m_currentScopeHardware.OnStopPlaying               += new StopPlaying(this.ScopeHardware_OnStopPlaying);
                this.m_currentScopeHardware.OnUpdateBufferValues        += new UpdateBufferValues(this.ScopeHardware_OnUpdateBufferValues);
            }

            // COPS peripheral reprogramming events
            if (this.m_currentPeripheralReprogramming != null)
            {
                // Only OBDELIA_M2 and M6 drivers that implement the reprogramming interface reach
                // this block.
                this.m_currentPeripheralReprogramming.OnPeripheralReprogrammingRequestEvent3 += new PeripheralReprogrammingRequestEvent(this.PeripheralReprogramming_OnPeripheralReprogrammingRequestEvent3);
                this.m_currentPeripheralReprogramming.OnReprogrammingStatusEvent3 += new PeripheralReprogrammingStatusEvent(this.PeripheralReprogramming_OnReprogrammingStatusEvent3);
            }

            // Peripheral communication events
            if (this.m_currentPeripheralCommunication != null)
            {
                // Comm-state events come through the communication view even for types that get no
                // reprogramming view.
                this.m_currentPeripheralCommunication.PeripheralCommState += new EventHandler<PeripheralCommunicationEventArgs>(this.PeripheralCommunication_PeripheralCommState);
            }
        }


        // NOTE: we are technically using two layers for the eventing process (for both the newly created object and
        // the application that consumes the events from this object).
        protected void UnsubscribeToEvents()
        {
            // Removing a newly created delegate works because delegates compare equal when they
            // have the same target and method. Each removal must match a subscription line in
            // SubscribeToEvents exactly.
            if (this.m_currentScopeHardware != null)
            {
                this.m_currentScopeHardware.OnUpdateWaveformValues      -= new UpdateWaveformValues(this.ScopeHardware_OnUpdateWaveformValues);
                this.m_currentScopeHardware.OnUpdateDigitalValues       -= new UpdateDigitalValues(this.ScopeHardware_OnUpdateDigitalValues);
                this.m_currentScopeHardware.OnUpdateRpmValues           -= new UpdateRpmValues(this.ScopeHardware_OnUpdateRpmValues);
                this.m_currentScopeHardware.OnUpdateIgnitionDigitalValues -= new UpdateIgnitionDigitalValues(this.ScopeHardware_OnUpdateIgnitionDigitalValues);
                this.m_currentScopeHardware.OnOpenHardware              -= new OpenHardware(this.ScopeHardware_OnOpenHardware);
                this.m_currentScopeHardware.OnCloseHardware             -= new CloseHardware(this.ScopeHardware_OnCloseHardware);
                this.m_currentScopeHardware.OnStartRecording            -= new StartRecording(this.ScopeHardware_OnStartRecording);
                this.m_currentScopeHardware.OnStopRecording             -= new StopRecording(this.ScopeHardware_OnStopRecording);
                this.m_currentScopeHardware.OnStartManualSnapshot       -= new StartManualSnapshot(this.ScopeHardware_OnStartManualSnapshot);
                this.m_currentScopeHardware.OnEndManualSnapshot         -= new EndManualSnapshot(this.ScopeHardware_OnEndManualSnapshot);
                this.m_currentScopeHardware.OnAbortManualSnapshot       -= new AbortManualSnapshot(this.ScopeHardware_OnAbortManualSnapshot);
                this.m_currentScopeHardware.OnStartManualThreshold      -= new StartManualThreshold(this.ScopeHardware_OnStartManualThreshold);
                this.m_currentScopeHardware.OnStopManualThreshold       -= new StopManualThreshold(this.ScopeHardware_OnStopManualThreshold);
                this.m_currentScopeHardware.OnManualThresholdData       -= new ManualThresholdData(this.ScopeHardware_OnManualThresholdData);
                this.m_currentScopeHardware.OnProbeCalibrationUpdate -= new ProbeCalibrationUpdate(this.ScopeHardware_OnProbeCalibrationUpdate);
                this.m_currentScopeHardware.OnZoomProgressPercent       -= new ZoomProgressPercent(this.ScopeHardware_OnZoomProgressPercent);
                this.m_currentScopeHardware.DownloadCompleted           -= new EventHandler(this.ScopeHardware_OnDownloadCompleted);
                this.m_currentScopeHardware.OnStartPlaying              -= new StartPlaying(this.ScopeHardware_OnStartPlaying);
                this.m_currentScopeHardware.OnStopPlaying               -= new StopPlaying(this.ScopeHardware_OnStopPlaying);
                this.m_currentScopeHardware.OnUpdateBufferValues        -= new UpdateBufferValues(this.ScopeHardware_OnUpdateBufferValues);
            }

            // Guarded by the same field that controlled the subscription, so a driver that never
            // got reprogramming handlers is not touched here.
            if (this.m_currentPeripheralReprogramming != null)
            {
                this.m_currentPeripheralReprogramming.OnPeripheralReprogrammingRequestEvent3 -= new PeripheralReprogrammingRequestEvent(this.PeripheralReprogramming_OnPeripheralReprogrammingRequestEvent3);
                this.m_currentPeripheralReprogramming.OnReprogrammingStatusEvent3 -= new PeripheralReprogrammingStatusEvent(this.PeripheralReprogramming_OnReprogrammingStatusEvent3);
            }

            // Mirrors the communication subscription; it runs before the field is cleared in
            // CreateHardwareLayer.
            if (this.m_currentPeripheralCommunication != null)
            {
                this.m_currentPeripheralCommunication.PeripheralCommState -= new EventHandler<PeripheralCommunicationEventArgs>(this.PeripheralCommunication_PeripheralCommState);
            }
        }

        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Every relay handler below swaps the driver's sender for this object, so consumers see
        /// the same sender across layer switches. Nothing is raised when no one has subscribed.
        /// </summary>
        protected void ScopeHardware_OnUpdateWaveformValues(object scopeHardware, WaveformUpdateEventArgs eventArgs)
        {
            if (this.OnUpdateWaveformValues != null)
                this.OnUpdateWaveformValues(this, eventArgs);
        }


        protected void ScopeHardware_OnUpdateDigitalValues(object scopeHardware, DigitalUpdateEventArgs eventArgs)
        {
            if (this.OnUpdateDigitalValues != null)
                this.OnUpdateDigitalValues(this, eventArgs);
        }


        protected void ScopeHardware_OnUpdateRpmValues(object scopeHardware, RpmUpdateEventArgs eventArgs)
        {
            if (this.OnUpdateRpmValues != null)
                this.OnUpdateRpmValues(this, eventArgs);
        }


        protected void ScopeHardware_OnUpdateIgnitionDigitalValues(object scopeHardware, IgnitionDigitalUpdateEventArgs eventArgs)
        {
            if (this.OnUpdateIgnitionDigitalValues != null)
                this.OnUpdateIgnitionDigitalValues(this, eventArgs);
        }


        protected void ScopeHardware_OnOpenHardware(object scopeHardware, ScopeInstanceEventArgs eventArgs)
        {
            if (this.OnOpenHardware != null)
                this.OnOpenHardware(this, eventArgs);
        }


        protected void ScopeHardware_OnCloseHardware(object scopeHardware, ScopeInstanceEventArgs eventArgs)
        {
            if (this.OnCloseHardware != null)
                this.OnCloseHardware(this, eventArgs);
        }


        /// <summary>
        /// Recording, snapshot and threshold notifications follow the same relay pattern and pass
        /// the driver's event args through unchanged.
        /// </summary>
        protected void ScopeHardware_OnStartRecording(object scopeHardware, EventArgs eventArgs)
        {
            if (this.OnStartRecording != null)
                this.OnStartRecording(this, eventArgs);
        }


        protected void ScopeHardware_OnStopRecording(object scopeHardware, EventArgs eventArgs)
        {
            if (this.OnStopRecording != null)
                this.OnStopRecording(this, eventArgs);
        }


        protected void ScopeHardware_OnStartManualSnapshot(object scopeHardware, EventArgs eventArgs)
        {
            if (this.OnStartManualSnapshot != null)
                this.OnStartManualSnapshot(this, eventArgs);
        }


        protected void ScopeHardware_OnEndManualSnapshot(object scopeHardware, EventArgs eventArgs)
        {
            if (this.OnEndManualSnapshot != null)
                this.OnEndManualSnapshot(this, eventArgs);
        }


        protected void ScopeHardware_OnAbortManualSnapshot(object scopeHardware, EventArgs eventArgs)
        {
            if (this.OnAbortManualSnapshot != null)
                this.OnAbortManualSnapshot(this, eventArgs);
        }


        protected void ScopeHardware_OnStartManualThreshold(object scopeHardware, EventArgs eventArgs)
        {
            if (this.OnStartManualThreshold != null)
                this.OnStartManualThreshold(this, eventArgs);
        }


        protected void ScopeHardware_OnStopManualThreshold(object scopeHardware, EventArgs eventArgs)
        {
            if (this.OnStopManualThreshold != null)
                this.OnStopManualThreshold(this, eventArgs);
        }


        protected void ScopeHardware_OnManualThresholdData(object sender, ManualThresholdEventArgs eventArgs)
        {
            if (this.OnManualThresholdData != null)
                this.OnManualThresholdData(this, eventArgs);
        }


        protected void ScopeHardware_OnProbeCalibrationUpdate(object scopeHardware, ProbeCalibrationUpdateEventArgs eventArgs)
        {
            if (this.OnProbeCalibrationUpdate != null)
                this.OnProbeCalibrationUpdate(this, eventArgs);
        }


        /// <summary>
        /// Only re-raises the notification; the download gate is not opened here.
        /// </summary>
        protected void ScopeHardware_OnDownloadCompleted(object scopeHardwawre, EventArgs eventArgs)
        {
            if (this.DownloadCompleted != null)
                this.DownloadCompleted(this, eventArgs);
        }


        protected void ScopeHardware_OnStartPlaying(object scopeData, EventArgs eventArgs)
        {
            if (this.OnStartPlaying != null)
                this.OnStartPlaying(this, eventArgs);
        }


        protected void ScopeHardware_OnStopPlaying(object scopeData, EventArgs eventArgs)
        {
            if (this.OnStopPlaying != null)
                this.OnStopPlaying(this, eventArgs);
        }


        protected void ScopeHardware_OnUpdateBufferValues(object scopeData, UpdateBufferValuesEventArgs eventArgs)
        {
            if (this.OnUpdateBufferValues != null)
                this.OnUpdateBufferValues(this, eventArgs);
        }


        /// <summary>
        /// This event type carries no sender, so only the percentage is passed on, unchanged.
        /// </summary>
        protected void ScopeHardware_OnZoomProgressPercent(int percent)
        {
            if (this.OnZoomProgressPercent != null)
                this.OnZoomProgressPercent(percent);
        }


        /// <summary>
        /// Re-raises the reprogramming request with this object as sender.
        /// </summary>
        protected void PeripheralReprogramming_OnPeripheralReprogrammingRequestEvent3(object peripheral, PeripheralReprogrammingRequestEventArgs eventArgs)
        {
            if (this.OnPeripheralReprogrammingRequestEvent3 != null)
                this.OnPeripheralReprogrammingRequestEvent3(this, eventArgs);
        }


        protected void PeripheralReprogramming_OnReprogrammingStatusEvent3(object peripheral, PeripheralReprogrammingStatusEventArgs eventArgs)
        {
            // The gate is opened inside this subscriber check, so if nothing is subscribed to
            // OnReprogrammingStatusEvent3 it stays reset, and the next layer switch waits the full
            // ten seconds.
            if (this.OnReprogrammingStatusEvent3 != null)
            {
                // Subscribers run before the gate opens, so a CreateHardwareLayer waiting on
                // another thread cannot drop the driver until they return. Any state other than
                // InProgress, such as complete or abort, then sets the gate.
                this.OnReprogrammingStatusEvent3(this, eventArgs);

                // for "complete" or "abort" release the download file object
                if (eventArgs.State != PeripheralReprogrammingState.InProgress)
                    this.downloadFinishedEvent.Set();
            }
        }


        /// <summary>
        /// Unlike the other relays, this handler passes the original sender through instead of
        /// replacing it with this object.
        /// </summary>
        protected void PeripheralCommunication_PeripheralCommState(object sender, PeripheralCommunicationEventArgs eventArgs)
        {
            if (this.PeripheralCommState != null)
                this.PeripheralCommState(sender, eventArgs);
        }

        #endregion Event Handlers
    }
}
