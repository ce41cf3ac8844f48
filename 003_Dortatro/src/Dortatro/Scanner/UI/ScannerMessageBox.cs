using System.Windows.Forms;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// The scanner's message box, in front of the given owner (or of the active window).
    /// </summary>
    internal static class ScannerMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (owner == null)
            {
                return MessageBox.Show(message, title, buttons, icon);
            }
            return MessageBox.Show(owner, message, title, buttons, icon);
        }
    }
}
