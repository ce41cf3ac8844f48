using System.Windows.Forms;

namespace BradaVio.Interfaces.Module
{
    /// <summary>
    /// Exposes info about displaying message box
    /// </summary>
    public interface IMessageBoxProvider
    {
        /// <summary>
        /// Shows message box 
        /// </summary>
        /// <param name="owner">owner</param>
        /// <param name="message">message</param>
        /// <param name="title">title</param>
        /// <param name="buttons">buttons</param>
        /// <param name="icon">icon</param>
        /// <returns>dialog result</returns>
        DialogResult ShowMessageBox(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon);

        /// <summary>
        /// Shows message box 
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="title">title</param>
        /// <param name="buttons">buttons</param>
        /// <param name="icon">icon</param>
        /// <returns>dialog result</returns>
        DialogResult ShowMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon);

        /// <summary>
        /// Shows message box 
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="buttons">buttons</param>
        /// <param name="icon">icon</param>
        /// <returns>dialog result</returns>
        DialogResult ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon);
    }
}
