/*
 * Paints tool strips with a dark focus-style border, a vertical gradient background and a dark
 * one-pixel frame around buttons. The gradient brush is built once and kept in a field for later
 * paints.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// This class is a custom renderer for ToolStrip objects
    /// It renders the border and the background with a custom implementation
    /// </summary>
    class CustomToolStripRenderer : ToolStripRenderer
    {
        /// <summary>
        /// Sets both the inset of a button's inner rectangle and the factor its reduced width and
        /// height are multiplied by.
        /// </summary>
        private static int borderThickness = 1;
        private Brush backgroundBrush;

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBorder(e);

            ControlPaint.DrawFocusRectangle(e.Graphics, e.AffectedBounds, SystemColors.ControlDarkDark, SystemColors.ControlDarkDark);
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBackground(e);

            // The brush takes the strip's client rectangle at first paint. Angle 90 runs the
            // gradient from the lightest control colour at the top to the dark one at the bottom.
            if (backgroundBrush == null)
                backgroundBrush = new System.Drawing.Drawing2D.LinearGradientBrush(e.ToolStrip.ClientRectangle, SystemColors.ControlLightLight, SystemColors.ControlDark, 90, true);
            e.Graphics.FillRectangle(backgroundBrush, e.AffectedBounds);
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderButtonBackground(e);

            // Text-only items with empty text get no frame.
            if (e.Item.DisplayStyle != ToolStripItemDisplayStyle.Text || !string.IsNullOrEmpty(e.Item.Text))
            {
                Graphics g = e.Graphics;
                // For a 40 by 20 button, r spans x 1 to 39 and y 1 to 19. The four fills then
                // paint bands above, right of, left of and below it.
                Rectangle r = new Rectangle(borderThickness, borderThickness, (e.Item.Width - 2) * borderThickness, (e.Item.Height - 2) * borderThickness);
                Brush b;
                b = System.Drawing.SystemBrushes.ControlDarkDark;
                g.FillRectangle(b, new Rectangle(0, 0, e.Item.Width, r.Top));
                g.FillRectangle(b, new Rectangle(r.Right, 0, e.Item.Bounds.Right - r.Right, r.Bottom));
                g.FillRectangle(b, new Rectangle(0, 0, r.Left, e.Item.Height));
                g.FillRectangle(b, new Rectangle(0, r.Bottom, e.Item.Width, e.Item.Bounds.Bottom - r.Bottom));
            }
        }
    }
}
