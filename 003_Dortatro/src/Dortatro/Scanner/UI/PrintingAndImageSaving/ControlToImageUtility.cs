using System.Drawing;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI.PrintingAndImageSaving
{
    /// <summary>
    /// A picture of a control as it is shown, for printing or saving.
    /// </summary>
    internal static class ControlToImageUtility
    {
        public static Bitmap GetControlBitmap(Control control)
        {
            Bitmap bitmap = new Bitmap(System.Math.Max(1, control.Width), System.Math.Max(1, control.Height));
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            return bitmap;
        }
    }
}
