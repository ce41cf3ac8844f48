/*
 * Draws a progress bar by hand. OnPaint draws the themed track and a filled chunk scaled to
 * Value/Maximum when the visual-style renderer is available, then always draws a centered
 * whole-number percentage in black on top. The components container created in InitializeComponent
 * is released in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dortatro.Scope.Presentation.Scope.Custom_Controls
{
    public class CustomProgressBar : ProgressBar
    {
        public CustomProgressBar()
        {
            InitializeComponent();
            // UserPaint routes drawing through OnPaint instead of the native bar, and
            // AllPaintingInWmPaint skips the separate background erase.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rectangle = base.ClientRectangle;
            Graphics graphics1 = e.Graphics;
            // Without visual styles (Mono on X11) the renderer throws; then only the percentage is drawn.
            if (ProgressBarRenderer.IsSupported)
            {
                ProgressBarRenderer.DrawHorizontalBar(graphics1, rectangle);
            }
            if (base.Value > 0)
            {
                // The fill width is Value/Maximum times the client width. For example, Value 30
                // with Maximum 120 on a 200-pixel bar gives 0.25 × 200 = 50 pixels.
                Rectangle rectangle1 = new Rectangle(rectangle.X, rectangle.Y, (int)Math.Round((double)(((float)base.Value) / base.Maximum * rectangle.Width)), rectangle.Height);
                if (ProgressBarRenderer.IsSupported)
                {
                    ProgressBarRenderer.DrawHorizontalChunks(graphics1, rectangle1);
                }
            }

            using (Font font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point))
            {
                // A Maximum of zero shows 0%. Otherwise the value is rounded, so 30 of 120 shows
                // 25%.
                int percent = base.Maximum > 0 ? (int)Math.Round(100.0 * base.Value / base.Maximum) : 0;
                SizeF size = graphics1.MeasureString(string.Format("{0}%", percent), font);
                // The text is centered from the client width and height alone and shifted down 2
                // pixels.
                Point newLocation = new Point((int)(rectangle.Width / 2 - size.Width / 2), (int)(rectangle.Height / 2 - size.Height / 2 + 2));
                graphics1.DrawString(string.Format("{0}%", percent), font, Brushes.Black, newLocation);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
