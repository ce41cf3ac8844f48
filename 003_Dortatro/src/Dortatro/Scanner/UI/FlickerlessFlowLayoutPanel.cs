/*
 * Flow layout panel that paints through a double buffer to reduce flicker on redraw.
 */
using System.Windows.Forms;

namespace DortaTro.Scanner.UI
{
    internal class FlickerlessFlowLayoutPanel : FlowLayoutPanel
    {
        public FlickerlessFlowLayoutPanel()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
