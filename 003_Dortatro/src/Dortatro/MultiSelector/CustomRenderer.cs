using System;
using System.Windows.Forms;

namespace Dortatro.MultiSelector
{
    /// <summary>
    /// Subclasses the control's window through NativeWindow so WM_PAINT can be taken over without
    /// deriving from the control class.
    /// </summary>
    abstract class CustomRenderer : NativeWindow
    {
        private const int WM_ERASEBKGND = 0x0014;

        private Control control;
        
        public abstract void Paint();

        protected Control Control
        {
            get { return control; }
        }

        public virtual void Initialize(Control control)
        {
            this.control = control;

            // Escape any ampersands present in text
            this.control.Text = this.control.Text.Replace("&", "&&");

            // Reading Handle forces the window to be created if it does not exist yet, so the
            // subclass is attached immediately.
            AssignHandle(this.control.Handle);

            this.control.HandleCreated += new EventHandler(ControlHandleCreated);
        }

        public virtual void Dispose()
        {
            control.HandleCreated -= new EventHandler(ControlHandleCreated);
            ReleaseHandle();
            control = null;
        }

        protected override void WndProc(ref Message m)
        {
            // WM_PAINT never reaches the default procedure, so Paint must call BeginPaint and
            // EndPaint itself or the message would keep being sent.
            if (m.Msg == NativeMethods.WM_PAINT)
            {
        		Paint();
            }
            else if (m.Msg != WM_ERASEBKGND)
		    {
			    base.WndProc(ref m);
		    }
        }

        /// <summary>
        ///  The Handle may change during the lifetime of the control.
        ///  For instance, when we reparent the control, we actually
        ///  recreate the control. This code ensures that we release and
        ///  re-assign the handle when this occurs.
        /// </summary>
        private void ControlHandleCreated(object sender, EventArgs e)
        {
            // A recreated control has a new handle, so the old one is released before the new one
            // is attached.
            if (Handle != IntPtr.Zero)
            {
                ReleaseHandle();
            }

            AssignHandle(control.Handle);
        }
    }
}
