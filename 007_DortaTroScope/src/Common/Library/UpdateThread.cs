using System;
using System.Threading;

namespace Dortatro.Scope.Common.Library
{
    //This class should normally not be created by outside code.
    public class UpdateThread
    {
        #region Public Member Variables


        #endregion

        #region Protected Member Variables
        #endregion

        #region Private Member Variables
        //Schedule Thread
        private Thread m_timerThread;
        /// <summary>
        /// Stop sets this to end the loop; the loop checks it without waiting at the top of each
        /// pass.
        /// </summary>
        private ManualResetEvent m_eventAbort;
        //Event used to force an update
        private ManualResetEvent m_eventReadyForUpdate;
        private bool m_running = false;

        //Update every 1/10 second (milliseconds)
        private int m_timerInterval = 100;
        private int m_minSleepTime = 10;
        #endregion

        #region Constructors
        //This constructor should not be called directly it should be called by derived classes
        //and only after the frame and trace handler have been setup properly.
        protected UpdateThread()
        {
            m_eventAbort = new ManualResetEvent(false);
            m_eventReadyForUpdate = new ManualResetEvent(false);
        }

        #endregion

        #region Destructors
        #endregion

        #region Public Property Methods
        public void Start()
        {
            if (IsRunning())
                throw new Exception("UpdateThread.StartRecording: already running");

            // Waits for a previous worker to finish so it cannot miss its abort or clear the
            // events of this run.
            if (m_timerThread != null && m_timerThread != Thread.CurrentThread)
                m_timerThread.Join();

            // Clears any leftover abort first; otherwise the new thread would exit on its first
            // check.
            m_eventAbort.Reset();
            // Set so the first pass runs Update at once instead of waiting a full interval.
            m_eventReadyForUpdate.Set();

            m_timerThread = new Thread(TimerThread);
            // Background thread, so it never keeps the process alive on exit.
            m_timerThread.IsBackground = true;
            m_timerThread.Start();
            m_running = true;
        }

        public void Stop()
        {
            if (IsRunning())
            {
                // Setting abort wakes WaitAny at index 0, and the loop then ends. Stop returns
                // without waiting for the thread to finish.
                m_eventAbort.Set();
                m_eventReadyForUpdate.Reset();
            }
            m_running = false;
        }

        /// <summary>
        /// Lets the next pass run Update without waiting out the interval.
        /// </summary>
        public void ReadyForUpdate()
        {
            m_eventReadyForUpdate.Set();
        }


        public int TimerInterval
        {
            get { return m_timerInterval; }
            set { m_timerInterval = value; }
        }

        public int MinSleepTime
        {
            set { m_minSleepTime = value; }
        }
        #endregion

        #region Public Methods
        #endregion

        #region Private Properties
        #endregion

        #region Protected Methods
        protected bool IsRunning()
        {
            return m_running;
        }

        protected bool ShouldAbort()
        {
            // Zero timeout, so this polls the event without blocking.
            return m_eventAbort.WaitOne(0, false);
        }

        /// <summary>
        /// Each pass waits up to TimerInterval for abort or ready, and on ready runs Update and
        /// then sleeps for the rest of the interval. A timeout alone never calls Update, so updates
        /// only happen after ReadyForUpdate has been called.
        /// </summary>
        protected void TimerThread()
        {
            //set-up array of wait handles for our two events
            WaitHandle[] waitHandles = new WaitHandle[2];
            waitHandles[0] = m_eventAbort;
            waitHandles[1] = m_eventReadyForUpdate;

            //timer thread loop
            while (!ShouldAbort())
            {
                //get next waveform or wait timer interval
                int index = WaitHandle.WaitAny(waitHandles, m_timerInterval, false);

                switch (index)
                {
                    case 0: // Abort event
                        {
                            break;
                        }
                    case 1: // Timer event
                        {
                            // Reset before Update, so a ReadyForUpdate call made during Update is
                            // kept for the next pass.
                            m_eventReadyForUpdate.Reset();
                            TimeSpan timerInterval = new TimeSpan(0, 0, 0, 0, m_timerInterval);
                            TimeSpan timeAfterUpdate = new TimeSpan();
                            TimeSpan adjustedSleepTime = new TimeSpan();

                            DateTime before = new DateTime();
                            before = DateTime.Now;

                            Update();

                            timeAfterUpdate = DateTime.Now - before;

                            // Example: with a 100 ms interval, an Update taking 30 ms is followed
                            // by a 70 ms sleep. An Update taking 120 ms is followed by
                            // MinSleepTime (10 ms by default).
                            if (timerInterval >= timeAfterUpdate)
                            {
                                adjustedSleepTime = timerInterval - timeAfterUpdate;
                            }
                            else
                            {
                                adjustedSleepTime = new TimeSpan(0, 0, 0, 0, m_minSleepTime);
                            }

                            Thread.Sleep(adjustedSleepTime);
                            break;
                        }
                    case WaitHandle.WaitTimeout:
                        {
                            break;
                        }
                }
            }
            // Leaves both events cleared so a later Start begins from a known state.
            m_eventAbort.Reset();
            m_eventReadyForUpdate.Reset();
        }

        //Derived class should define what to do on each update.
        protected virtual void Update()
        {

        }
        #endregion

        #region Private Methods
        #endregion

        #region Events
        #endregion

        #region Delegates
        #endregion


    }
}
