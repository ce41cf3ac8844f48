/*
 * Stands in for scope hardware by producing synthetic sine, square, ramp and triangle traces,
 * random digital meter readings and a drifting RPM value, and by following the open, record and
 * playback life cycle, throwing exceptions on out-of-order calls. Callers obtain settings from
 * CreateScopeSettings and pass them to the ScopeSettings setter, then call Open and StartRecording
 * and request updates. Request methods set manual-reset events, and a background thread started by
 * the constructor waits on the waveform, digital, RPM and buffer events, builds each update and
 * raises the matching event. Buffer size, buffer position and the trigger count are shared by that
 * thread and the calling thread. StopRecording, GetWaveforms and the BufferPosition setter work on
 * the same buffer, which holds frame size times frame count points.
 */
#region os headers

using System;
    using System.Threading;
    using System.Threading.Tasks;

#endregion

#region dortatro headers

    using Dortatro.Scope.Common.Library;
    using Dortatro.Scope.Data.Interfaces;
    using Dortatro.Scope.Hardware.Interface;

using DortaTro.Interfaces.PeripheralManager;

#endregion

namespace  Dortatro.Scope.Hardware.Simulator
{
    /// <summary>
    /// Task: Simulate a scope hardware for testing purpose
    /// </summary>
    public class ScopeHardwareSimulator : IScopeHardware, IScopeDataPlayback, IPeripheralCommunication
    {
        #region private data members

        #region thread object variables

        /// <summary>
        /// Once set, this event is not reset, so after StopUpdateThread the update thread leaves
        /// its loop and does not wait again. It sits at index 0 of the thread's wait array, so it
        /// is chosen first when several requests are pending.
        /// </summary>
        private ManualResetEvent m_eventAbort;
        /// <summary>
        /// Each update event stays signaled until the update thread resets it, so several requests
        /// made before the thread runs collapse into a single update.
        /// </summary>
        private ManualResetEvent m_eventUpdateWaveformValues;
        private ManualResetEvent m_eventUpdateDigitalValues;    
        private ManualResetEvent m_eventUpdateRpmValues;
        private ManualResetEvent m_eventUpdateIgnitionDigitalValues;    
        private ManualResetEvent m_eventUpdateBufferValues;
        /// <summary>
        /// Background thread that serves the update requests; the constructor starts it, and it
        /// runs until m_eventAbort is set.
        /// </summary>
        private Thread m_updateThread;

        #endregion

        #region simulator varables

        /// <summary>
        /// Current settings, null until the ScopeSettings setter or the settings-change handler
        /// supplies a value. StartRecording, GetWaveforms, FindBestScale and the update thread
        /// dereference it, so settings must be assigned before any of them runs.
        /// </summary>
        private ScopeSettings m_scopeSettings;
        /// <summary>
        /// Sweep lists are created once per instance. CreateScopeSettings passes the same list
        /// instance to each ScopeSettings it builds for the matching scope type.
        /// </summary>
        private LabScopeSweepList m_labscopeSweepList;
        private GraphingMeterSweepList m_graphingMeterSweepList;
        private IgnitionScopeSweepList m_ignitionScopeSweepList;
        private DigitalMeterSweepList m_digitalMeterSweepList;
        /// <summary>
        /// One simulator per trace, built by StartRecording in trace order. Trace index N reads
        /// m_simulators[N], so the array length must match the trace count of the settings that
        /// were current when recording started. The field stays null until the first recording.
        /// </summary>
        private Simulator[] m_simulators;

        /// <summary>
        /// Points per frame. With 262 frames, the whole buffer holds 500 * 262 = 131000 points (see
        /// TotalBufferSize). FrameSize can change this value at run time.
        /// </summary>
        private uint m_frameSize = 500;
        private uint m_numberOfFrames = 262;
        
        /// <summary>
        /// Takes only the values 0 and 1 here: Open sets it to 1, Close decrements it, and IsOpen
        /// tests for a value above zero.
        /// </summary>
        private int m_openCount;
        /// <summary>
        /// Number of points filled so far. During recording the update thread grows it up to
        /// TotalBufferSize, and StopRecording sets it to the full buffer.
        /// </summary>
        private uint m_bufferSize;
        /// <summary>
        /// Read position within the buffer. The update thread advances and wraps it, StopRecording
        /// sets it, and callers may set it within 0 to m_bufferSize - 1.
        /// </summary>
        private uint m_bufferPosition;
        private bool m_playing;
        private bool m_recording;
        /// <summary>
        /// Length in seconds of signal that each waveform update should cover. It is compared
        /// against Sweep.Seconds to size an update; for example, 0.1 s of a 0.5 s sweep is a fifth
        /// of a frame.
        /// </summary>
        private double m_updateTimeSpan = 0.1;
        private DateTime m_timeStartRecording;
        /// <summary>
        /// Points already sent for the current triggered display frame. A value of 0 makes the next
        /// waveform update search for a new trigger position, and the count returns to 0 once a
        /// full frame has been sent.
        /// </summary>
        private uint m_triggerCount;

        #endregion

        #endregion

        #region public events

        public event UpdateWaveformValues OnUpdateWaveformValues;
        public event UpdateDigitalValues OnUpdateDigitalValues;
        public event UpdateRpmValues OnUpdateRpmValues;
        public event UpdateIgnitionDigitalValues OnUpdateIgnitionDigitalValues;
        public event UpdateBufferValues OnUpdateBufferValues;
        public event OpenHardware OnOpenHardware;
        public event CloseHardware OnCloseHardware;
        public event StartRecording OnStartRecording;
        public event StopRecording OnStopRecording;
        public event StartPlaying OnStartPlaying;
        public event StopPlaying OnStopPlaying;
        /// <summary>
        /// These two events start with an empty delegate, so they can be raised without a null
        /// check. The other events are null until someone subscribes, which is why every raise
        /// below tests them first.
        /// </summary>
        public event ZoomProgressPercent OnZoomProgressPercent = delegate { };
        public event EventHandler DownloadCompleted = delegate { };
        public event StartManualSnapshot OnStartManualSnapshot;
        public event EndManualSnapshot OnEndManualSnapshot;
        public event AbortManualSnapshot OnAbortManualSnapshot;
        public event StartManualThreshold OnStartManualThreshold;
        public event StopManualThreshold OnStopManualThreshold;
        public event ManualThresholdData OnManualThresholdData;
        public event ProbeCalibrationUpdate OnProbeCalibrationUpdate;

