/*
 * Contract for showing Windows Forms message boxes and returning the DialogResult; overloads drop
 * the owner window, then the title.
 */
using System.Windows.Forms;

namespace BradaVio.Interfaces.Module
{
    public interface IMessageBoxProvider
    {
        DialogResult ShowMessageBox(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon);
        DialogResult ShowMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon);
        DialogResult ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon);
    }
}
