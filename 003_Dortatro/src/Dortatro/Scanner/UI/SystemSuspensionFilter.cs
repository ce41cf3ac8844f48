namespace DortaTro.Scanner.UI
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// Replaces the top-level window procedure to answer end-session and power queries, and uses
    /// SetThreadExecutionState to keep the system awake.
    /// </summary>
    internal class SystemSuspensionFilter
    {

        /// <summary>
        /// System asks if it can enter suspension.
        /// </summary>
        public event EventHandler SuspendCancelled;

        /// <summary>
        /// System is entering suspension.
        /// </summary>
        public event EventHandler Suspending;

        /// <summary>
        /// System is leaving suspension.
        /// </summary>
        public event EventHandler Resuming;

        #region Constants

        /// <summary>
        /// Message is a "suspend yes/no" query 
        /// </summary>
        const int WM_QUERYENDSESSION = 0x0011;

        /// <summary>
        /// Message is a session ending notification, indicating that 
        /// the system is going into to suspension.
        /// </summary>
        const int WM_ENDSESSION = 0x0016;

        /// <summary>
        /// A "deny" response for this this query from an application
        /// </summary>
        const int BROADCAST_QUERY_DENY = 0x424D5144;

        /// <summary>
        /// Message is a power broadcast.
        /// </summary>
        const int WM_POWERBROADCAST = 0x0218;

        /// <summary>
        /// Define the Windows procedure message constants.
        /// </summary>
        const int GWL_WNDPROC = -4;

        // WParam for above messages from DBT.H
        const int PBT_APMQUERYSUSPEND = 0x0000;
        const int PBT_APMSUSPEND = 0x0004;
        const int PBT_APMRESUMESUSPEND = 0x0007;

        #endregion

        #region Fields

        private bool isSuspensionAllowed = true;
        private Control attachedWindow;

        private SubClassProcDelegate previousMainWindowProc;
        private SubClassProcDelegate currentMainWindowProc;

        #endregion

        #region Constructor/Destructor

        public SystemSuspensionFilter(Control attachedWindow)
        {
            this.attachedWindow = attachedWindow;

            try
            {
                IntPtr handleToWindowHandle = this.attachedWindow.Handle;

                IntPtr topWindowHandle = handleToWindowHandle;

                // Session and power broadcasts go to top-level windows, so the procedure is installed
                // on the outermost parent rather than on the given control.
                while (GetParent(topWindowHandle) != IntPtr.Zero)
                {
                    topWindowHandle = GetParent(topWindowHandle);
                }

                // The delegate is kept in a field so the garbage collector cannot reclaim it while
                // native code still holds its function pointer.
                this.currentMainWindowProc = new SubClassProcDelegate(FilteredWndProc);

                // With GWL_WNDPROC (-4), SetWindowLongW installs the new procedure and returns the
                // previous one. Unhandled messages are forwarded to that previous procedure.
                this.previousMainWindowProc = SetWindowLongW(
                    topWindowHandle,
                    GWL_WNDPROC,
                    this.currentMainWindowProc);
            }
            catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException)
            {
                // No window subclassing where user32 is not Windows': resuming is still reported
                // through SystemEvents below.
            }

            Microsoft.Win32.SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
        }

        ~SystemSuspensionFilter()
        {
            Microsoft.Win32.SystemEvents.PowerModeChanged -= new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
        }


        /// <summary>
        /// Handles the PowerModeChanged event, article Q327679
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {

            // Only Resume is acted on; other power modes are ignored.
            switch (e.Mode)
            {
                case PowerModes.Resume:
                    this.OnResuming();
                    break;

                default:
                    break;
            }

        }
        #endregion

        #region Windows API
        [DllImport("User32.DLL", CharSet = CharSet.Auto)]
        private static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("User32.DLL", CharSet = CharSet.Auto)]
        private static extern SubClassProcDelegate SetWindowLongW(
            IntPtr hWnd,
            Int32 nIndex,
            SubClassProcDelegate newProc
            );
        #endregion

        #region Constants

        private enum PBT : int
        {
            PBT_APMQUERYSUSPEND = 0x0000,
            PBT_APMQUERYSTANDBY = 0x0001,

            PBT_APMQUERYSUSPENDFAILED = 0x0002,
            PBT_APMQUERYSTANDBYFAILED = 0x0003,

            PBT_APMSUSPEND = 0x0004,
            PBT_APMSTANDBY = 0x0005,

            PBT_APMRESUMECRITICAL = 0x0006,
            PBT_APMRESUMESUSPEND = 0x0007,
            PBT_APMRESUMESTANDBY = 0x0008,

            PBT_APMBATTERYLOW = 0x0009,
            PBT_APMPOWERSTATUSCHANGE = 0x000A,

            PBT_APMOEMEVENT = 0x000B,


            PBT_APMRESUMEAUTOMATIC = 0x0012,

            PBT_POWERSETTINGCHANGE = 0x8013
        }


        /// <summary>
        /// Enumeration of the Execution State constants,
        /// used when changing the execution state
        /// </summary>
        [Flags]
        private enum EXECUTION_STATE : uint
        {
            /// <summary>
            /// System shouldn't go into idle.
            /// </summary>
            ES_SYSTEM_REQUIRED = 0x00000001,

            /// <summary>
            /// Display shouldn't go into idle 
            /// </summary>
            ES_DISPLAY_REQUIRED = 0x00000002,

            /// <summary>
            /// Set flag to indicate that this is the current call, doesn't reset the execution state timeout.
            /// unless either of the above flags are set.
            /// </summary>
            ES_CONTINUOUS = 0x80000000,
        }

        #endregion



        #region Type delegate informaton
        /// <summary>
        /// Delegate type for a window procedure.
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        private delegate Int32 SubClassProcDelegate(IntPtr hWnd, int msg, int wParam, int lParam);
        #endregion

        #region Internal API

        [DllImport("Kernel32.DLL")]
        private static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE state);

        #endregion

        #region Filtering logic

        /// <summary>
        /// This is the window proc we're replacing, so that
        /// we can filter suspend messages.
        /// </summary>
        /// <param name="handleWnd">The windows handle of the window that was replaced</param>
        /// <param name="msg">The msg send to the windows procedure</param>
        /// <param name="windowParam">The parameters to the windows procedure</param>
        /// <param name="longParam"></param>
        /// <returns>Returns the boolean value indicating whether or not the system can enter suspension.</returns>
        private Int32 FilteredWndProc(IntPtr handleWnd, int msg, int windowParam, int longParam)
        {
            switch (msg)
            {
                // The end-session query is answered here and not forwarded; the end-session
                // notification is forwarded to the previous procedure.
                // SuspendCancelled is raised whether the answer allows or denies.
                case WM_QUERYENDSESSION:
                    this.OnSuspendCancelled();
                    return this.isSuspensionAllowed ? Convert.ToInt32(true) : 0;


                case WM_ENDSESSION:

                    this.OnSuspendCancelled();
                    return this.previousMainWindowProc(handleWnd, msg, windowParam, longParam);

                case WM_POWERBROADCAST:
                    switch (windowParam)
                    {
                        case PBT_APMQUERYSUSPEND:

                            // ES_SYSTEM_REQUIRED is kept while suspension is disallowed, and the
                            // call returns the previous state. After AllowSuspension(false) the
                            // previous state is 0x80000001, which is not ES_CONTINUOUS, so
                            // SuspendCancelled is raised.
                            EXECUTION_STATE setExecutionResult = SetThreadExecutionState(
                                this.isSuspensionAllowed
                                    ? EXECUTION_STATE.ES_CONTINUOUS
                                    : EXECUTION_STATE.ES_SYSTEM_REQUIRED | EXECUTION_STATE.ES_CONTINUOUS);

                            if (setExecutionResult != EXECUTION_STATE.ES_CONTINUOUS)
                            {
                                // Something went wrong, so prevent suspension.
                                this.OnSuspendCancelled();
                            }

                            return ReturnAllowOrDeny();

                        case PBT_APMSUSPEND:

                            EXECUTION_STATE setExecutionResult1 = SetThreadExecutionState(
                                EXECUTION_STATE.ES_CONTINUOUS); // Allow suspend.

                            this.OnSuspending();

                            return ReturnAllowOrDeny();

                        case (int)PBT.PBT_APMRESUMECRITICAL:
                        case PBT_APMRESUMESUSPEND:
                        case (int)PBT.PBT_APMRESUMESTANDBY:
                        case (int)PBT.PBT_APMRESUMEAUTOMATIC:

                            this.OnResuming();

                            // Resume notifications are still forwarded so the previous procedure
                            // handles them as usual.
                            return this.previousMainWindowProc(handleWnd, msg, windowParam, longParam);

                        default:
                            return ReturnAllowOrDeny();

                    }

                default:
                    return this.previousMainWindowProc(handleWnd, msg, windowParam, longParam);
            }
        }

        private Int32 ReturnAllowOrDeny()
        {
            if (this.isSuspensionAllowed)
            {
                // Convert.ToInt32(true) is 1, a nonzero reply that lets the query proceed.
                return Convert.ToInt32(true);
            }
            else
            {
                return BROADCAST_QUERY_DENY;
            }
        }

        private void OnResuming()
        {
            if (this.Resuming != null)
            {
                // BeginInvoke posts to the UI thread of the attached window and returns at once,
                // so handlers run after the window procedure has returned. Control passes itself
                // and EventArgs.Empty to an EventHandler invoked this way.
                this.attachedWindow.BeginInvoke(this.Resuming);
            }
        }

        private void OnSuspending()
        {
            if (this.Suspending != null)
            {
                this.attachedWindow.BeginInvoke(this.Suspending);
            }

        }

        /// <summary>
        /// Called when a suspend is attempted to be entered.
        /// </summary>
        private void OnSuspendCancelled()
        {
            if (this.SuspendCancelled != null)
            {
                this.attachedWindow.BeginInvoke(this.SuspendCancelled);
            }
        }


        #endregion

        #region Public properties

        public bool SuspensionAllowed
        {
            get
            {
                return this.isSuspensionAllowed;
            }
        }

        /// <summary>
        /// isSuspensionAllowed only changes the reply to later queries. The execution state call
        /// below keeps the system awake, or releases it, straight away.
        /// </summary>
        public void AllowSuspension(bool allow)
        {
            this.isSuspensionAllowed = allow;

            try
            {
                if (allow)
                {
                    SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS);
                }
                else
                {
                    // With ES_CONTINUOUS the requirement stays in force until a later call sets
                    // ES_CONTINUOUS alone.
                    SetThreadExecutionState(EXECUTION_STATE.ES_SYSTEM_REQUIRED | EXECUTION_STATE.ES_CONTINUOUS);
                }
            }
            catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException)
            {
                // Where kernel32 is not Windows' the system is not kept awake; SuspensionAllowed
                // still tells whether suspending now is safe.
            }
        }

        #endregion

    }
}