        #endregion

        #region public constructors

        /// <summary>
        /// Creates every update event unsignaled, starts the update thread and then creates the
        /// sweep lists. The thread only waits until a request event is set, so starting it before
        /// the lists exist is harmless.
        /// </summary>
        public ScopeHardwareSimulator()
        {
            // initialize data member
            m_eventAbort = new ManualResetEvent(false);
            m_eventUpdateWaveformValues = new ManualResetEvent(false);
            m_eventUpdateDigitalValues = new ManualResetEvent(false);
            m_eventUpdateRpmValues = new ManualResetEvent(false);
            m_eventUpdateIgnitionDigitalValues = new ManualResetEvent(false);
            m_eventUpdateBufferValues = new ManualResetEvent(false);

            // create background thread and start it
            m_updateThread = new Thread(UpdateThread);
            // As a background thread, it does not keep the process alive at shutdown.
            m_updateThread.IsBackground = true;
            m_updateThread.Start();                

            // create scope list components
            m_labscopeSweepList = new LabScopeSweepList();
            m_graphingMeterSweepList = new GraphingMeterSweepList();
            m_ignitionScopeSweepList = new IgnitionScopeSweepList();
            m_digitalMeterSweepList = new DigitalMeterSweepList();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Only signals the thread and does not wait for it to finish, so a handler that is already
        /// running completes its current update first.
        /// </summary>
        public void StopUpdateThread()
        {
            // signal thread termination
            m_eventAbort.Set();
        }

        public bool IsModuleHardwareType()
        {
            // Reports false while no settings have been assigned.
            return (m_scopeSettings != null) && m_scopeSettings.IsModuleHardwareType();
        }

        /// <summary>
        /// Request methods return at once. The update thread handles each request later, so
        /// observers receive the resulting event on that thread and not on the caller's.
        /// </summary>
        public void RequestUpdateWaveformValues() 
        {
            m_eventUpdateWaveformValues.Set();
        }

        public void RequestUpdateDigitalValues()
        {
            m_eventUpdateDigitalValues.Set();
        }

        public void RequestUpdateRpmValues()
        {
            m_eventUpdateRpmValues.Set();
        }

        public void RequestUpdateIgnitionDigitalValues()
        {
            m_eventUpdateIgnitionDigitalValues.Set();
        }

        public void RequestUpdateBufferValues()
        {
            m_eventUpdateBufferValues.Set();
        }

        public void Resume()
        {

        }

        public void Suspend()
        {

        }

        /// <summary>
        /// Refuses with InUse while recording, and otherwise opens and returns Open. Repeated calls
        /// keep the count at one.
        /// </summary>
        public OpenStatus Open(ScopeInstanceType instanceType)
        {
            // no support for opening if recording
            if (IsRecording())
                return OpenStatus.InUse;

            // open once: like the driver's Open, an Open while open counts nothing and only
            // tells the observers
            bool wasOpen = IsOpen();
            m_openCount = 1;

            // error checking
            if (m_openCount < 0 || m_openCount > 2)
                throw new Exception("Open: invalid open count");

            // if was closed and now open
            if (!wasOpen && PeripheralCommState != null)
                PeripheralCommState.Invoke(this,
                    new PeripheralCommunicationEventArgs("Verus Scope",
                        PeripheralDeviceType.Unknown,
                        PeripheralCommunicationState.Communication_Ok,
                        PeripheralConnectionType.Bluetooth));

            // notify all observers that hardware open
            if (OnOpenHardware != null)
            {
                // OnOpenHardware is raised on every successful call, including a repeated Open.
                // The connection-state event above fires only when the count moves up from zero.
                OnOpenHardware(this, new ScopeInstanceEventArgs(instanceType));
            }

            // return OK status
            return OpenStatus.Open;
        }

        /// <summary>
        /// Throws unless the hardware is open and neither recording nor playing is active. Because
        /// Open keeps the count at one, a single Close brings it to zero and reports the connection
        /// as lost.
        /// </summary>
        public void Close(ScopeInstanceType instanceType,bool powerOff)
        {
            // error checking
            if (!IsOpen())
                throw new Exception("Close: hardware not open");

            if (IsRecording())
                throw new Exception("Close: currently recording");

            if (IsPlaying())
                throw new Exception("Close: currently playing");

            // decrease open count
            m_openCount--;

            // error checking
            if (m_openCount < 0 || m_openCount > 1)
                throw new Exception("Close: invalid open count");

            // if was open and now closed
            if (m_openCount == 0 && PeripheralCommState != null)
                PeripheralCommState.Invoke(this,
                    new PeripheralCommunicationEventArgs("Verus Scope",
                        PeripheralDeviceType.Unknown,
                        PeripheralCommunicationState.Communication_Lost,
                        PeripheralConnectionType.Bluetooth));
            // notify all observers that hardware closed
            if (OnCloseHardware != null)
            {
                // Raised on every successful Close, after the connection-lost event.
                OnCloseHardware(this, new ScopeInstanceEventArgs(instanceType));
            }
                
        }

        public bool IsOpen()
        {
            return m_openCount > 0;
        }

        /// <summary>
        /// Requires open hardware with no active recording or playing. It also needs settings with
        /// a selected trigger, because each simulator copies sweep and trigger values from them.
        /// Starting a recording restarts the buffer at zero.
        /// </summary>
        public void StartRecording()
        {
            // error checking
            if (!IsOpen())
                throw new Exception("StartRecording: hardware not open");

            if (IsRecording())
                throw new Exception("StartRecording: already recording");

            if (IsPlaying())
                throw new Exception("StartRecoding: currently playing");

            // The flag is set before the simulators are built, so if building them throws,
            // IsRecording already reports true.
            m_recording = true;

            // create simulators for all traces; the update thread reads m_simulators, so the new
            // array is filled first and then assigned
            Simulator[] simulators = new Simulator[m_scopeSettings.Traces.Count];
            for (int traceNumber = 0; traceNumber < simulators.Length; traceNumber++)
            {
                simulators[traceNumber] = new Simulator();
                // Every simulator gets the same frame layout and the selected trigger's source,
                // level, delay and slope, so all traces are generated against one trigger.
                simulators[traceNumber].NumberOfPointsPerFrame = m_frameSize;
                simulators[traceNumber].NumberOfFrames = m_numberOfFrames;
                simulators[traceNumber].Sweep = m_scopeSettings.Sweep;
                simulators[traceNumber].TriggerSource = m_scopeSettings.Triggers.SelectedTrigger.Source;
                simulators[traceNumber].TriggerLevel = m_scopeSettings.Triggers.SelectedTrigger.Level;
                simulators[traceNumber].TriggerDelay = m_scopeSettings.Triggers.SelectedTrigger.Delay;
                simulators[traceNumber].TriggerSlope = m_scopeSettings.Triggers.SelectedTrigger.Slope;

                // The signal shape follows trace order: trace 0 is a sine, 1 a square, 2 a ramp at
                // frequency 0.5, 3 a triangle, and any further trace a sine. Reordering the traces
                // changes which signal each one shows.
                switch (traceNumber)
                {
                    case 0:
                        simulators[traceNumber].Signal = Simulator.SignalType.Sine;
                        break;
                    case 1:
                        simulators[traceNumber].Signal = Simulator.SignalType.Square;
                        break;
                    case 2:
                        simulators[traceNumber].Signal = Simulator.SignalType.Ramp;
                        simulators[traceNumber].Frequency = 0.5;
                        break;
                    case 3:
                        simulators[traceNumber].Signal = Simulator.SignalType.Triangle;
                        break;
                    default:
                        simulators[traceNumber].Signal = Simulator.SignalType.Sine;
                        break;
                }

                // initialize simulator data
                simulators[traceNumber].Initialize();
            }
            m_simulators = simulators;
            // post buffer values
            m_bufferPosition = 0;
            m_bufferSize = 0;
            m_triggerCount = 0;
            m_timeStartRecording = DateTime.Now;

            // notify observers
            if (OnStartRecording != null)
            {
                OnStartRecording(this, new EventArgs());
            }
        }

        /// <summary>
        /// Throws unless the hardware is open, recording and not playing. Afterwards the buffer
        /// counts as full, which also stops the update thread from growing m_bufferSize, since that
        /// growth runs only while the size differs from TotalBufferSize.
        /// </summary>
        public void StopRecording()
        {
            // error checking
            if (!IsOpen())
                throw new Exception("StopRecording: hardware not open");

            if (!IsRecording())
                throw new Exception("StopRecording: not currently recording");

            if (IsPlaying())
                throw new Exception("StopRecording: currently Playing");

            m_recording = false; 
            // With the defaults, the size is 500 * 262 = 131000 points and the position lands
            // three frames before the end, at 131000 - 1500 = 129500. The fallback branches apply
            // only when the buffer holds three frames or fewer, which with 262 frames happens only
            // for frame size 0, giving position 0.
            m_bufferSize = m_frameSize * m_numberOfFrames;
            // set the buffer to -3 frames
            if (m_bufferSize > (3 * m_frameSize))
            {
                m_bufferPosition = m_bufferSize - (3 * m_frameSize);
            }
            else if (m_bufferSize > (2 * m_frameSize))
            {
                m_bufferPosition = m_bufferSize - (2 * m_frameSize);
            }
            else if (m_bufferSize > m_frameSize)
            {
                m_bufferPosition = m_bufferSize - m_frameSize;
            }
            else
            {
                m_bufferPosition = m_bufferSize;
            }

            // notify observers
            if (OnStopRecording != null)
            {
                OnStopRecording(this, new EventArgs());
            }
        }

        public bool IsRecording()
        {
            return m_recording;
        }

        /// <summary>
        /// Throws unless the hardware is open, not recording and not already playing. Only the flag
        /// changes; waveform updates keep reading from the shared buffer position.
        /// </summary>
        public void StartPlaying()
        {
            // error checking
            if (!IsOpen())
                throw new Exception("StartPlaying: hardware not open");

            if (IsRecording())
                throw new Exception("StartPlaying: currently recoding");

            if (IsPlaying())
                throw new Exception("StartPlaying: already playing");

            m_playing = true;

            // notify observers
            if (OnStartPlaying != null)
            {
                OnStartPlaying(this, new EventArgs());
            }
        }

        /// <summary>
        /// Mirror of StartPlaying: throws unless the hardware is open, not recording and currently
        /// playing.
        /// </summary>
        public void StopPlaying()
        {
            // error checking
            if (!IsOpen())
                throw new Exception("StopPlaying: hardware not open");

            if (IsRecording())
                throw new Exception("StopPlaying: currently recording");

            if (!IsPlaying())
                throw new Exception("StopPlaying: not playing");

            m_playing = false;

            // notify observers
            if (OnStopPlaying != null)
            {
                OnStopPlaying(this, new EventArgs());
            }
        }

        public bool IsPlaying()
        {
            return m_playing;
        }
        
        /// <summary>
        /// Raises the start event synchronously on the caller's thread with empty arguments.
        /// </summary>
        public void StartManualShapshot(int percentAfter)
        {
            if (OnStartManualSnapshot != null)
            {
                EventArgs e = new EventArgs();
                OnStartManualSnapshot(this, e);
            }
        }

        /// <summary>
        /// When abort is true, only the abort event is raised; otherwise only the end event. No
        /// snapshot data is produced.
        /// </summary>
        public void EndManualShapshot(bool abort)
        {
            if (abort == true)
            {
                if (OnAbortManualSnapshot != null)
                {
                    EventArgs e = new EventArgs();
                    OnAbortManualSnapshot(this, e);
                }
            }
            else  
            {
                if (OnEndManualSnapshot != null)
                {
                    EventArgs e = new EventArgs();
                    OnEndManualSnapshot(this, e);
                }
            }
        }

        /// <summary>
        /// Blocks the caller for five seconds, then returns new objects built from the trace's
        /// stored thresholds and slope rather than values measured from the signal. traceId must
        /// name a trace in the current settings.
        /// </summary>
        public void DoAutomaticThreshold(TraceId traceId, out ThresholdValue value1, out ThresholdValue value2, out ThresholdSlope slope)
        {
            // delay for bit
            System.Threading.Thread.Sleep(5000);

            value1 = new ThresholdValue(m_scopeSettings.Traces[traceId].ThresholdValue1.Value);
            value2 = new ThresholdValue(m_scopeSettings.Traces[traceId].ThresholdValue2.Value);
            slope = new ThresholdSlope(m_scopeSettings.Traces[traceId].ThresholdSlope.Slope);
        }

        /// <summary>
        /// Raises the start event and then, in the same call, one data event with fixed thresholds
        /// of 0 and 5, so a manual threshold session has its data before this method returns.
        /// </summary>
        public void StartManualThreshold(TraceId traceId)
        {
            // notify that starting manual treshold
            if (OnStartManualThreshold != null)
            {
                EventArgs eventArgs = new EventArgs();
                OnStartManualThreshold(this, eventArgs);
            }

            // simulate data
            if (OnManualThresholdData != null)
            {
                ManualThresholdEventArgs eventArgs = new ManualThresholdEventArgs(new ThresholdValue(0),
                                                                                  new ThresholdValue(5));
                OnManualThresholdData(this, eventArgs);
            }
        }
        /// <summary>
        /// Only raises the stop event; no state is kept between start and stop.
        /// </summary>
        public void StopManualThreshold()
        {
            if (OnStopManualThreshold != null)
            {
                EventArgs eventArgs = new EventArgs();
                OnStopManualThreshold(this, eventArgs);
            }
        }

        public void ResetDigitalMinMaxValues()
        {

        }

        /// <summary>
        /// Raises a single calibration update at once for the trace, passing a true flag and the
        /// current settings object.
        /// </summary>
        public void ProbeCalibration(TraceId traceId)
        {
            if (OnProbeCalibrationUpdate != null)
            {
                ProbeCalibrationUpdateEventArgs eventArgs = new ProbeCalibrationUpdateEventArgs(traceId, true,
                                                                                                m_scopeSettings);
                OnProbeCalibrationUpdate(this, eventArgs);
            }
        }
        
        /// <summary>
        /// Picks the smallest supported scale of the trace's probe that holds one frame of the
        /// simulated signal, and reports the frame's minimum and maximum. Without recorded data
        /// the trace keeps its scale and min/max are infinite.
        /// </summary>
        public TraceScale FindBestScale(TraceId traceId, out float min, out float max)
        {
            Trace trace = m_scopeSettings.Traces[traceId];
            min = float.NegativeInfinity;
            max = float.PositiveInfinity;
            // The trace's position in the list selects its simulator, matching the order
            // StartRecording used. A trace missing from the list, or a recording never started,
            // returns the current scale with the infinite defaults set above.
            int traceIndex = m_scopeSettings.Traces.IndexOf(traceId);
            if (m_simulators == null || traceIndex < 0 || traceIndex >= m_simulators.Length)
            {
                return trace.Scale;
            }

            float[] points = m_simulators[traceIndex].GetData(m_bufferPosition, m_frameSize);
            // If GetData returns no points, min stays at positive infinity and max at negative
            // infinity, so the peak computed below is infinite.
            min = float.PositiveInfinity;
            max = float.NegativeInfinity;
            foreach (float point in points)
            {
                min = Math.Min(min, point);
                max = Math.Max(max, point);
            }

            // Example: if the frame spans -3.2 to 7.5, the peak is 7.5, and among supported
            // full-scale values 5, 10 and 20 the smallest one not below 7.5 is 10. If no supported
            // scale reaches the peak, the trace's current scale is returned.
            double peak = Math.Max(Math.Abs(min), Math.Abs(max));
            TraceScale bestScale = null;
            foreach (TraceScale scale in trace.Probe.Scales)
            {
                if (scale.IsSupported && scale.FullScaleValue >= peak &&
                    (bestScale == null || scale.FullScaleValue < bestScale.FullScaleValue))
                {
                    bestScale = scale;
                }
            }
            return (bestScale != null) ? bestScale : trace.Scale;
        }
        
        /// <summary>
        /// Builds settings with four traces for the lab scope, two for the graphing meter and the
        /// ignition scope, and one for the digital meter, passing this instance's sweep list for
        /// that type. The scope type must be one of these four, because the helpers below read the
        /// result's ScopeType.
        /// </summary>
        public ScopeSettings CreateScopeSettings(ScopeType scopeType,PressureUnits pressureUnits,VacuumUnits vacuumUnits,TemperatureUnits temperatureUnits)
        {
            ScopeSettings scopeSettings = null;

            switch (scopeType)
            {
                case ScopeType.ScopeType_LabScope:
                {                
                    scopeSettings = new ScopeSettings(ScopeType.ScopeType_LabScope,
                                                      TraceList.TraceCount.Four,
                                                      m_labscopeSweepList,
                                                      pressureUnits,vacuumUnits,temperatureUnits);
                    break;
                }
                case ScopeType.ScopeType_GraphingMeter:
                {        
                    scopeSettings = new ScopeSettings(ScopeType.ScopeType_GraphingMeter,
                                                      TraceList.TraceCount.Two,
                                                      m_graphingMeterSweepList,
                                                      pressureUnits,vacuumUnits,temperatureUnits);
                    break;
                }
                case ScopeType.ScopeType_IgnitionScope:
                {                
                    scopeSettings = new ScopeSettings(ScopeType.ScopeType_IgnitionScope,
                                                      TraceList.TraceCount.Two,
                                                      m_ignitionScopeSweepList,
                                                      pressureUnits,vacuumUnits,temperatureUnits);
                    break;
                }
                case ScopeType.ScopeType_DigitalMeter:
                {                    
                    scopeSettings = new ScopeSettings(ScopeType.ScopeType_DigitalMeter,
                                                      TraceList.TraceCount.One,
                                                      m_digitalMeterSweepList,
                                                      pressureUnits,vacuumUnits,temperatureUnits);
                    break; 
                }
            }
            // Probe support must be set before the loop below, which copies each probe's support
            // flag onto all of its scales.
            EnableSimulatorSupportedProbes(scopeSettings);         
            EnableSupportedSweeps(scopeSettings);
            // The simulator can show every scale of the probes it offers.
            foreach (TraceProbe traceProbe in scopeSettings.Probes)
            {
                foreach (TraceScale traceScale in traceProbe.Scales)
                {
                    // A scale of an unsupported probe is marked unsupported, and FindBestScale
                    // checks that flag when choosing a scale.
                    traceScale.IsSupported = traceProbe.IsSupported;
                }
            }
            return scopeSettings;
        }

        /// <summary>
        /// Only switches the listed probes to supported; any probe not named keeps whatever support
        /// value ScopeSettings gave it.
        /// </summary>
        private void EnableSimulatorSupportedProbes(ScopeSettings scopeSettings) 
        {
            switch (scopeSettings.ScopeType)
            {
                case ScopeType.ScopeType_LabScope:
                {   
                    //test leads
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS].IsSupported = true;
                    //inductive pickups
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60].IsSupported = true;
                    //ignition pickup
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_IGNITION].IsSupported = true;
                    //other
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_VACUUM_100].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_PRESSURE_100].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_PRESSURE_500].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_PRESSURE_5000].IsSupported = true;
                    break;
                }
                case ScopeType.ScopeType_GraphingMeter:
                {
                    //test leads
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS].IsSupported = true;
                    //super trace!
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE].IsSupported = true;
                    //other
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_VACUUM_100].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_PRESSURE_100].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_PRESSURE_500].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_PRESSURE_5000].IsSupported = true;
                    //inductive pickups
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60].IsSupported = true;
                    break;
                }
                case ScopeType.ScopeType_IgnitionScope:
                {
                    //test leads
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS].IsSupported = true;
                    //inductive pickups
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60].IsSupported = true;
                    //ignition pickup
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_IGNITION].IsSupported = true;
                    //other
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_VACUUM_100].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_PRESSURE_100].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_PRESSURE_500].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_PRESSURE_5000].IsSupported = true;
                    break;
                }
                case ScopeType.ScopeType_DigitalMeter:
                {
                    //test leads
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_OHMS].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_DIODE].IsSupported = true;
                    //inductive pickups
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40].IsSupported = true;
                    scopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60].IsSupported = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Works like the probe setup, for sweeps keyed by seconds. The lab scope explicitly
        /// disables its 1 to 20 second sweeps, and the ignition scope leaves the sweep list's own
        /// flags unchanged.
        /// </summary>
        protected void EnableSupportedSweeps(ScopeSettings scopeSettings) 
        {
            switch (scopeSettings.ScopeType)
            {
                case ScopeType.ScopeType_LabScope:
                {   
                    scopeSettings.Sweeps[0.00005].IsSupportedSweep = true;
                    scopeSettings.Sweeps[0.0001].IsSupportedSweep = true;
                    scopeSettings.Sweeps[0.0002].IsSupportedSweep = true;
                    scopeSettings.Sweeps[0.0005].IsSupportedSweep = true;
                    scopeSettings.Sweeps[0.001].IsSupportedSweep = true;
                    scopeSettings.Sweeps[0.002].IsSupportedSweep = true;
                    scopeSettings.Sweeps[0.005].IsSupportedSweep = true;
                    scopeSettings.Sweeps[0.01].IsSupportedSweep = true;
                    scopeSettings.Sweeps[0.02].IsSupportedSweep = true;
                    scopeSettings.Sweeps[0.05].IsSupportedSweep = true;
                    scopeSettings.Sweeps[0.1].IsSupportedSweep = true;
                    scopeSettings.Sweeps[0.2].IsSupportedSweep = true;
                    scopeSettings.Sweeps[0.5].IsSupportedSweep = true;
                    scopeSettings.Sweeps[1.0].IsSupportedSweep = false;
                    scopeSettings.Sweeps[2.0].IsSupportedSweep = false;
                    scopeSettings.Sweeps[5.0].IsSupportedSweep = false;
                    scopeSettings.Sweeps[10.0].IsSupportedSweep = false;
                    scopeSettings.Sweeps[20.0].IsSupportedSweep = false;
                    break;
                }
                case ScopeType.ScopeType_GraphingMeter:
                {
                    scopeSettings.Sweeps[1.000f].IsSupportedSweep = true;
                    scopeSettings.Sweeps[2.000f].IsSupportedSweep = true;
                    scopeSettings.Sweeps[5.000f].IsSupportedSweep = true;
                    scopeSettings.Sweeps[10.000f].IsSupportedSweep = true;
                    scopeSettings.Sweeps[20.000f].IsSupportedSweep = true;
                    scopeSettings.Sweeps[30.000f].IsSupportedSweep = true;
                    scopeSettings.Sweeps[60.000f].IsSupportedSweep = true;
                    scopeSettings.Sweeps[120.000f].IsSupportedSweep = true;
                    scopeSettings.Sweeps[180.000f].IsSupportedSweep = true;
                    scopeSettings.Sweeps[240.000f].IsSupportedSweep = true;
                    scopeSettings.Sweeps[300.000f].IsSupportedSweep = true;
                    break;
                }
                case ScopeType.ScopeType_DigitalMeter:
                {                                        
                    scopeSettings.Sweeps[1.000f].IsSupportedSweep = true;  //only support one sweep
                    break; 
                }
                case ScopeType.ScopeType_IgnitionScope:
                {                 
                    break;
                }
            }
        }

        /// <summary>
        /// Returns a window of every enabled trace starting at the current buffer position, and
        /// raises the buffer-values event on the caller's thread. StartRecording must have built
        /// the simulators first, because they are indexed by trace number.
        /// </summary>
        public WaveformList GetWaveforms(GetWaveformReadType readType)
        {
            // number of samples to retrieve
            uint samples = m_scopeSettings.ZoomFactor.ZoomFrameSize(new BufferPosition(m_frameSize),
                                                                    new BufferPosition(m_bufferSize)).Value;

            // create list for waveforms
            WaveformList waveforms = new WaveformList();

            // error checking
            if (waveforms != null)
            {
                // add each channel enabled
                for (int traceNumber =0; traceNumber < m_scopeSettings.Traces.Count; traceNumber++)
                {
                    Trace trace = m_scopeSettings.Traces[traceNumber];
                    // Disabled traces are skipped but keep their index, so trace N reads simulator
                    // N.
                    if (trace.Enabled.Value)
                    {
                        // get each sinewave data
                        Waveform waveform = new Waveform();
                        if (waveform != null)
                        {
                            // The partial index is 0 here because each call returns a whole
                            // window, not a piece of a triggered frame as the update thread does.
                            waveform.TraceId = new TraceId(trace.Id);
                            waveform.IndexOfPartialWaveform = new BufferPosition(0);
                            // samples is the count the zoom factor derives from the frame size and
                            // the filled buffer size.
                            waveform.Points = m_simulators[traceNumber].GetData(m_bufferPosition,
                                                                                  samples );
                            waveform.NumberPointsPerSweep = new BufferPosition(m_simulators[traceNumber].NumberOfPointsPerFrame);
                            waveforms.Add(waveform);
                        }
                    }
                }

                // notify that buffer post
                waveforms.DisplayTriggerFound = true;
                // DisplayTriggerFound is reported as true without any trigger search.
                waveforms.IsIgnitionWaveform = (m_scopeSettings.Sweep.IsIgnitionSweep()) ? true : false;
                if (OnUpdateBufferValues != null)
                {
                    // Reports the filled size, the capacity TotalBufferSize and the position: the
                    // same three values the update thread posts for RequestUpdateBufferValues.
                    UpdateBufferValuesEventArgs eventArgs = new UpdateBufferValuesEventArgs(new BufferPosition(m_bufferSize),
                                                                                            new BufferPosition(TotalBufferSize),
                                                                                            new BufferPosition(m_bufferPosition));
                    OnUpdateBufferValues(this, eventArgs);
                }
            }

            // return waveforms
            return waveforms;
        }

        #endregion

        #region IScopeHardware properties

        /// <summary>
        /// Version strings are fixed at "0.0" for the simulator.
        /// </summary>
        public string FirmwareVersion
        {
            get { return "0.0"; }
        }

        public string EZFirmwareVersion
        {
            get { return "0.0"; }
        }

        public string M4pFPGAFirmwareVersion
        {
            get { return "0.0"; }
        }

        public string HardwareVersion
        {
            get { return "0.0"; }
        }

        /// <summary>
        /// Write-only, and a null value is ignored. An active recording is stopped and restarted
        /// around the swap, so the simulators are rebuilt from the new traces and trigger, and
        /// buffer size, position and trigger count return to zero.
        /// </summary>
        public ScopeSettings ScopeSettings 
        {
            set
            {
                // error checking
                if (value == null)
                    return;

                // check if currently recording
                bool recording = IsRecording();
                // if yes then stop
                if (recording == true)
                {
                    StopRecording();
                }

                // save new settings
                m_scopeSettings = value;

                // check if needed to restart recording
                if (recording == true)
                {
                    StartRecording();
                }
            }
        }

        public BufferPosition BufferSize
        {
            get { return new BufferPosition(m_bufferSize); }
        }

        /// <summary>
        /// The setter accepts positions from 0 to m_bufferSize - 1, for example 0 to 130999 after
        /// StopRecording. With an empty buffer, as at the start of a recording, every value throws.
        /// </summary>
        public BufferPosition BufferPosition
        {
            get { return new BufferPosition(m_bufferPosition); }
            set 
            {
                // check that the position is in range
                if (value.Value >= 0 && value.Value < m_bufferSize)
                {
                    m_bufferPosition = value.Value; 
                }
                else // out of range
                {
                    throw new Exception("Invalid buffer position. Must be between 0 and " + 
                        m_bufferSize.ToString() + ".");
                }
            }
        }

        /// <summary>
        /// Changing the frame size also changes TotalBufferSize and the size of each update.
        /// Simulators already built by StartRecording keep the frame size they were given.
        /// </summary>
        public BufferPosition FrameSize
        {
            get { return new BufferPosition(m_frameSize); }
            set { m_frameSize = value.Value; }
            
        }
        
        /// <summary>
        /// Measured in seconds, the same unit as Sweep.Seconds.
        /// </summary>
        public double UpdateTimeSegment
        {
            get { return m_updateTimeSpan; }
            set { m_updateTimeSpan = value; }
        }
        
        public ScopeHardwareType ScopeHardwareType
        {
            get { return ScopeHardwareType.ScopeHardwareType_Simulator; }
        }
        /// <summary>
        /// Assigned values are discarded.
        /// </summary>
        public WaveformBufferList WaveformBufferList
        {
            set
            { }
        }
        #endregion        

        #region private methods

        /// <summary>
        /// Loop of the background thread: it waits for any request event, runs the matching handler
        /// and repeats until the abort event is picked. Each handler resets its own event before
        /// building the update, so a request that arrives during the work is not lost. Each handler
        /// also catches its own errors, so one failed update leaves the thread running.
        /// </summary>
        internal void UpdateThread()
        {
            // signal handlers
            WaitHandle[] waitHandles = new WaitHandle[5] { m_eventAbort, 
                                                           m_eventUpdateWaveformValues,
                                                           m_eventUpdateDigitalValues,
                                                           m_eventUpdateRpmValues,
                                                           m_eventUpdateBufferValues};

            // rpm values
            int rpmMin = 1650;
            // The RPM state lives in locals of this thread and persists across loop passes. A
            // starting average of 2000 with trend 6 makes the first six RPM updates climb.
            int rpmMax = 2850;
            int rpmAvg = 2000;
            int rpmTrend = 6;

            // flag to exit thread
            bool exitThread = false;

            // thread until termination signaled
            while (exitThread == false)
            {

                // The outer catch keeps the loop alive if waiting or dispatching throws.
                try
                {
                    // wait for handles or abort
                    int handleNumber = WaitHandle.WaitAny(waitHandles);

                    // WaitAny returns the index in waitHandles of a signaled event, and the lowest
                    // index when several are set. So abort wins, and waveform updates come before
                    // digital, RPM and buffer ones. The case numbers must follow the array order.
                    switch (handleNumber)
                    {
                        case 0: 		// m_eventAbort
                        {
                            // exit thread
                            exitThread = true;
                            break;
                        }
                        case 1: 		// m_eventUpdateWaveformValues
                        {
                            // update digital values
                            try
                            {
                                // Without this reset the event would stay signaled, and WaitAny
                                // would keep returning 1 in a tight loop.
                                m_eventUpdateWaveformValues.Reset();

                                // notify observers
                                if (OnUpdateWaveformValues != null)
                                {
                                    // get number of display points to fill specified time segment
                                    uint displayPoints = (uint)((Math.Min(m_updateTimeSpan,
                                                                          m_scopeSettings.Sweep.Seconds) * m_frameSize) /
                                                                          m_scopeSettings.Sweep.Seconds);

                                    // displayPoints above is the share of a frame covered by
                                    // m_updateTimeSpan. With 500-point frames, 0.1 s of a 0.5 s
                                    // sweep gives 0.1 * 500 / 0.5 = 100 points, and a sweep of 0.1
                                    // s or shorter gives the whole 500-point frame.
                                    WaveformUpdateEventArgs eventArgs = new WaveformUpdateEventArgs();
                                    eventArgs.Waveforms = new WaveformList();

                                    // determine if display trigger is found
                                    if (m_scopeSettings.Triggers.SelectedTrigger.AssociatedTrace != null)
                                    {
                                        // check if first time through
                                        if (m_triggerCount == 0)
                                        {
                                            // find one second's worth of buffer (this should be enough for 1us sweeps for entire screen = 500 frames)
                                            Trace trace = m_scopeSettings.Triggers.SelectedTrigger.AssociatedTrace;
                                            // The trigger trace's position in the list selects its
                                            // simulator, which searches for the trigger starting
                                            // from the current buffer position.
                                            int traceIndex = m_scopeSettings.Traces.IndexOf(trace);
                                            uint triggerPosition = m_simulators[traceIndex].FindDisplayTriggerPosition(m_bufferPosition);

                                            // A position inside the whole buffer moves the read
                                            // position onto the trigger. Otherwise the waveforms
                                            // are flagged as having no display trigger, and
                                            // reading continues from the current position.
                                            if (triggerPosition >= 0 && triggerPosition < TotalBufferSize)
                                            {
                                                m_bufferPosition = triggerPosition;
                                                eventArgs.Waveforms.DisplayTriggerFound = true;
                                            }
                                            else
                                            {
                                                eventArgs.Waveforms.DisplayTriggerFound = false;
                                            }
                                        }
                                        // not first time through
                                        else if ((m_triggerCount + displayPoints) > m_frameSize)
                                        {
                                            // give points up to buffer end
                                            displayPoints = m_frameSize - m_triggerCount;
                                        }
                                    }

                                    // read sample if enabled
                                    for (int traceCount = 0; traceCount < m_scopeSettings.Traces.Count; traceCount++)
                                    {
                                        // The clipping above keeps a triggered frame from
                                        // overrunning. With 500-point frames, 400 points already
                                        // sent and 200 requested, only 100 points are read, which
                                        // ends the frame exactly. The count then reaches 500 and
                                        // resets to 0 below, so the next update searches for a new
                                        // trigger.
                                        if (m_scopeSettings.Traces[traceCount].Enabled.Value == true)
                                        {
                                            // create a waveform object
                                            Waveform waveform = new Waveform();
                                            waveform.TraceId = new TraceId(m_scopeSettings.Traces[traceCount].Id);
                                            // Determine if partial waveform
                                            waveform.IndexOfPartialWaveform = new BufferPosition(m_triggerCount);
                                            // Each enabled trace reads the same number of points
                                            // from the same buffer position, so all waveforms in
                                            // one update line up. The offset set above is
                                            // m_triggerCount, which only advances while a trigger
                                            // trace is selected.
                                            waveform.Points = m_simulators[traceCount].GetData(m_bufferPosition,
                                                                                                 displayPoints);
                                            waveform.NumberPointsPerSweep = new BufferPosition(m_simulators[traceCount].NumberOfPointsPerFrame);
                                            // add waveform
                                            eventArgs.Waveforms.Add(waveform);
                                        }
                                    }

                                    // check if display triger found
                                    if (m_scopeSettings.Triggers.SelectedTrigger.AssociatedTrace != null)
                                    {
                                        // increase count
                                        m_triggerCount += displayPoints;

                                        // check if next display
                                        if (m_triggerCount >= m_frameSize)
                                        {
                                            // reset the trigger count
                                            m_triggerCount = 0;
                                        }
                                    }

                                    // calculate buffer values
                                    if (m_bufferSize != TotalBufferSize)
                                    {
                                        // calculate buffer size if recording
                                        m_bufferSize = m_bufferPosition + (uint)eventArgs.Waveforms[0].Points.Length;
                                        // While recording fills the buffer, the size follows the
                                        // read position plus the points just sent, capped at
                                        // TotalBufferSize; once it equals the total, this block is
                                        // skipped. Waveforms[0] requires at least one enabled
                                        // trace; otherwise the index throws, the catch below logs
                                        // it and no update is raised.
                                        if (m_bufferSize > TotalBufferSize)
                                            m_bufferSize = TotalBufferSize;
                                    }
                                    // The position advances by the same count and wraps. With
                                    // 131000 total points, position 130900 plus 200 points gives
                                    // 131100, which wraps to 100.
                                    m_bufferPosition += (uint)eventArgs.Waveforms[0].Points.Length;
                                    if (m_bufferPosition >= TotalBufferSize)
                                        m_bufferPosition = m_bufferPosition - TotalBufferSize;

                                    // update observers
                                    OnUpdateWaveformValues(this, eventArgs);
                                }
                            }
                            catch(Exception e)
                            {
                                // Errors such as missing settings, or no simulators before the
                                // first recording, end up here. The event has already been reset,
                                // so the thread simply waits for the next request.
                                Logging.Error("Error Message: ", e);
                            }

                            break;
                        }	
                        case 2: 		// m_eventUpdateDigitalValues
                        {
                            // update digital values
                            try
                            {
                                m_eventUpdateDigitalValues.Reset();

                                // An ignition scope on an ignition sweep gets an empty ignition
                                // update instead of per-trace values.
                                if((m_scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope) 
                                    && m_scopeSettings.Sweep.IsIgnitionSweep())
                                {
                                    IgnitionDigitalUpdateEventArgs eventArgsIgnition = new IgnitionDigitalUpdateEventArgs();

                                    // update observers
                                    if (OnUpdateIgnitionDigitalValues != null)
                                    {
                                        OnUpdateIgnitionDigitalValues(this, eventArgsIgnition);

                                    }
                                }
                                else
                                {
                                    // notify observers
                                    if (OnUpdateDigitalValues != null)
                                    {
                                        // Plain digital values are produced only for the default
                                        // scope type, the graphing meter or the digital meter.
                                        // Other types get no update.
                                        if (m_scopeSettings.ScopeType == default(ScopeType)
                                            || m_scopeSettings.ScopeType == ScopeType.ScopeType_GraphingMeter
                                            || m_scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter)
                                        {
                                            DigitalUpdateEventArgs eventArgs = new DigitalUpdateEventArgs();
                                            eventArgs.DigitalValueList = new DigitalValueList();

                                            // add each channel enabled
                                            System.Random random = new System.Random();

                                            for (int traceCount = 0; traceCount < m_scopeSettings.Traces.Count; traceCount++)
                                            {
                                                if (m_scopeSettings.Traces[traceCount].Enabled.Value == true)
                                                {
                                                    // create a DigitalValue object
                                                    float min = (float)(Math.Truncate((random.NextDouble() * 1000.0)) / 100);
                                                    // Random readings: min is a draw truncated to
                                                    // hundredths, from 0 to 9.99 (a draw of 0.4567 gives
                                                    // 456 / 100 = 4.56). max is the negated min minus up
                                                    // to one, and average is min plus up to one. None of
                                                    // these values follow the simulated signal.
                                                    float max = (float)(-min - random.NextDouble());
                                                    float average = (float)(min + random.NextDouble());
                                                    DigitalValue value = new DigitalValue(new TraceId(m_scopeSettings.Traces[traceCount].Id),
                                                                                            min,
                                                                                            max,
                                                                                            average,
                                                                                            Single.PositiveInfinity,
                                                                                            Single.NegativeInfinity,
                                                                                            2);

                                                    // add digital value
                                                    eventArgs.DigitalValueList.Add(value);
                                                }
                                            }
                                            // update observers
                                            OnUpdateDigitalValues(this, eventArgs);
                                        }                                        
                                    }
                                }

                            }
                            catch (Exception e)
                            {
                                Logging.Error("Error Message: ", e);
                            }
                            break;
                        }		
                        case 3: 		// m_eventUpdateRpmValues
                        {
                            // update rpm values
                            try
                            {
                                m_eventUpdateRpmValues.Reset();

                                // notify observers
                                if (OnUpdateRpmValues != null)
                                {
                                    RpmUpdateEventArgs eventArgs = new RpmUpdateEventArgs();
                                    eventArgs.RpmValueList  = new RpmValueList();
    
                                    System.Random random = new System.Random();
                                    // get random trend
                                    if (rpmTrend == 0)
                                    {
                                        // rpmTrend counts the steps left in one direction:
                                        // positive means rising, negative means falling. When it
                                        // reaches 0, a new count from 0 to 9 is drawn and negated
                                        // on roughly half of the draws.
                                        rpmTrend = (int)((random.NextDouble() * 10));
                                        if ((int)(random.NextDouble() * 1000) < 500)
                                            rpmTrend *= -1;
                                    }
                                    // Each step moves the average by 0 to 99. A drawn trend of 0
                                    // is treated as rising: one rise takes the trend to -1, one
                                    // fall then returns it to 0, and a new draw follows.
                                    int rand = (int)(random.NextDouble() * 100);
                                    if (rpmTrend < 0)
                                    {
                                        rpmAvg-= rand;
                                        rpmTrend++;
                                    }
                                    else
                                    {
                                        rpmAvg+= rand;
                                        rpmTrend--;
                                    }

                                    // cap range
                                    if (rpmAvg < 500)
                                        rpmAvg = 500;
                                    if (rpmAvg > 4800)
                                        rpmAvg = 4800;

                                    // calculate rpm min and max
                                    rpmMin = rpmAvg - 400;
                                    // Example: an average of 2000 rising by 37 gives 2037, with
                                    // min 1637 and max 2487. Clamping keeps the average within 500
                                    // to 4800, so min stays at or above 100 and max at or below
                                    // 5250.
                                    rpmMax = rpmAvg + 450;

                                    // create a RpmValue object
                                    RpmValue value = new RpmValue(rpmAvg,rpmMin,rpmMax);

                                    // add values
                                    eventArgs.RpmValueList.Add(value);

                                    // update observers
                                    OnUpdateRpmValues(this, eventArgs);
                                }
                            }
                            catch (Exception e)
                            {
                                Logging.Error("Error Message: ", e);
                            }
                            break;
                        }		
                        case 4: 		// m_eventUpdateBufferValues
                        {
                            // update buffer values
                            try
                            {
                                m_eventUpdateBufferValues.Reset();

                                // update observers
                                if (OnUpdateBufferValues != null)
                                {
                                    // Posts the same size, capacity and position values that
                                    // GetWaveforms reports, but from the update thread.
                                    UpdateBufferValuesEventArgs eventArgs = new UpdateBufferValuesEventArgs(new BufferPosition(m_bufferSize),
                                                                                                            new BufferPosition(TotalBufferSize),
                                                                                                            new BufferPosition(m_bufferPosition));

                                    OnUpdateBufferValues(this, eventArgs);
                                }
                            }
                            catch (Exception e)
                            {
                                Logging.Error("Error Message: ", e);
                            }
                            break;
                        }		
                    }


                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                }
            }

        }

        /// <summary>
        /// Capacity of the simulated buffer in points: frame count times frame size, 262 * 500 =
        /// 131000 by default. It follows any change made through FrameSize.
        /// </summary>
        protected uint TotalBufferSize
        {
            get { return (m_numberOfFrames * m_frameSize); }
        }

        #endregion

        #region IScopeBusinessObject event handlers


        /// <summary>
        /// Goes through the ScopeSettings setter, so a settings change during recording restarts
        /// the recording and a null new value is ignored.
        /// </summary>
        public void ScopeBusiness_OnScopeSettingsChangeEvent(object scopeBusiness, ScopeSettingsChangeEventArgs eventArgs)
        {
            ScopeSettings = eventArgs.NewScopeSettings;
        }

        #endregion           
       
        #region IScopController event handlers

        public void ScopeController_OnActivationStatusChange(bool isActivated)
        {
 
        }
             

        #endregion

        #region IPeripheralCommunication - BTLE Implementation

        /// <summary>
        /// Raised by Open with Communication_Ok when the count moves up from zero, and by Close
        /// with Communication_Lost when the count reaches zero. Both report a Bluetooth connection.
        /// </summary>
        public event EventHandler<PeripheralCommunicationEventArgs> PeripheralCommState;

        #endregion

    }
}
