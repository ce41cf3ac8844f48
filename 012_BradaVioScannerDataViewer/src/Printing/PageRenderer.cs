using System.Drawing;

namespace BradaVio.ScannerDataViewer.Printing
{
    /// <summary>
    /// Draws one printed page inside the page's margins.
    /// </summary>
    abstract class PageRenderer
    {
        public abstract void RenderPage(Graphics graphics, Rectangle marginBounds);
    }
}
