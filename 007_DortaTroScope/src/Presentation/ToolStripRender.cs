using System.Windows.Forms;
using System.Drawing;

namespace Dortatro.Scope.Presentation
{
    /// <summary>
    /// Base so that we can override rendering to get rid of ugly border
    /// </summary>
    internal class ToolStripRender : ToolStripRenderer
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ToolStripRender()
            : base()
        {
        }

        /// <summary>
        /// Base so that we can override rendering to get rid of ugly border
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // After the base border is drawn, a white focus rectangle is drawn over the same
            // bounds to cover the default border line.
            base.OnRenderToolStripBorder(e);
            ControlPaint.DrawFocusRectangle(e.Graphics, e.AffectedBounds, Color.White, Color.White);
        }
    }
}
