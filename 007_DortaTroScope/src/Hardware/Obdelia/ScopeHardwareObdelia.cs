/*
 * Adapts one OBDELIA device to the scope-hardware, playback and peripheral interfaces. It turns
 * calls from the scope layer into calls on an ObdeliaHardware object and re-raises the device's
 * callbacks as events. The constructor registers this instance as the callback target of the
 * hardware, the polling threads and the snapshot thread, so device data comes back through the
 * Callback methods and leaves as events. Open must succeed before StartRecording, and
 * m_scopeSettings must have been set by ScopeBusiness_OnScopeSettingsChangeEvent before any zoom,
 * calibration, threshold or scale work reads it. The threshold routines stop recording, drive the
 * hardware with temporary settings, then reapply the real settings and restart recording if it had
 * been running.
 */
namespace Dortatro.Scope.Hardware.Obdelia
{
    using System;
    using global::Dortatro.Scope.Common.Library;
    using global::Dortatro.Scope.Common.Library.Exceptions;
    using global::Dortatro.Scope.Data.Interfaces;
    using global::Dortatro.Scope.Hardware.Interface;
    using System.Collections.ObjectModel;
    using DortaTro.Interfaces.PeripheralManager;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// Hardware adapter for the OBDELIA device. One device is shared by a lab-scope instance and a
    /// component-test instance, and it is physically opened and closed only when the first instance
    /// opens or the last one closes.
    /// </summary>
    public class ScopeHardwareObdelia : IScopeHardware, IScopeDataPlayback, ICallbacks, IPeripheralReprogramming, IPeripheralCommunication
    {
        /// <summary>
        /// Low-level device object; every device call in this class goes through it, and the two
        /// thread objects below share this same instance.
        /// </summary>
        private ObdeliaHardware m_hardware = new ObdeliaHardware();

        /// <summary>
        /// Background worker for heartbeat and recording; Open starts its heartbeat, StartRecording
        /// calls Start, and the Request methods ask it for waveform, digital or status reads.
        /// </summary>
        private ObdeliaThreads m_threads = new ObdeliaThreads();

        /// <summary>
        /// Runs a manual snapshot for the time that StartManualShapshot computes from the
        /// percent-after value.
        /// </summary>
        private ObdeliaSnapshotThread m_snapshotThread = new ObdeliaSnapshotThread();

        /// <summary>
        /// Type supplied by the caller; only IsModuleHardwareType and CreateScopeSettings read it,
        /// while the ScopeHardwareType property reports a fixed value.
        /// </summary>
        private ScopeHardwareType m_scopeHardwareType;

        /// <summary>
        /// Device name carried in the communication-state event arguments.
        /// </summary>
        private string m_scopeDeviceName;

        /// <summary>
        /// Non-null only between StartManualThreshold and StopManualThreshold; StartManualThreshold
        /// stops and replaces any thread still running.
        /// </summary>
        private ObdeliaManualThreadholdThread m_manualThresholdThread;


        /// <summary>
        /// Set while the lab-scope instance holds the device; IsOpen is true when this flag or the
        /// component-test flag is set.
        /// </summary>
        private bool m_isScopeOpen;

        /// <summary>
        /// Set while the component-test instance holds the device; the device is physically closed
        /// only when both open flags are false or a power-off close is requested.
        /// </summary>
        private bool m_isComponentTestOpen;

        /// <summary>
        /// Set when Open found no hardware, or when a component test opens while the lab scope is
        /// open; closing the component test then puts m_isScopeOpen back to true.
        /// </summary>
        private bool m_attemptedScopeOpen;

        /// <summary>
        /// When non-null, buffer position, buffer size and waveform reads come from this list
        /// instead of the hardware; StartRecording and the final Close set it back to null.
        /// </summary>
        private ObdeliaWaveformBufferList m_bufferedDataList;

        /// <summary>
        /// Last settings accepted from the settings-change event; the threshold routines copy it as
        /// a base and reapply it afterwards.
        /// </summary>
        private ScopeSettings m_scopeSettings;

        /// <summary>
        /// Recording state saved before a threshold or scale routine stops the scope, so that the
        /// routine or StopManualThreshold can restart recording.
        /// </summary>
        private bool m_wasScopeRecording;

        /// <summary>
        /// Starts true and is set by CallbackPeripheralCommunicationStatus; false makes settings
        /// changes return early, clears the open flags in Open and StartRecording, and makes
        /// StartPlaying throw.
        /// </summary>
        private bool m_communicationOK = true;

        public ScopeHardwareObdelia(ScopeHardwareType scopeHardwareType, string scopeDeviceName)
        {
            this.m_scopeHardwareType = scopeHardwareType;
            this.m_scopeDeviceName = scopeDeviceName;

            // The three helpers report back through this instance's Callback methods, and the
            // threads are given the same hardware object, so all of them work on one device.
            this.m_hardware.Callbacks = this;
            this.m_threads.Callbacks = this;
            this.m_threads.Hardware = this.m_hardware;
            this.m_snapshotThread.Callbacks = this;
            if (OnUpdateIgnitionDigitalValues != null) 
            {
                OnUpdateIgnitionDigitalValues(null, null);
            }
            if (OnUpdateRpmValues != null)
            {
                OnUpdateRpmValues(null, null);
            }
        }

        /// <summary>
        /// Waveform, digital and buffer events are raised from the Callback methods and from
        /// GetWaveforms, always with this instance as sender.
        /// </summary>
        public event UpdateWaveformValues OnUpdateWaveformValues;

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

        /// <summary>
        /// This event and DownloadCompleted start with an empty handler attached, so they are never
        /// null when invoked.
        /// </summary>
        public event ZoomProgressPercent OnZoomProgressPercent = e =>
        {
            // do nothing
        };

        public event EventHandler DownloadCompleted = (e, f) =>
        {
            // do nothing
        };

        public event StartPlaying OnStartPlaying;

        public event StopPlaying OnStopPlaying;

