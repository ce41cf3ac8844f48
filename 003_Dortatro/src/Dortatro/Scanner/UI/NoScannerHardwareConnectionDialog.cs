using System.Windows.Forms;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// Tells the user that the scanner device cannot be reached and offers to restart or abort.
    /// </summary>
    internal partial class NoScannerHardwareConnectionDialog : Form
    {
        /// <summary>
        /// Restart returns DialogResult.Retry and Abort returns DialogResult.Abort from ShowDialog.
        /// </summary>
        public NoScannerHardwareConnectionDialog()
        {
            InitializeComponent();
        }
    }
}
