#region Using directives

using System;
using System.Diagnostics;
using System.Windows.Forms;

#endregion

namespace BradaVio.ScannerDataViewer
{
    /// <summary>
    /// Summary description for AboutDialog.
    /// </summary>
    public partial class AboutDialog : Form
    {
        #region Construction and Destruction

        public AboutDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion // Construction and Destruction

        #region Event Handling

        private void AboutDialog_Load(object sender, EventArgs e)
        {
            // Reads the version resource of the running executable file, so the number shown is
            // that of the built file.
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            m_aboutTextLabel.Text = "BradaVio™ Scanner Data Viewer v. "
                + versionInfo.FileVersion + '\n' + '\n'
                + "© 2007 Dortatro Incorporated. All Rights Reserved.";
        }
        #endregion // Event Handling
    }
}