        public event UpdateBufferValues OnUpdateBufferValues;
        /// <summary>
        /// Raised from CallbackReprogramingProgress and CallbackPeripheralReprogrammingRequest
        /// respectively.
        /// </summary>
        public event PeripheralReprogrammingStatusEvent OnReprogrammingStatusEvent3;
        public event PeripheralReprogrammingRequestEvent OnPeripheralReprogrammingRequestEvent3;

        /// <summary>
        /// Validates new scope settings and, unless ValidateOnly is set, applies them to the
        /// hardware and the zoom buffer. It returns silently when no new settings are given or
        /// communication is down, and throws when validation fails. The hardware receives the
        /// converted settings only when they differ from the ones it already holds. Because
        /// PreviousScopeSettings is dereferenced for the zoom comparison, callers must supply it
        /// whenever ValidateOnly is false.
        /// </summary>
        public void ScopeBusiness_OnScopeSettingsChangeEvent(object scopeGraphBusiness, ScopeSettingsChangeEventArgs eventArgs)
        {
            ObdeliaSettings obdeliaSettings;

            // Fire an event to update all of this instances configurations are changed.
            if (eventArgs.NewScopeSettings == null) 
            { 
                return; 
            }

            if (this.m_communicationOK == false)
            {
                return;
            }

            // This method will convert the scopeSettings into obdeliaSettings and check for valid settings.
            var validateSettings = new ValidateSettings();
            // Validate both checks the settings and produces the device-level ObdeliaSettings
            // through the out parameter.
            if (false == validateSettings.Validate(eventArgs.NewScopeSettings, out obdeliaSettings))
            {
                throw new Exception("Invalid scopeSettings");
            }

            // With ValidateOnly the method ends here, so neither the hardware nor m_scopeSettings
            // changes.
            if (false == eventArgs.ValidateOnly)
            {
                if (null == obdeliaSettings)
                {
                    throw new OutOfMemoryException();
                }

                // Check to see if the settings are different. If so update.
                if (this.m_hardware != null && (this.m_hardware.ObdeliaSettings == null || this.m_hardware.ObdeliaSettings.Equals(obdeliaSettings) == false))
                {
                    this.m_hardware.ObdeliaSettings = obdeliaSettings;
                    this.m_scopeSettings = eventArgs.NewScopeSettings;
                }
                // Example: zoom goes from 1 to 2 while stopped and no list exists, so a list is
                // built from the hardware and given zoom 2; after that, BufferPosition, BufferSize
                // and GetWaveforms read from the list. While recording, no list is created, and
                // only an existing one gets the new zoom.
                if (eventArgs.NewScopeSettings.ZoomFactor.Value != eventArgs.PreviousScopeSettings.ZoomFactor.Value)
                {
                    if ((false == this.IsRecording()) && (null == this.m_bufferedDataList))
                    {
                        this.m_bufferedDataList = new ObdeliaWaveformBufferList(this.m_hardware, this);
                    }
                    if (null != this.m_bufferedDataList)
                    {
                        this.m_bufferedDataList.ZoomFactor = eventArgs.NewScopeSettings.ZoomFactor;
                    }
                }
                // Stored even when the hardware settings were equal, so m_scopeSettings always
                // follows the latest non-validate-only event.
                this.m_scopeSettings = eventArgs.NewScopeSettings;
            }
        }

        /// <summary>
        /// Passes the activation state to the hardware. On activation it also resets the partial
        /// waveform and, if recording, immediately raises a waveform update with default arguments.
        /// Deactivation only passes the flag on.
        /// </summary>
        public void ScopeController_OnActivationStatusChange(bool isActivated)
        {
            // update activation status
            if (this.m_hardware != null)
            {
                this.m_hardware.IsActivated(isActivated);

                if (isActivated == true)
                {
                    this.m_hardware.ResetPartialWaveform();
                    if (this.m_hardware.IsRecording)
                    {
                        this.CallbackUpdateWaveforms(new WaveformUpdateEventArgs());
                    }
                }
            }
        }

        // Get the Firmware version for this instance
        public string FirmwareVersion
        {
            get
            {
                string firmwareVersion = "";

                // Returns an empty string when there is no hardware object.
                if (this.m_hardware != null)
                {
                    firmwareVersion = this.m_hardware.FirmwareVersion;
                }

                return firmwareVersion;
            }
        }

        /// <summary>
        /// This property and M4pFPGAFirmwareVersion always return an empty string.
        /// </summary>
        public string EZFirmwareVersion
        { get { return string.Empty; } }

        public string M4pFPGAFirmwareVersion
        { get {  return string.Empty; } }

        public string HardwareVersion
        {
            get
            {
                string hardWareVersion = "";

                // test is correct. good to go as is.

                if (this.m_hardware != null)
                {
                    hardWareVersion = this.m_hardware.HardwareVersion;
                }

                return hardWareVersion;
            }
        }

        /// <summary>
        /// this is here because the IScopeDataPlayback interface is implementing a getter and setter.
        /// </summary>
        public double UpdateTimeSegment
        {
            get
            {
                double returnValue = 0.0;
                return returnValue;
            }
            set
            {

            }
        }

        /// <summary>
        /// When the buffered list exists it takes priority over the hardware, both for reading and
        /// for writing; with neither present the getter returns 0 and the setter drops the value.
        /// </summary>
        public BufferPosition BufferPosition 
        {
            get 
            {
                BufferPosition bufferPosition = new BufferPosition(0);

                // test is correct. good to go as is.
                if (null != this.m_bufferedDataList)
                {
                    bufferPosition.Value = this.m_bufferedDataList.BufferPosition;
                }
                else if (null != this.m_hardware)
                {
                    bufferPosition.Value = this.m_hardware.BufferPosition;
                }

                return bufferPosition;
            }

            set 
            {
                if (null != this.m_bufferedDataList)
                {
                    this.m_bufferedDataList.BufferPosition = value.Value;
                }
                else if (null != this.m_hardware)
                {
                    this.m_hardware.BufferPosition = value.Value;
                }
            }
        }

