using System;
using System.Drawing;
using System.Windows.Forms;

namespace BradaVio.ScannerDataViewer.Printing
{
    /// <summary>
    /// Prints a picture of a control, taken when the renderer is made, scaled to fit the page.
    /// </summary>
    class ControlPageRenderer : PageRenderer
    {
        private Bitmap m_image;

        public ControlPageRenderer(Control control)
        {
            m_image = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height));
            control.DrawToBitmap(m_image, new Rectangle(0, 0, m_image.Width, m_image.Height));
        }

        public override void RenderPage(Graphics graphics, Rectangle marginBounds)
        {
            float scale = Math.Min((float)marginBounds.Width / m_image.Width, (float)marginBounds.Height / m_image.Height);
            graphics.DrawImage(m_image, marginBounds.Left, marginBounds.Top, m_image.Width * scale, m_image.Height * scale);
        }
    }
}
