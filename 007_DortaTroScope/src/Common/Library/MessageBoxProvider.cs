using System.Windows.Forms;
using Dortatro.Scope.Business.Interfaces;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// Shows the scope's message boxes in the scope's own style (ScopeMessageBox).
    /// </summary>
    public class MessageBoxProvider : IMessageBoxProvider
    {
        public DialogResult ShowMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // A new message box is made for every call.
            ScopeMessageBox messageBox = new ScopeMessageBox();
            return messageBox.Show(owner, text, caption, buttons, icon);
        }

        public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The overloads without an owner pass null, and the one without a caption passes an
            // empty caption.
            return ShowMessageBox(null, text, caption, buttons, icon);
        }

        public DialogResult ShowMessageBox(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowMessageBox(null, text, string.Empty, buttons, icon);
        }
    }
}