        /// <summary>
        /// Always backed by the hardware, even while a buffered list exists; 0 when there is no
        /// hardware object.
        /// </summary>
        public BufferPosition FrameSize 
        {
            get 
            {
                BufferPosition bufferPosition = new BufferPosition(0);

                if (null != this.m_hardware)
                {
                    bufferPosition.Value = this.m_hardware.FrameSize;
                }

                return bufferPosition;
            }

            set 
            {
                if (null != this.m_hardware)
                {
                    this.m_hardware.FrameSize = value.Value;
                }
            }
        }

        /// <summary>
        /// Read-only: the buffered list's size, or else the hardware's count of stored data points.
        /// </summary>
        public BufferPosition BufferSize 
        {
            get 
            {
                BufferPosition bufferPosition = new BufferPosition(0);

                // test is correct. good to go as is.
                if (null != this.m_bufferedDataList)
                {
                    bufferPosition.Value = this.m_bufferedDataList.BufferSize;
                }
                else if (null != this.m_hardware)
                {
                    bufferPosition.Value = this.m_hardware.NumberOfDataPointsStored;
                }

                return bufferPosition;
            }
        }


        /// <summary>
        /// Always reports the M2 type, whatever type was passed to the constructor.
        /// </summary>
        public ScopeHardwareType ScopeHardwareType
        {
            get
            {
                return ScopeHardwareType.ScopeHardwareType_OBDELIA_M2;
            }
        }

