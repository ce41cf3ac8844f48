/*
 * Implements the module message box interface by forwarding each of its three overloads to
 * ScannerMessageBox.Show, so modules get the scanner's own message box instead of the standard
 * one.
 */
using System.Windows.Forms;
using static BradaVio.ScannerApp.DataDisplay.UIBase;
using System.Reflection;

namespace DortaTro.Scanner.UI
{
    class ScannerMessageBoxProvider : BradaVio.Interfaces.Module.IMessageBoxProvider
    {
        public DialogResult ShowMessageBox(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ScannerMessageBox.Show(owner, message, title, buttons, icon);
        }


        public DialogResult ShowMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // When the caller gives no owner window, null is passed as the owner.
            return ScannerMessageBox.Show(null, message, title, buttons, icon);
        }


        public DialogResult ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // When the caller gives no title, a fixed default title string is used.
            return ScannerMessageBox.Show(null, message, "ShopStream", buttons, icon);
        }
    }
}
