/*
 * Times one manual snapshot on a worker thread and reports how it ended through the callbacks
 * object. Start resets both events and launches SnapshotThread with the duration in seconds. The
 * thread polls every 100 ms until the deadline passes, Stop sets the end event, or Abort sets the
 * abort event. Stop and Abort block until the thread has issued its callback and exited, then drop
 * the thread.
 */
using System;
using System.Threading;

namespace Dortatro.Scope.Hardware.Obdelia
{
    internal class ObdeliaSnapshotThread
    {
        protected Thread m_thread;
        protected ManualResetEvent m_eventAbortManualSnapshot;
        protected ManualResetEvent m_eventEndManualSnapshot;
        protected ICallbacks m_callbacks;

        /// <summary>
        /// Polling interval in milliseconds, so a deadline or signal is noticed up to this much
        /// late.
        /// </summary>
        const int m_threadSleepTime = 100;

        public ObdeliaSnapshotThread()
        {
            m_eventAbortManualSnapshot = new ManualResetEvent(false);
            m_eventEndManualSnapshot = new ManualResetEvent(false);
        }

        public void Start(float secondsToSleep)
        {
            // Both events are manual-reset, so a signal left over from an earlier run is cleared
            // here before the new thread can see it.
            m_eventAbortManualSnapshot.Reset();
            m_eventEndManualSnapshot.Reset();
            m_thread = new System.Threading.Thread(new ParameterizedThreadStart(SnapshotThread));
            m_thread.Start(secondsToSleep);
        }
        public void Stop()
        {
            m_eventEndManualSnapshot.Set();
            m_thread.Join();
            m_thread = null;
        }
        public void Abort()
        {
            m_eventAbortManualSnapshot.Set();
            m_thread.Join();
            m_thread = null;
        }

        public ICallbacks Callbacks {
            set { m_callbacks = value; }
        }
        protected void SnapshotThread(object secondsToSleep)
        {
            // Seconds become whole milliseconds, truncated: 2.5 gives 2500.
            int msToSleep = (int)((float)secondsToSleep * 1000.0f);
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, msToSleep);
            DateTime endTime = DateTime.MinValue;
            endTime = DateTime.Now + ts;

            bool isEndEvent = false;
            bool isAbortEvent = false;
            while (true)
            {
                DateTime dt = DateTime.Now;
                // The deadline is tested before the events, so a run that has already timed out
                // reports an end even if abort was also signalled.
                if (dt > endTime)
                {
                    isEndEvent = true;
                    break;
                }
                if (m_eventAbortManualSnapshot.WaitOne(0, false))
                {
                    m_eventAbortManualSnapshot.Reset();
                    isAbortEvent = true;
                    break;
                }
                if (m_eventEndManualSnapshot.WaitOne(0, false))
                {
                    m_eventEndManualSnapshot.Reset();
                    isEndEvent = true;
                    break;
                }
                System.Threading.Thread.Sleep(m_threadSleepTime);
            }

            // The callback runs on this worker thread before Stop or Abort return from Join, and
            // m_callbacks must be set by then because it is used without a null check.
            if (isAbortEvent)
            {
                EventArgs e = new EventArgs();
                m_callbacks.CallbackAbortSnapshot(e);
            }
            else if (isEndEvent)
            {
                EventArgs e = new EventArgs();
                m_callbacks.CallbackEndSnapshot(e);
            }
        }
    }
}
