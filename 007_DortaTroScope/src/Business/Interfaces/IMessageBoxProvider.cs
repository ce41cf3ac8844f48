/*
 * Wraps Windows Forms message boxes in three overloads, optionally taking an owner window or a
 * caption, so callers get the DialogResult without calling MessageBox directly.
 */
using System.Windows.Forms;

namespace Dortatro.Scope.Business.Interfaces
{
  public interface IMessageBoxProvider
  {
    // methods
    DialogResult ShowMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
    DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
    DialogResult ShowMessageBox(string text, MessageBoxButtons buttons, MessageBoxIcon icon);
  }
}
