using System.Drawing;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI.PrintingAndImageSaving
{
    /// <summary>
    /// A picture of a control as it is shown, for printing or saving: a copy of its area of the
    /// screen (DrawToBitmap draws no child controls under Mono).
    /// </summary>
    internal static class ControlToImageUtility
    {
        public static Bitmap GetControlBitmap(Control control)
        {
            Bitmap bitmap = new Bitmap(System.Math.Max(1, control.Width), System.Math.Max(1, control.Height));
            Application.DoEvents();
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, bitmap.Size);
            }
            return bitmap;
        }
    }
}
