/*
 * Runs background loops that pull data from an ObdeliaHardware object and push it to the callbacks
 * object. Start begins recording and launches waveform, digital and buffer-status threads. Each
 * thread waits on an abort event and an update event; when a Request method sets the update event,
 * the thread resets it, reads from the hardware and calls the matching callback. A heartbeat
 * thread pings the hardware periodically and sets or clears the shared CommunicationLost flag,
 * which keeps the readers off the hardware until a good ping restarts recording and re-signals
 * them. Hardware must be assigned before Start or StartHeartbeat, which otherwise return false.
 */
using System;
using System.Threading;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Hardware.Obdelia
{
    /// <summary>
    /// Each reader serves one request at a time, and repeated Request calls before the thread
    /// resets its event collapse into a single read.
    /// </summary>
    internal class ObdeliaThreads
    {
        #region Private Members
        /// <summary>
        /// Update events are set by the Request methods, by failed reads as a retry, and by the
        /// heartbeat after recovery; being manual-reset, several sets before a wait count once.
        /// </summary>
        protected ManualResetEvent            m_eventUpdateWaveformValues;
        protected ManualResetEvent            m_eventUpdateDigitalValues;
        protected ManualResetEvent            m_eventUpdateBufferValues;
        protected ManualResetEvent            m_eventHeartbeat;
        /// <summary>
        /// One abort event per thread; Start and StartHeartbeat reset them, so an abort left set by
        /// an earlier stop does not end the new threads.
        /// </summary>
        protected ManualResetEvent            m_eventAbortWaveform;
        protected ManualResetEvent            m_eventAbortDigital;
        protected ManualResetEvent            m_eventAbortBufferStatus;
        protected ManualResetEvent            m_eventAbortHeartbeat;
        protected ObdeliaHardware                 m_hardware;
        protected ICallbacks                  m_callbacks;
        protected Thread                      m_waveformThread;
        protected Thread                      m_digitalThread;
        protected Thread                      m_bufferStatusThread;
        protected Thread                      m_heartbeatThread;
        /// <summary>
        /// Shared by all four threads and accessed only through the locked CommunicationLost
        /// property.
        /// </summary>
        protected bool                        m_communicationLost;
        /// <summary>
        /// Heartbeat period in milliseconds: 1000 while the hardware reports active and 5000
        /// otherwise, read afresh before each beat.
        /// </summary>
        protected int                         m_heartbeatTimeout      = 1000;


        #endregion

        #region Public Constructors

        public ObdeliaThreads()
        {
            m_eventUpdateWaveformValues = new ManualResetEvent(false);
            m_eventUpdateDigitalValues = new ManualResetEvent(false);
            m_eventUpdateBufferValues = new ManualResetEvent(false);
            m_eventHeartbeat = new ManualResetEvent(false);
            m_eventAbortWaveform = new ManualResetEvent(false);
            m_eventAbortDigital = new ManualResetEvent(false);
            m_eventAbortBufferStatus = new ManualResetEvent(false);
            m_eventAbortHeartbeat = new ManualResetEvent(false);
            m_communicationLost = false;
        }

        #endregion

        #region Public Properties

        public ICallbacks Callbacks {
            set { m_callbacks = value; }
        }
        /// <summary>
        /// Each assignment subscribes to the activation change, so the heartbeat period follows the
        /// hardware state.
        /// </summary>
        public ObdeliaHardware Hardware {
            set {
                m_hardware = value;
                m_hardware.OnActivateStatusChange += Hardware_OnActivateStatusChange;
            }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Recording must start successfully (StartRecording returns 0) before any thread is
        /// created; on any other result, or with no hardware, nothing runs and false is returned.
        /// </summary>
        public bool Start()
        {
            bool isOK = false;
            m_eventAbortWaveform.Reset();
            m_eventAbortDigital.Reset();
            m_eventAbortBufferStatus.Reset();
            if (m_hardware != null)
            {
                int hardwareResult = m_hardware.StartRecording();
                if (hardwareResult == 0)
                {
                    m_waveformThread = new Thread(new ThreadStart(WaveformThread));
                    m_waveformThread.IsBackground = true;
                    m_digitalThread = new Thread(new ThreadStart(DigitalThread));
                    m_digitalThread.IsBackground = true;
                    m_bufferStatusThread = new Thread(new ThreadStart(BufferStatusThread));
                    m_bufferStatusThread.IsBackground = true;
                    m_waveformThread.Start();
                    m_digitalThread.Start();
                    m_bufferStatusThread.Start();
                    isOK = true;
                }
            }

            return isOK;
        }

        /// <summary>
        /// Signals the threads to stop and waits for them to finish, unless called from one of
        /// them. With no threads running, this counts as success.
        /// </summary>
        public bool Stop()
        {
            bool isOK = false;
            if (m_waveformThread != null && m_digitalThread != null && m_bufferStatusThread != null)
            {
                // All abort events are set before StopRecording, and each reader rechecks its
                // abort event after reading, so no update is delivered once stopping has begun.
                m_eventAbortWaveform.Set();
                m_eventAbortDigital.Set();
                m_eventAbortBufferStatus.Set();
                // Joining and clearing happen only with hardware attached; without it the abort
                // events are still set, but false is returned and the thread references stay.
                if (m_hardware != null)
                {
                    m_hardware.StopRecording();
                    JoinThread(m_waveformThread);
                    JoinThread(m_digitalThread);
                    JoinThread(m_bufferStatusThread);
                    m_waveformThread = null;
                    m_digitalThread = null;
                    m_bufferStatusThread = null;
                    isOK = true;
                }
            }
            else
            {
                isOK = true;
            }
            return isOK;
        }

        public bool StartHeartbeat()
        {
            bool isOK = false;
            // Calling again while a heartbeat thread exists does nothing and reports success.
            if (m_heartbeatThread != null)
            {
                isOK = true;
            }
            else
            {
                m_eventAbortHeartbeat.Reset();
                if (m_hardware != null)
                {
                    m_heartbeatThread = new Thread(new ThreadStart(HeartbeatThread));
                    m_heartbeatThread.IsBackground = true;
                    m_heartbeatThread.Start();
                    // Setting the heartbeat event right after start makes the first ping happen at
                    // once instead of one period later.
                    m_eventHeartbeat.Set();
                    isOK = true;
                }
            }

            return isOK;
        }

        public bool StopHeartbeat()
        {
            bool isOK = false;
            if (m_heartbeatThread != null)
            {
                // The thread is not joined; it ends at its next loop check, which can come after
                // the sleep of the beat in progress, up to m_heartbeatTimeout ms.
                m_eventAbortHeartbeat.Set();
                m_heartbeatThread = null;
                isOK = true;
            }
            else
            {
                //  nothing running
                isOK = true;
            }
            return isOK;
        }

        /// <summary>
        /// Request methods only set an event and return at once; the read happens on the matching
        /// thread, and a request made while communication is lost is dropped when that thread
        /// resets the event.
        /// </summary>
        public void RequestWaveform()
        {
            m_eventUpdateWaveformValues.Set();
        }
        public void RequestDigital()
        {
            m_eventUpdateDigitalValues.Set();
        }
        public void RequestStatus()
        {
            m_eventUpdateBufferValues.Set();
        }

        #endregion

        #region Protected Threads

        internal void WaveformThread()
        {
            // Abort comes first because WaitAny returns the lowest index among signalled handles,
            // so a pending abort wins over a pending update.
            ManualResetEvent[] eventArray = new ManualResetEvent[] {
                m_eventAbortWaveform,
                m_eventUpdateWaveformValues };
            DateTime lastWaveformUpdateTime = DateTime.Now;
            TimeSpan waveformTimeSpan = new TimeSpan();
            // The window is computed once per thread start, in milliseconds: sweep seconds × 1000,
            // doubled for a 1 s sweep when probe 1 is in duty cycle, frequency or pulse width
            // test-lead mode. For example, 0.5 s gives 500 ms, and 1 s with the frequency probe
            // gives 2000 ms. A later sweep change takes effect here only after Stop and Start.
            if (m_hardware.ObdeliaSettings.GetSweep().Value == 1.0)
            {
                if (m_hardware.ObdeliaSettings.ChannelProbe1 == ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead_DutyCycle ||
                    m_hardware.ObdeliaSettings.ChannelProbe1 == ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead_Frequency ||
                    m_hardware.ObdeliaSettings.ChannelProbe1 == ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead_PulseWidth) {
                    waveformTimeSpan = new TimeSpan(0, 0, 0, 0,
                        (int)(m_hardware.ObdeliaSettings.GetSweep().Value * 2 * 1000.0f));
                } else {
                    waveformTimeSpan = new TimeSpan(0, 0, 0, 0,
                        (int)(m_hardware.ObdeliaSettings.GetSweep().Value * 1000.0f));
                }
            }
            else {
                waveformTimeSpan = new TimeSpan(0, 0, 0, 0,
                    (int)(m_hardware.ObdeliaSettings.GetSweep().Value * 1000.0f));
            }


            while (!m_eventAbortWaveform.WaitOne(0, false))
            {
                try
                {
                    int waitResult = WaitHandle.WaitAny(eventArray);
                    switch (waitResult)
                    {
                        // Break only leaves the switch; the abort event stays set, so the while
                        // condition then ends the loop.
                        case 0:  //  wants to exit
                            {
                                break;
                            }
                        case 1:  //   update waveform
                            {
                                m_eventUpdateWaveformValues.Reset();
                                if (!CommunicationLost)
                                {
                                    // For the graphingmeter scope type, a gap longer than the
                                    // window since the last update counts as a new sweep, so the
                                    // partial waveform in the hardware is reset first.
                                    if (m_hardware.ObdeliaSettings.ScopeType == ObdeliaSettings.ObdeliaScopeType.ObdeliaScopeType_Graphingmeter)
                                    {
                                        //  see if a new sweep has been started
                                        DateTime dt = DateTime.Now;
                                        if (lastWaveformUpdateTime + waveformTimeSpan < dt)
                                        {
                                            m_hardware.ResetPartialWaveform();

                                            //  if it is more than 1 second sweep, send an event with no waveform to
                                            //  keep it from possibly holding onto old data
                                            if (m_hardware.ObdeliaSettings.GetSweep().Value > 1.0)
                                            {
                                                m_callbacks.CallbackUpdateWaveforms(new WaveformUpdateEventArgs());
                                            }
                                        }
                                    }
                                    // Updated on every handled request, whatever the scope type,
                                    // so the window measures time between requests.
                                    lastWaveformUpdateTime = DateTime.Now;

                                    WaveformUpdateEventArgs waveformUpdateEventArgs;
                                    int result = CreateWaveformUpdateEventArgs(out waveformUpdateEventArgs);
                                    if (result == 0 && waveformUpdateEventArgs != null)
                                    {
                                        // Checked again after the read, which may be slow, so
                                        // nothing is delivered once Stop has set the abort event.
                                        if (!m_eventAbortWaveform.WaitOne(0, false))
                                        {
                                            if (m_callbacks != null)
                                            {
                                                m_callbacks.CallbackUpdateWaveforms(waveformUpdateEventArgs);
                                            }
                                        }
                                    }
                                    else if (result == -2)
                                    {
                                        // A -2 result marks communication lost only when the
                                        // trigger is not normal; in normal trigger mode it simply
                                        // requests again at once.
                                        if (!m_hardware.IsTriggerNormal) {
                                            CommunicationLost = true;
                                        } else {
                                            m_eventUpdateWaveformValues.Set();
                                        }
                                    }
                                    else
                                    {
                                        // Any other failure sets the event again, so the next pass
                                        // reads again with no delay.
                                        m_eventUpdateWaveformValues.Set();
                                    }
                                }
                                break;
                            }
                        default:
                            {
                                //  do nothing
                                break;
                            }
                    }
                }
                catch (Exception e)
                {
                    // Exceptions are logged and the request repeated, so one failed read does not
                    // end the thread.
                    Logging.Error("Error Message: ", e);
                    m_eventUpdateWaveformValues.Set();
                }
            }
        }

        internal void DigitalThread()
        {
            ManualResetEvent[] eventArray = new ManualResetEvent[] {
                m_eventAbortDigital,
                m_eventUpdateDigitalValues };
            while (!m_eventAbortDigital.WaitOne(0, false))
            {
                int waitResult = WaitHandle.WaitAny(eventArray);
                switch (waitResult)
                {
                    case 0:  //  wants to exit
                        {
                            break;
                        }
                    case 1:  //   update digital
                        {
                            try
                            {
                                m_eventUpdateDigitalValues.Reset();
                                // While communication is lost the request is used up without a
                                // read; the heartbeat sets this event again after recovery.
                                if (!CommunicationLost)
                                {
                                    DigitalUpdateEventArgs digitalUpdateEventArgs;
                                    int result = CreateDigitalUpdateEventArgs(out digitalUpdateEventArgs);
                                    if (result == 0 && digitalUpdateEventArgs != null)
                                    {
                                        if (!m_eventAbortDigital.WaitOne(0, false))
                                        {
                                            if (m_callbacks != null)
                                            {
                                                m_callbacks.CallbackUpdateDigitalValues(digitalUpdateEventArgs);
                                            }
                                        }
                                    }
                                    else if (result == -2)
                                    {
                                        // A -2 stops retries until the heartbeat clears the flag.
                                        CommunicationLost = true;
                                    }
                                    else
                                    {
                                        // Other failures wait one second before retrying, which
                                        // limits retries to about one per second and also delays
                                        // this thread's response to abort.
                                        Thread.Sleep(1000);
                                        m_eventUpdateDigitalValues.Set();
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                Logging.Error("Error Message: ", e);
                                m_eventUpdateDigitalValues.Set();
                            }
                            break;
                        }
                    default:
                        {
                            //  do nothing
                            break;
                        }
                }
            }
        }

        internal void BufferStatusThread()
        {
            ManualResetEvent[] eventArray = new ManualResetEvent[] {
                m_eventAbortBufferStatus,
                m_eventUpdateBufferValues};
            while (!m_eventAbortBufferStatus.WaitOne(0, false))
            {
                int waitResult = WaitHandle.WaitAny(eventArray);
                switch (waitResult)
                {
                    case 0:  //  wants to exit
                        {
                            break;
                        }
                    case 1:  //   update status
                        {
                            try
                            {
                                m_eventUpdateBufferValues.Reset();
                                if (!CommunicationLost)
                                {
                                    UpdateBufferValuesEventArgs updateBufferValuesEventArgs;
                                    int result = CreateUpdateBufferValuesEventArgs(out updateBufferValuesEventArgs);
                                    if (result == 0 && updateBufferValuesEventArgs != null)
                                    {
                                        if (!m_eventAbortBufferStatus.WaitOne(0, false))
                                        {
                                            if (m_callbacks != null)
                                            {
                                                m_callbacks.CallbackUpdateStatus(updateBufferValuesEventArgs);
                                            }
                                        }
                                    }
                                    else if (result == -2)
                                    {
                                        CommunicationLost = true;
                                    }
                                    else
                                    {
                                        // Unlike the digital thread, buffer-status failures retry
                                        // at once with no sleep.
                                        m_eventUpdateBufferValues.Set();
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                Logging.Error("Error Message: ", e);
                                m_eventUpdateBufferValues.Set();
                            }
                            break;
                        }
                    default:
                        {
                            //  do nothing
                            break;
                        }
                }
            }
        }

        internal void HeartbeatThread()
        {
            ManualResetEvent[] eventArray = new ManualResetEvent[] {
                m_eventAbortHeartbeat,
                m_eventHeartbeat
            };
            while (!m_eventAbortHeartbeat.WaitOne(0, false))
            {
                int waitResult = WaitHandle.WaitAny(eventArray);

                switch (waitResult)
                {
                    case 0:  //  abort event 
                        {
                            break;
                        }
                    case 1:  //   heartbeat event
                        {
                            try
                            {
                                // The event is reset first and set again in finally after the
                                // sleep, so the thread beats once per m_heartbeatTimeout ms even
                                // when a ping throws.
                                m_eventHeartbeat.Reset();
                                if (m_hardware != null)
                                {
                                    // A return of 0 is a successful ping; anything else marks
                                    // communication lost.
                                    if (m_hardware.Heartbeat() == 0)
                                    {
                                        if (CommunicationLost)
                                        {
                                            // If recording is not running, clearing the flag is
                                            // enough; otherwise recording is restarted and all
                                            // three reader events are set so the readers resume
                                            // the requests dropped during the outage.
                                            if (!m_hardware.IsRecording)
                                            {
                                                CommunicationLost = false;
                                            }
                                            else
                                            {
                                                // If the restart fails, the flag stays set and the
                                                // restart is tried again on the next beat.
                                                if (m_hardware.StartRecording() == 0)
                                                {
                                                    CommunicationLost = false;
                                                    m_eventUpdateWaveformValues.Set();
                                                    m_eventUpdateDigitalValues.Set();
                                                    m_eventUpdateBufferValues.Set();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (!CommunicationLost)
                                        {
                                            CommunicationLost = true;
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                Logging.Error("Error Message: ", e);
                            }
                            finally
                            {
                                // The period is read here on each beat, so a change from the
                                // activation handler applies from the next sleep.
                                Thread.Sleep(m_heartbeatTimeout);
                                m_eventHeartbeat.Set();
                            }
                            break;
                        }
                    default:
                        {
                            //  do nothing
                            break;
                        }
                }
            }
        }


        #endregion

        #region Protected Members

        /// <summary>
        /// Returns the hardware result, or -1 with no hardware; eventArgs is non-null only when the
        /// result is 0 and a list came back, which is why callers test both.
        /// </summary>
        protected int CreateWaveformUpdateEventArgs(out WaveformUpdateEventArgs eventArgs)
        {
            int result = -1;
            eventArgs = null;
            if (m_hardware != null)
            {
                // The live readers ask for history mode without end-of-frame, the opposite pair
                // from the one used when the zoom buffer is built.
                bool isHistoryMode = true;
                bool isEndOfTriggerFrame = false;
                WaveformList waveformList;
                result = m_hardware.GetWaveforms(isHistoryMode, isEndOfTriggerFrame, out waveformList);
                if (result == 0 && waveformList != null)
                {
                    eventArgs = new WaveformUpdateEventArgs();
                    if (eventArgs != null)
                    {
                        eventArgs.Waveforms = waveformList;
                    }
                }
            }
            return result;
        }

        protected int CreateDigitalUpdateEventArgs(out DigitalUpdateEventArgs eventArgs)
        {
            int result = -1;
            eventArgs = null;
            if (m_hardware != null)
            {
                DigitalValueList digitalValueList;
                result = m_hardware.GetDigitalValues(out digitalValueList);
                if (result == 0 && digitalValueList != null)
                {
                    eventArgs = new DigitalUpdateEventArgs();
                    if (eventArgs != null)
                    {
                        eventArgs.DigitalValueList = digitalValueList;
                    }
                }
            }
            return result;
        }
        protected int CreateUpdateBufferValuesEventArgs(out UpdateBufferValuesEventArgs eventArgs)
        {
            int result = -1;
            eventArgs = null;
            if (m_hardware != null)
            {
                uint bufferPosition = 0;
                uint numberPointsPerSweep = 0;
                // numberDataPoints goes in as 1000 and is passed by ref, so if the hardware leaves
                // it unchanged the event reports 1000.
                uint numberDataPoints = 1000;
                result = m_hardware.GetBufferValues(ref bufferPosition, ref numberPointsPerSweep, ref numberDataPoints);
                if (result == 0)
                {
                    // The local names cross over, but the hardware's per-sweep count ends up as
                    // the first constructor argument and its data-point count as the second.
                    BufferPosition bPosition = new BufferPosition(bufferPosition);
                    BufferPosition nPointsPerSweep = new BufferPosition(numberDataPoints);
                    BufferPosition nDataPoints = new BufferPosition(numberPointsPerSweep);
                    eventArgs = new UpdateBufferValuesEventArgs(nDataPoints, nPointsPerSweep, bPosition);
                }
            }
            return result;
        }

        /// <summary>
        /// Locking on this instance serializes the reads and writes coming from the four threads.
        /// </summary>
        protected bool CommunicationLost {
            get {
                lock(this) {
                    return m_communicationLost;
                }
            }
            set {
                lock(this) {
                    m_communicationLost = value;
                }
            }
        }


        #endregion

        #region Private Methodology

        private static void JoinThread(Thread thread)
        {
            // A thread joining itself would block forever, so this check lets a stop begun on a
            // reader thread go on past that thread.
            if (thread != Thread.CurrentThread)
            {
                thread.Join();
            }
        }

        /// <summary>
        /// Raised by the hardware; an active device is pinged every second and an inactive one
        /// every five seconds.
        /// </summary>
        private void Hardware_OnActivateStatusChange(bool isActivate)
        {
            if (isActivate)
            {
                m_heartbeatTimeout = 1000;
            }
            else
            {
                m_heartbeatTimeout = 5000;
            }
        }


        #endregion
    }
}
