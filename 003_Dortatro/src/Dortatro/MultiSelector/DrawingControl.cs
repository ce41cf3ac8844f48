/*
 * Switches a control's repainting off and back on with WM_SETREDRAW so that batched changes appear
 * at once; a null control is ignored.
 */
using System.Windows.Forms;

namespace Dortatro.MultiSelector
{
    class DrawingControl
    {

        public static void SuspendDrawing(Control parent)
        {
            if (parent != null)
            {
                NativeMethods.SendMessage(parent.Handle, (int)NativeMethods.ControlMessages.WM_SETREDRAW, false, 0);
            }
        }

        public static void ResumeDrawing(Control parent)
        {
            if (parent != null)
            {
                NativeMethods.SendMessage(parent.Handle, (int)NativeMethods.ControlMessages.WM_SETREDRAW, true, 0);
                // Changes made while redraw was off are not painted by themselves, so the control
                // is refreshed here.
                parent.Refresh();
            }
        }
    }
}
