using System.Drawing;

namespace TALTANOR.PrintService.Interface
{
    /// <summary>
    /// Host print service: the scope asks the broker for it to print a picture of its display.
    /// </summary>
    public interface IPrintService
    {
        void PrintBmp(Bitmap bitmap);
    }
}
