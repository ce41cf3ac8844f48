using System.Windows.Forms;

namespace Dortatro.Scope.Presentation
{
    /// <summary>
    /// A tool strip label used as an image button by the playback strip. Unlike a ToolStripButton
    /// it draws no hover or pressed frame, so the strip's own up/down/disabled images show the
    /// button state; Click, MouseDown and MouseUp come from ToolStripItem.
    /// </summary>
    public class ToolStripLabelEx : ToolStripLabel
    {
        public ToolStripLabelEx()
            : base()
        {
        }
    }
}
