/*
 * Provides a Windows Forms dialog that other code can close from outside, one at a time or all at
 * once. Each instance joins a static Shutdown event when its window handle is created and leaves
 * it when the handle is destroyed. ShutdownAllInterruptableModalDialogs raises that event, so
 * every joined dialog sends itself a private message that WndProc turns into Close. ForcingClose
 * reports whether a close was forced; showing the dialog clears it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI
{
    internal class InterruptableModalDialog : Form
    {
        #region Externs
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        #endregion

        /// <summary>
        /// Private message number that ForceCloseModalDialog sends and WndProc matches to close the
        /// dialog.
        /// </summary>
        const int WM_FORCECLOSE = 2025;
        private bool forcingClose = false;

        #region Provide access to all instances of this class (yikes)

        /// <summary>
        /// Static, so one list of handlers is shared by every live dialog.
        /// </summary>
        private static event EventHandler<EventArgs> Shutdown = null;

        #endregion

        /// <summary>
        /// Cached in OnHandleCreated; zero means no window exists and a forced close does nothing.
        /// </summary>
        private IntPtr storedHandle = IntPtr.Zero;

        public InterruptableModalDialog()
        {
        }

        ~InterruptableModalDialog()
        {
            Shutdown -= this.OnShutdown;
        }

        private void OnShutdown(object sender, EventArgs e)
        {
            this.ForceCloseModalDialog();
        }

        public static void ShutdownAllInterruptableModalDialogs()
        {
            if (null != InterruptableModalDialog.Shutdown)
            {
                InterruptableModalDialog.Shutdown(null, EventArgs.Empty);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            this.storedHandle = this.Handle;
            // Joining only once a handle exists ensures every handler has a window to message.
            Shutdown += this.OnShutdown;
            base.OnHandleCreated(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            this.storedHandle = IntPtr.Zero;
            Shutdown -= this.OnShutdown;
            base.OnHandleDestroyed(e);
        }

        protected override void OnShown(EventArgs e)
        {
            this.forcingClose = false;  //bugzilla 28862: this should be only setting place

            base.OnShown(e);
        }

        public bool ForcingClose
        {
            get { return this.forcingClose; }
        }

        public void ForceCloseModalDialog()
        {
            // Set before sending, because SendMessage waits until the message is handled, so
            // closing handlers already see ForcingClose as true.
            this.forcingClose = true;   //bugzilla 28862: (has to preceed calling SendMessage())

            if (IntPtr.Zero != this.storedHandle)
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    SendMessage(this.storedHandle, InterruptableModalDialog.WM_FORCECLOSE, IntPtr.Zero, IntPtr.Zero);
                }
                else
                {
                    // Elsewhere user32's SendMessage does not reach WndProc: the dialog is closed
                    // on its own thread directly.
                    this.Invoke(new MethodInvoker(this.Close));
                }
            }
        }

        /// <summary>
        /// Override WndProc so we can listen for the message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_FORCECLOSE:
                    this.Close();
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}