        /// <summary>
        /// Write-only: only the first assignment is kept, copied into a new
        /// ObdeliaWaveformBufferList; later assignments are ignored while a list exists. It reads
        /// m_scopeSettings.ZoomFactor, so settings must already have been received.
        /// </summary>
        public WaveformBufferList WaveformBufferList
        {
            set
            {
                if (null == this.m_bufferedDataList)
                {
                    // Make a local copy of the list, so we can maintain it.
                    this.m_bufferedDataList = new ObdeliaWaveformBufferList(value);
                    if (null != this.m_bufferedDataList)
                    {
                        this.m_bufferedDataList.ZoomFactor = this.m_scopeSettings.ZoomFactor;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a one-element read-only list when the hardware reports a file to reprogram, and
        /// null rather than an empty list when it does not or there is no hardware.
        /// </summary>
        public ReadOnlyCollection<PeripheralReprogrammingFile> GetFilesToReprogram(bool forceDownloadOfAllFiles)
        {
            var filesToReprogram = new List<PeripheralReprogrammingFile>();

            if (null != this.m_hardware)
            {
                PeripheralReprogrammingFile fileToReprogram = this.m_hardware.GetFilesToReprogram(forceDownloadOfAllFiles);
                if (null != fileToReprogram)
                {
                    filesToReprogram.Add(fileToReprogram);
                    return filesToReprogram.AsReadOnly();
                }
            }

            return null;
        }
        /// <summary>
        /// DeviceType and PeripheralCategory are fixed values, independent of the constructor
        /// arguments.
        /// </summary>
        public PeripheralDeviceType DeviceType
        {
            get { return PeripheralDeviceType.DAQ_M2; }
        }

        public PeripheralCategory PeripheralCategory
        {
            get { return PeripheralCategory.Scope; }
        }

        /// <summary>
        /// The three Request methods only queue reads on the worker; results arrive later through
        /// the Callback methods. RequestUpdateRpmValues does nothing.
        /// </summary>
        public void RequestUpdateWaveformValues()
        {
            if (null != this.m_threads)
            {
                this.m_threads.RequestWaveform();
            }
        }

        public void RequestUpdateDigitalValues()
        {
            if (null != this.m_threads)
            {
                this.m_threads.RequestDigital();
            }
        }
        public void RequestUpdateRpmValues()
        {
        }
        
        public void RequestUpdateBufferValues()
        {
            if (null != this.m_threads)
            {
                this.m_threads.RequestStatus();
            }
        }

        /// <summary>
        /// Registers an instance of the given type and opens the device physically only when no
        /// instance holds it. It returns InUse while recording or playing, and then starts nothing.
        /// On every other path the heartbeat is started, including the NoHardware and OpenNoComm
        /// returns.
        /// </summary>
        public OpenStatus Open(ScopeInstanceType instanceType)
        {
            OpenStatus openStatus = OpenStatus.NoHardware;

            if (this.IsRecording() || this.IsPlaying())
            {
                // Someone accesing the instance
                return OpenStatus.InUse;
            }

            // After a communication loss both flags are cleared, so the next branch reopens the
            // device physically instead of trusting the stale open state.
            if (this.m_communicationOK == false)
            {
                this.m_isScopeOpen = false;
                this.m_isComponentTestOpen = false;
            }

            // If this is the first instance, open the device.
            if (!(this.m_isScopeOpen || this.m_isComponentTestOpen))
            {
                // test is correct. good to go as is.
                openStatus = this.m_hardware.Open() ? OpenStatus.Open : OpenStatus.OpenNoComm;

                // Example: the lab scope opens first, so the device opens and returns Open; a
                // component test opening next skips the physical open and gets Open directly.
                if (openStatus == OpenStatus.Open)
                {
                    // Start the heartbeat
                    this.m_threads.StartHeartbeat();
                }
                else
                {
                    // On a failed physical open no open flag is set, so IsOpen stays false. With
                    // communication down the result is OpenNoComm; otherwise m_attemptedScopeOpen
                    // is recorded and NoHardware is returned.
                    if (this.m_communicationOK == false)
                    {
                        // Start the heartbeat
                        this.m_threads.StartHeartbeat();
                        return OpenStatus.OpenNoComm;
                    }
                    else
                    {
                        // Scope does not have a boost interface

                        this.m_attemptedScopeOpen = true;
                        // Start the heartbeat
                        this.m_threads.StartHeartbeat();
                        return OpenStatus.NoHardware;
                    }
                }
            }
            else
            {
                // Device is already open, just return the state
                openStatus = OpenStatus.Open;
                // Start the heartbeat
                this.m_threads.StartHeartbeat();
            }

            // Determine and set the instance type flag
            switch (instanceType)
            {
                case ScopeInstanceType.ScopeInstanceType_Labscope:
                    this.m_isScopeOpen = true;
                    this.m_attemptedScopeOpen = false;
                    break;
                // Example: lab scope open, then component test opens, which sets
                // m_attemptedScopeOpen; when the component test closes, Close sees the flag and
                // leaves the lab scope marked open.
                case ScopeInstanceType.ScopeInstanceType_ComponentTestScope:
                    this.m_isComponentTestOpen = true;
                    // Opening a component test while the lab scope is open marks a scope attempt, so
                    // that when the test closes the lab-scope instance comes back as open.
                    if (this.m_isScopeOpen)
                    {
                        this.m_attemptedScopeOpen = true;
                    }
                    break;
                // An unknown instance type returns NoHardware without setting a flag or raising
                // OnOpenHardware.
                default:
                    return OpenStatus.NoHardware;
            }

            // OnOpenHardware is raised only after a known instance type has been recorded.
            if (null != this.OnOpenHardware)
            {
                ScopeInstanceEventArgs eventArgs = new ScopeInstanceEventArgs(instanceType);
                this.OnOpenHardware(this, eventArgs);
            }

            return openStatus;
        }

        /// <summary>
        /// Unregisters one instance and closes the device physically when it was the last one, or
        /// whenever powerOff is true. While recording the call does nothing at all; while playing
        /// it throws. OnCloseHardware is raised on each accepted close, whether or not the device
        /// was physically closed.
        /// </summary>
        public void Close(ScopeInstanceType instanceType, bool powerOff)
        {
            // If not still recording or playing, close the hardware
            if (this.IsRecording() == false)
            {
                if (this.IsPlaying() == false)
                {
                    // Determine and set the instance type flag
                    switch (instanceType)
                    {
                        case ScopeInstanceType.ScopeInstanceType_Labscope:
                            this.m_isScopeOpen = false;
                            break;

                        case ScopeInstanceType.ScopeInstanceType_ComponentTestScope:
                            // Example: the lab scope closed earlier while a test ran with
                            // m_attemptedScopeOpen set; closing the test sets m_isScopeOpen back
                            // to true, so the device stays open and only OnCloseHardware is
                            // raised.
                            this.m_isComponentTestOpen = false;
                            // Is there an attempt at having another scope instance and the device doesn't support it, reopen the scope instance
                            if ((false == this.m_isScopeOpen) && (true == this.m_attemptedScopeOpen))
                            {
                                // Scope does not have a boost interface
                                this.m_isScopeOpen = true;
                                this.m_attemptedScopeOpen = false;
                            }
                            break;

                        default:
                            return;
                    }

                    // Check is all instances are closed
                    if (((false == this.m_isScopeOpen) && (false == this.m_isComponentTestOpen)) || powerOff)
                    {
                        // Every flag and the buffered list are reset, and the heartbeat is stopped
                        // before the hardware is closed.
                        this.m_isScopeOpen = this.m_isComponentTestOpen = this.m_attemptedScopeOpen = false;

                        this.m_bufferedDataList = null;

                        // stop the heartbeat
                        this.m_threads.StopHeartbeat();

                        // Close the hardware
                        this.m_hardware.Close();
                    }

                    if (null != this.OnCloseHardware)
                    {
                        this.OnCloseHardware(this, new ScopeInstanceEventArgs(instanceType));
                    }
                }
                else
                {
                    throw new Exception("Close: currently playing");
                }
            }
        }

        /// <summary>
        /// Suspend and Resume close and reopen the hardware directly, leaving the open flags, the
        /// heartbeat and the buffered list untouched; Resume ignores the result of Open.
        /// </summary>
        public void Suspend()
        {
            if (this.m_hardware != null)
            {
                this.m_hardware.Close();
            }
        }

        public void Resume()
        {
            if (this.m_hardware != null)
            {
                this.m_hardware.Open();
            }
        }

        /// <summary>
        /// True when at least one instance type is registered, regardless of whether the physical
        /// open succeeded on a later call.
        /// </summary>
        public bool IsOpen()
        {
            if ((this.m_isScopeOpen == false) && (this.m_isComponentTestOpen == false))
            {
                return false;
            }

            else
            {
                return true;
            }
        }

        /// <summary>
        /// Discards the buffered list first, so even a call that then throws has already dropped
        /// it. The checks run in a fixed order: not open, no communication (which also clears both
        /// open flags), already recording, playing. Probes are calibrated with the current settings
        /// before the worker starts, and OnStartRecording is raised only after a successful start.
        /// </summary>
        public void StartRecording()
        {
            this.m_bufferedDataList = null;

            // must be open to start recording
            if (this.IsOpen() == false)
            {
                throw new Exception("StartRecording: hardware not open");
            }

            // recording not in progress, begin
            if (this.m_communicationOK == false)
            {
                this.m_isScopeOpen = false;
                this.m_isComponentTestOpen = false;
                throw new CommunicationException("No communication with DAQ");
            }
            if (this.IsRecording())
            {
                throw new Exception("StartRecording: already recording");
            }

            if (this.IsPlaying())
            {
                throw new Exception("StartRecoding: currently playing");
            }

            ObdeliaProbeCalibration probeCalibration = new ObdeliaProbeCalibration();
            probeCalibration.CalibrateAllProbes(m_scopeSettings, m_hardware, this);

            // A failed worker start clears both open flags, so later calls see the device as
            // closed until Open is called again.
            if ((this.m_threads != null) && (this.m_threads.Start() == false))
            {
                this.m_isScopeOpen = false;
                this.m_isComponentTestOpen = false;
                throw new Exception("StartRecoding: start/config error");
            }

            // started
            if (null != this.OnStartRecording)
            {
                this.OnStartRecording(this, new EventArgs());
            }
        }

        /// <summary>
        /// Throws when the device is not open or is playing; when not recording it returns without
        /// stopping anything or raising OnStopRecording.
        /// </summary>
        public void StopRecording()
        {
            // must be open to stop recording
            if (this.IsOpen() == false)
            {
                throw new Exception("StopRecording: hardware not open");
            }

            if (this.IsPlaying())
            {
                throw new Exception("StopRecording: currently Playing");
            }

            if (this.IsRecording())
            {
                if (this.m_threads != null)
                {
                    this.m_threads.Stop();
                }

                // stopped
                if (null != this.OnStopRecording)
                {
                    this.OnStopRecording(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Both IsRecording and IsPlaying report false when there is no hardware object.
        /// </summary>
        public bool IsRecording()
        {
            bool isRecording = false;

            // test is correct. good to go as is.
            if (this.m_hardware != null)
            {
                isRecording = this.m_hardware.IsRecording;
            }

            return isRecording;
        }

        public bool IsPlaying()
        {
            bool isPlaying = false;

            // test is correct. good to go as is.
            if (null != this.m_hardware)
            {
                isPlaying = this.m_hardware.IsPlaying;
            }

            return isPlaying;
        }

        /// <summary>
        /// The hardware converts percentAfter to seconds, the hardware snapshot is started before
        /// the snapshot thread is timed with that value, and then OnStartManualSnapshot is raised.
        /// </summary>
        public void StartManualShapshot(int percentAfter)
        {
            if (null != this.m_hardware)
            {
                float snapShotTime = this.m_hardware.ConvertPercentAfterToSeconds(percentAfter);
                if (null != this.m_snapshotThread)
                {
                    this.m_hardware.StartSnapshot();
                    this.m_snapshotThread.Start(snapShotTime);
                    if (this.OnStartManualSnapshot != null)
                    {
                        var eventArgs = new EventArgs();
                        this.OnStartManualSnapshot(this, eventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// abort true calls Abort on the snapshot thread, false calls Stop; the hardware is not
        /// touched here.
        /// </summary>
        public void EndManualShapshot(bool abort)
        {
            if (abort == true)
            {
                this.m_snapshotThread.Abort();
            }
            else
            {
                this.m_snapshotThread.Stop();
            }
        }

        /// <summary>
        /// Finds threshold values by briefly recording the trace as test-lead volts and reading its
        /// digital min and max. The outputs start from the trace's current thresholds and keep them
        /// when the injector case below finds too little swing. The hardware is started and stopped
        /// directly, so the worker thread and the recording events are bypassed. Trace 1 reads
        /// digital entry 0 and every other trace reads entry 1.
        /// </summary>
        public void DoAutomaticThreshold(
            TraceId traceId,
            out ThresholdValue value1, 
            out ThresholdValue value2, 
            out ThresholdSlope slope)
        {
            // create new thresholds here
            value1 = new ThresholdValue();
            value2 = new ThresholdValue();
            slope = new ThresholdSlope();

            //check starting value to default to it if there is no injector plus found in the correct range
            value1.Value = this.m_scopeSettings.Traces[traceId].ThresholdValue1.Value;
            value2.Value = this.m_scopeSettings.Traces[traceId].ThresholdValue2.Value;
            slope.Slope = this.m_scopeSettings.Traces[traceId].ThresholdSlope.Slope;

            //determine if scope running, if so, just stop, and need to restart after
            this.m_wasScopeRecording = this.IsRecording();
            if (this.m_wasScopeRecording == true)
            {
                this.StopRecording();
            }

            //build new ScopeSettings, where the test lead volts is used
            int index = (traceId.Value == 1) ? 0 : 1;
            // The copy leaves m_scopeSettings unchanged; only the chosen trace in the copy is
            // switched to the test-lead-volts probe, the scale keyed 50, DC coupling, peak detect
            // on, zero thresholds, a falling slope and no filter.
            ScopeSettings localScopeSettings = new ScopeSettings(this.m_scopeSettings);
            Trace trace = localScopeSettings.Traces[traceId];

            trace.Probe = localScopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS];
            trace.Scale = trace.Probe.Scales[50.0f];
            trace.Coupling.Value = TraceCoupling.TraceCouplingType.Coupling_DC;
            trace.PeakDetect.Value = TracePeakDetect.PeakDetectStatus.On;
            trace.ThresholdValue1.Value = 0.0f;
            trace.ThresholdValue2.Value = 0.0f;
            trace.ThresholdSlope.Slope = ThresholdSlope.ThresholdSlopeType.Down;
            trace.Filter.Value = TraceFilter.FilterStatus.Disabled;

            // Min and max are reset so that the values read below cover only this short test run.
            this.ResetDigitalMinMaxValues();

            //make an hardware settings
            var validateSettings = new ValidateSettings();
            ObdeliaSettings obdeliaSettings;
            // The result of Validate is not checked here, so obdeliaSettings is whatever the validator
            // returns for the local copy.
            validateSettings.Validate(localScopeSettings, out obdeliaSettings);

            // The hardware then records and the thread sleeps for a tenth of the sweep (a 2.0 s
            // sweep gives 200 ms) before one locked, non-partial waveform read and a digital read.
            this.m_hardware.ObdeliaSettings = obdeliaSettings;

            //start scope
            this.m_hardware.StartRecording();

            //get waveforms based on sweep time, just wait
            Thread.Sleep((int)((localScopeSettings.Sweep.Seconds * 1000.0) / 10.0));

            //get waveform, set lock = true, and partial = false
            bool lockRequest = true;
            bool requestPartial = false;
            WaveformList waveformList;
            this.m_hardware.GetWaveforms(lockRequest, requestPartial, out waveformList);

            // currently we are using the digital max/min
            DigitalValueList digitalValues;
            this.m_hardware.GetDigitalValues(out digitalValues);

            //turn off the scope
            this.m_hardware.StopRecording();

            //determine peaks
            // dynamic here to allow for flexibility for acus and other products that need a scaled test.. 

            

            if (m_scopeSettings.Traces[traceId].Probe.Type == TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH)
            {
                
                  // Only applies to the injector-pulse-width probe with more than 0.5 between max
                  // and min. Example: min -12 gives 5, -8 and a rising slope; min 0 with max 14
                  // gives 5, 25 and a falling slope.
                  if ( (double)(digitalValues[index].Max - digitalValues[index].Min) > 0.5)
                   {
                    if ((double)digitalValues[index].Min < -8)
                    {
                            value1.Value = 5;
                            value2.Value = -8;
                            slope.Slope = ThresholdSlope.ThresholdSlopeType.Up;
                        }
                        else
                        {
                            value1.Value = 5;
                            value2.Value = 25;
                            slope.Slope = ThresholdSlope.ThresholdSlopeType.Down;
                        }
                    
                }
            }
            else
            {
                // For other probes the threshold is the midpoint: min 1 and max 13 give 1 + (13 -
                // 1) / 2 = 7, with the second value 0 and a falling slope.
                value1.Value = digitalValues[index].Min + ((digitalValues[index].Max - digitalValues[index].Min) / 2);
                value2.Value = 0.0f;
                slope.Slope = ThresholdSlope.ThresholdSlopeType.Down;
            }

            //re-create settings based on acutal settings
            validateSettings.Validate(m_scopeSettings, out obdeliaSettings);
            // The real settings are converted again and reapplied before recording is restarted,
            // so the temporary probe setup never outlives this call.
            this.m_hardware.ObdeliaSettings = obdeliaSettings;

            //restart scope
            if (this.m_wasScopeRecording == true)
            {
                this.StartRecording();
            }
        }

        /// <summary>
        /// Starts a live manual-threshold session on one trace using the same temporary
        /// test-lead-volts setup as DoAutomaticThreshold, except that the slope is left as it was.
        /// Recording is stopped first and remembered in m_wasScopeRecording so that
        /// StopManualThreshold can restart it. Trace 1 maps to channel 1 and every other trace to
        /// channel 2.
        /// </summary>
        public void StartManualThreshold(TraceId traceId)
        {
            this.m_wasScopeRecording = this.IsRecording();
            if (this.m_wasScopeRecording == true)
            {
                this.StopRecording();
            }

            if (this.m_manualThresholdThread != null)
            {
                this.m_manualThresholdThread.Stop();
                this.m_manualThresholdThread = null;
            }

            ObdeliaSettings.ObdeliaChannelId channel = ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2;
            // This assumes the channelId is sorted 1,2
            if (traceId.Value == 1)
            {
                channel = ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1;
            }

            //build new ScopeSettings, where the test lead volts is used
            ScopeSettings localScopeSettings = new ScopeSettings(this.m_scopeSettings);
            Trace trace = localScopeSettings.Traces[traceId];

            trace.Probe = localScopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS];
            trace.Scale = trace.Probe.Scales[50.0f];
            trace.Coupling.Value = TraceCoupling.TraceCouplingType.Coupling_DC;
            trace.PeakDetect.Value = TracePeakDetect.PeakDetectStatus.On;
            trace.ThresholdValue1.Value = 0.0f;
            trace.ThresholdValue2.Value = 0.0f;
            trace.Filter.Value = TraceFilter.FilterStatus.Disabled;

            this.ResetDigitalMinMaxValues();

            //make an hardware settings
            var validateSettings = new ValidateSettings();
            ObdeliaSettings obdeliaSettings;
            validateSettings.Validate(localScopeSettings, out obdeliaSettings);

            this.m_hardware.ObdeliaSettings = obdeliaSettings;

            //start scope
            this.m_hardware.StartRecording();

            // start the heartbeat here
            this.m_manualThresholdThread = new ObdeliaManualThreadholdThread();
            // The thread gets this instance as its callback target and the hardware and channel to
            // read; each reading returns through CallbackManualThresholdData.
            this.m_manualThresholdThread.Callbacks = this;
            this.m_manualThresholdThread.Hardware = this.m_hardware;
            this.m_manualThresholdThread.Channel = channel;
            this.m_manualThresholdThread.Start();

            if (this.OnStartManualThreshold != null)
            {
                var eventArgs = new EventArgs();
                this.OnStartManualThreshold(this, eventArgs);
            }
        }

        /// <summary>
        /// Ends the session: stops and drops the thread, stops the hardware, reapplies the
        /// converted m_scopeSettings, restarts recording when it was running before
        /// StartManualThreshold, then raises OnStopManualThreshold.
        /// </summary>
        public void StopManualThreshold()
        {
            if (this.m_manualThresholdThread != null)
            {
                this.m_manualThresholdThread.Stop();
                this.m_manualThresholdThread = null;
            }

            this.m_hardware.StopRecording();

            //make an hardware settings
            var validateSettings = new ValidateSettings();
            ObdeliaSettings obdeliaSettings;
            validateSettings.Validate(this.m_scopeSettings, out obdeliaSettings);
            this.m_hardware.ObdeliaSettings = obdeliaSettings;

            //restart scope
            if (this.m_wasScopeRecording == true)
            {
                this.StartRecording();
            }

            if (this.OnStopManualThreshold != null)
            {
                var eventArgs = new EventArgs();
                this.OnStopManualThreshold(this, eventArgs);
            }
        }

        /// <summary>
        /// Does nothing when there is no hardware object.
        /// </summary>
        public void ResetDigitalMinMaxValues()
        {
            // test is correct. good to go as is.
            if (null != this.m_hardware)
            {
                this.m_hardware.ResetDigitalMinMax();
            }
        }

        /// <summary>
        /// Acts only while recording: stops, calibrates the probe of this trace, then restarts, and
        /// the restart calibrates all probes again. When not recording it does nothing.
        /// </summary>
        public void ProbeCalibration(TraceId traceId)
        {
            if (this.IsRecording())
            {
                this.StopRecording();
                ObdeliaProbeCalibration probeCalibration = new ObdeliaProbeCalibration();
                probeCalibration.CalibrateProbe(traceId, true, this.m_scopeSettings, this.m_hardware, this);
                this.StartRecording();
            }
        }

        /// <summary>
        /// Asks the hardware for the best scale on the channel of trace 1 or 2 and maps it to a
        /// trace scale. Any other trace id gives null with min and max left at 0. Recording is
        /// stopped during the search and restarted afterwards, and m_wasScopeRecording is then
        /// cleared.
        /// </summary>
        public TraceScale FindBestScale(TraceId traceId, out float min, out float max)
        {
            TraceScale bestScale = null;
            min = 0.0f;
            max = 0.0f;

            if (null != this.m_hardware)
            {
                ObdeliaScale obdeliaScale = null;

                // stop recording here
                if (this.m_hardware.IsRecording)
                {
                    this.m_wasScopeRecording = true;
                    this.StopRecording();
                }
                
                switch (traceId.Value)
                {
                    case 1:
                        obdeliaScale = this.m_hardware.FindBestScale(ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1, out min, out max);
                        break;

                    case 2:
                        obdeliaScale = this.m_hardware.FindBestScale(ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2, out min, out max);
                        break;

                    default:
                        obdeliaScale = null;
                        break;
                }

                // convert the value to a scale
                if (null != obdeliaScale)
                {
                    // The first scale in list order whose full-scale value is at least the
                    // hardware's value is chosen. Example: value 7.5 against scales 5, 10, 20
                    // picks 10; a value above every scale leaves the result null.
                    float absoluteMax = obdeliaScale.Value;

                    TraceScaleList scales = this.m_scopeSettings.Traces[traceId].Probe.Scales;

                    // find the scale that is greater than or equal to the absolute max being used
                    for (int i = 0; i < scales.Count; i++)
                    {
                        if (absoluteMax <= scales[i].FullScaleValue)
                        {
                            bestScale = scales[i];
                            break;
                        }
                    }
                }

                if (true == this.m_wasScopeRecording)
                {
                    this.StartRecording();
                    this.m_wasScopeRecording = false;
                }
            }

            return bestScale;
        }

        /// <summary>
        /// True only when the constructor type was M4, M5 or M6.
        /// </summary>
        public bool IsModuleHardwareType()
        {
            bool isModuleType = false;

            if (this.m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4 ||
                this.m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5 ||
                this.m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6)
            {
                isModuleType = true;
            }

            return isModuleType;
        }

        /// <summary>
        /// Throws when recording, already playing, or communication is down; OnStartPlaying is
        /// raised even when there is no hardware object.
        /// </summary>
        public void StartPlaying()
        {
            if (this.IsRecording())
            {
                throw new Exception("StartPlaying: currently recoding");
            }
            if (this.IsPlaying())
            {
                throw new Exception("StartPlaying: already playing");
            }
            this.CheckIfCommunicationOK();

            // test is correct. good to go as is.
            if (null != this.m_hardware)
            {
                this.m_hardware.StartPlaying();
            }

            // Tell everyone who is interested that playing started
            if (this.OnStartPlaying != null)
            {
                this.OnStartPlaying(this, new EventArgs());
            }
        }

        /// <summary>
        /// Throws when recording or not playing; otherwise stops hardware playback and raises
        /// OnStopPlaying.
        /// </summary>
        public void StopPlaying()
        {
            if (this.IsRecording())
            {
                throw new Exception("StopPlaying: currently recording");
            }

            if (!this.IsPlaying())
            {
                throw new Exception("StopPlaying: not playing");
            }

            // test is correct. good to go as is.
            if (null != this.m_hardware)
            {
                this.m_hardware.StopPlaying();
            }

            // Tell everyone who is interested that playing stopped
            if (this.OnStopPlaying != null)
            {
                this.OnStopPlaying(this, new EventArgs());
            }
        }

        /// <summary>
        /// Uses the hardware type given to the constructor, not the fixed type reported by
        /// ScopeHardwareType.
        /// </summary>
        public ScopeSettings CreateScopeSettings(ScopeType scopeType, PressureUnits pressureUnits, VacuumUnits vacuumUnits, TemperatureUnits temperatureUnits)
        {
            ScopeSettingsVerdict scopeSettingsVerdict = new ScopeSettingsVerdict();

            return scopeSettingsVerdict.CreateScopeSettings(this.m_scopeHardwareType, scopeType, pressureUnits, vacuumUnits, temperatureUnits);
        }

        /// <summary>
        /// Reads waveforms from the buffered list when it exists, and otherwise from the hardware.
        /// After either read it raises a buffer-status event in which size and back are both the
        /// total point count and position is the current position.
        /// </summary>
        public WaveformList GetWaveforms(GetWaveformReadType readType)
        {
            WaveformList waveformList = null;
            if (null == this.m_bufferedDataList)
            {
                // test is correct. good to go as is.
                if (null != this.m_hardware)
                {
                    bool lockRequest = false;
                    // Hardware reads are never locked, and only bulk reads ask for a partial
                    // waveform.
                    bool requestPartial = (readType == GetWaveformReadType.GetWaveformReadType_Bulk) ? true : false;
                    this.m_hardware.GetWaveforms(lockRequest, requestPartial, out waveformList);
                }

                {

                    BufferPosition bufferBackValueComplete = new BufferPosition(this.m_hardware.NumberOfDataPointsStored);
                    BufferPosition bufferSizeValueComplete = new BufferPosition(this.m_hardware.NumberOfDataPointsStored);
                    BufferPosition bufferPositionValueComplete = new BufferPosition(this.m_hardware.BufferPosition);
                    UpdateBufferValuesEventArgs eventArgsComplete = new UpdateBufferValuesEventArgs(
                        bufferSizeValueComplete, bufferBackValueComplete, bufferPositionValueComplete);
                    if ((eventArgsComplete != null) &&
                        (bufferBackValueComplete != null) &&
                        (bufferSizeValueComplete != null) && (bufferPositionValueComplete != null))
                    {
                        this.CallbackUpdateStatus(eventArgsComplete);
                    }
                }
            }
            else
            {
                // From the buffered list the waveform and the status figures come from the list,
                // so the figures describe the zoomed buffer rather than the device.
                waveformList = this.m_bufferedDataList.GetWaveform();

                BufferPosition bufferBackValue = new BufferPosition(this.m_bufferedDataList.BufferSize);
                BufferPosition bufferSizeValue = new BufferPosition(this.m_bufferedDataList.BufferSize);
                BufferPosition bufferPositionValue = new BufferPosition(this.m_bufferedDataList.BufferPosition);
                UpdateBufferValuesEventArgs eventArgs = new UpdateBufferValuesEventArgs(
                    bufferSizeValue, bufferBackValue, bufferPositionValue);
                if ((eventArgs != null) &&
                    (bufferBackValue != null) &&
                    (bufferSizeValue != null) && (bufferPositionValue != null))
                {
                    this.CallbackUpdateStatus(eventArgs);
                }
            }

            return waveformList;
        }


        // Callback from the hardware
        public void CallbackUpdateWaveforms(WaveformUpdateEventArgs eventArgs)
        {
            // Each Callback method raises its event only when a subscriber exists, passing this
            // instance as sender.
            if (this.OnUpdateWaveformValues != null)
            {
                this.OnUpdateWaveformValues(this, eventArgs);
            }
        }

        // Callback from the hardware
        public void CallbackUpdateDigitalValues(DigitalUpdateEventArgs eventArgs)
        {
            if (this.OnUpdateDigitalValues != null)
            {
                this.OnUpdateDigitalValues(this, eventArgs);
            }
        }

        // Callback from the hardware
        public void CallbackUpdateStatus(UpdateBufferValuesEventArgs eventArgs)
        {
            if (this.OnUpdateBufferValues != null)
            {
                this.OnUpdateBufferValues(this, eventArgs);
            }
        }

        public void CallbackStartManualThreshold(EventArgs eventArgs)
        {
            if (this.OnStartManualThreshold != null)
            {
                this.OnStartManualThreshold(this, eventArgs);
            }
        }

        public void CallbackStopManualThreshold(EventArgs eventArgs)
        {
            if (this.OnStopManualThreshold != null)
            {
                this.OnStopManualThreshold(this, eventArgs);
            }
        }

        /// <summary>
        /// Listeners receive the data first, and only then is ReadyForUpdate called on the running
        /// threshold thread.
        /// </summary>
        public void CallbackManualThresholdData(ManualThresholdEventArgs eventArgs)
        {
            if (this.OnManualThresholdData != null)
            {
                this.OnManualThresholdData(this, eventArgs);
            }

            if (this.m_manualThresholdThread != null)
            {
                this.m_manualThresholdThread.ReadyForUpdate();
            }
        }

        /// <summary>
        /// Both snapshot callbacks raise their event with null sender and null arguments, ignoring
        /// the arguments they receive.
        /// </summary>
        public void CallbackEndSnapshot(EventArgs eventArgs)
        {
            if (this.OnEndManualSnapshot != null)
            {
                this.OnEndManualSnapshot(null, null);
            }
        }

        public void CallbackAbortSnapshot(EventArgs eventArgs)
        {
            if (this.OnAbortManualSnapshot != null)
            {
                this.OnAbortManualSnapshot(null, null);
            }
        }

        public void CallbackReprogramingProgress(PeripheralReprogrammingStatusEventArgs eventArgs)
        {
            if(null != this.OnReprogrammingStatusEvent3)
            {
                OnReprogrammingStatusEvent3(this, eventArgs);
            }
        }

        /// <summary>
        /// Any state other than Communication_Ok marks communication as lost. Exceptions thrown by
        /// subscribers are swallowed, so whatever reported the state is not affected by them.
        /// </summary>
        public void CallbackPeripheralCommunicationStatus(PeripheralCommunicationState peripheralCommunicationState)
        {
            this.m_communicationOK = (peripheralCommunicationState == PeripheralCommunicationState.Communication_Ok);
            try
            {
                if (PeripheralCommState != null)
                {
                    var peripheralCommunicationEventArgs = new PeripheralCommunicationEventArgs(m_scopeDeviceName, PeripheralDeviceType.DAQ_M2, peripheralCommunicationState, PeripheralConnectionType.USB);
                    PeripheralCommState(this, peripheralCommunicationEventArgs);
                }
            }
            catch
            {
            }

        }        

        /// <summary>
        /// The reprogramming request is always raised as Required.
        /// </summary>
        public void CallbackPeripheralReprogrammingRequest(EventArgs eventArgs)
        {
            PeripheralReprogrammingRequestEventArgs downloadRequested;
            if(null != OnPeripheralReprogrammingRequestEvent3){
                downloadRequested = new PeripheralReprogrammingRequestEventArgs(DownloadOption.Required);
                this.OnPeripheralReprogrammingRequestEvent3(this, downloadRequested);
            }
        }


        public event System.EventHandler<PeripheralCommunicationEventArgs> PeripheralCommState;

        public void CallbackProbeCalibrationUpdate(ProbeCalibrationUpdateEventArgs eventArgs)
        {
            if (this.OnProbeCalibrationUpdate != null)
            {
                this.OnProbeCalibrationUpdate(this, eventArgs);
            }
        }

        /// <summary>
        /// Returns the hardware's Reprogram result; DownloadAbort below does nothing.
        /// </summary>
        public bool Download() 
        { 
            return this.m_hardware.Reprogram();
        }

        public void DownloadAbort()
        {

        }

        /// <summary>
        /// Used by StartPlaying to throw CommunicationException when the last reported state was
        /// not Communication_Ok.
        /// </summary>
        protected void CheckIfCommunicationOK()
        {
            if (this.m_communicationOK == false)
            {
                throw new CommunicationException("No communication with DAQ");
            }
        }
    }

}	// end of namespace Dortatro.Scope.Hardware.Obdelia
