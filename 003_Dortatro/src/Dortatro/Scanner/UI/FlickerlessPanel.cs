using System.Windows.Forms;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// A panel painted through a back buffer, so switching the views it holds does not flicker.
    /// </summary>
    internal class FlickerlessPanel : Panel
    {
        public FlickerlessPanel()
        {
            DoubleBuffered = true;
        }
    }
}
