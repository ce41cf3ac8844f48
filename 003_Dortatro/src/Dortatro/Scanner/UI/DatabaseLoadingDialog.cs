/*
 * A modal wait dialog with a "please wait" label above a marquee progress bar, which has no fixed
 * end, shown while the engine loads a database. It has no control box and cancels closes by the
 * user, so it goes away only when the scanner forces the close or Windows closes it for another
 * reason.
 */
using System.Drawing;
using System.Windows.Forms;
using DortaTro.Scanner.Properties;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// Shown while the engine loads a vehicle database; the scanner closes it when loading ends.
    /// </summary>
    internal class DatabaseLoadingDialog : InterruptableModalDialog
    {
        public DatabaseLoadingDialog(Control owner)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            // Centred on the owner when one is given, otherwise on the screen.
            StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            Text = Resources.ScannerString;
            ClientSize = new Size(320, 90);

            Label messageLabel = new Label();
            messageLabel.Text = Resources.PleaseWait;
            messageLabel.Dock = DockStyle.Top;
            messageLabel.Height = 40;
            messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            ProgressBar progressBar = new ProgressBar();
            // Marquee style because loading gives no percentage to show.
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.Dock = DockStyle.Top;
            // Both controls dock to the top, and the one added last takes the top edge, so the
            // label sits above the bar.
            Controls.Add(progressBar);
            Controls.Add(messageLabel);
        }

        /// <summary>
        /// Only the scanner closes it (ForceCloseModalDialog).
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only user closes such as Alt+F4 are cancelled, and not while ForcingClose is set;
            // any other close reason passes.
            if (!ForcingClose && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
    }
}
