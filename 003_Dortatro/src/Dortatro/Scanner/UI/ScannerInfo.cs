/*
 * Dialog that lists firmware component names and versions from the firmware manager each time it
 * is shown, and shows a message box when none come back. The copy button turns the listed rows
 * into name: version lines on the clipboard.
 */
using System;
using System.Windows.Forms;
using DortaTro.Scanner.Bridge.Firmware;
using static BradaVio.ScannerApp.DataDisplay.UIBase;

namespace DortaTro.Scanner.UI
{
    internal partial class ScannerInfo : Form
    {
        private EcStreamFirmwareManager ecStreamFirmwareManager;

        public ScannerInfo(EcStreamFirmwareManager ecStreamFirmwareManager)
        {
            InitializeComponent();
            this.ecStreamFirmwareManager = ecStreamFirmwareManager;
        }

        private void ScannerInfo_Shown(object sender, EventArgs e)
        {
            UpdateVersionInformation();
        }

        private void UpdateVersionInformation()
        {
            m_versionInfoListView.Items.Clear();

            // The form stays disabled while the manager is queried, so clicks and keys are not
            // handled until the list has been rebuilt.
            Enabled = false;
            EcStreamVersionInformation[] versionInformation = ecStreamFirmwareManager.GetVersionInformation();

            // An empty result is reported to the user instead of leaving a blank list with no
            // explanation.
            if (versionInformation.Length > 0)
            {
                for (int i = 0; i < versionInformation.Length; i++)
                {
                    ListViewItem listViewItem = new ListViewItem(versionInformation[i].ComponentName);
                    // The second column holds the version, which CopyToClipboardButton_Click reads
                    // back as SubItems[1].
                    listViewItem.SubItems.Add(versionInformation[i].VersionString);
                    m_versionInfoListView.Items.Add(listViewItem);
                }
            }
            else
            {
                MessageBoxProvider.ShowMessageBox(Properties.Resources.TheScanToolIsUnavailableOrDoesNotAppearToBeConnected, Properties.Resources.ScanToolNotAvailable, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            Enabled = true;
        }

        private void CopyToClipboardButton_Click(object sender, EventArgs e)
        {
            string infoString = string.Empty;

            foreach (ListViewItem item in m_versionInfoListView.Items)
            {
                // For example, a row with component X and version 1.2 becomes the line X: 1.2
                // followed by a newline.
                infoString += item.Text;
                infoString += ": ";
                infoString += item.SubItems[1].Text;
                infoString += Environment.NewLine;
            }

            // an empty string causes Clipboard.SetText to throw an exception so just put a
            // space in the clipboard instead
            if (infoString.Length == 0)
            {
                infoString = " ";
            }

            Clipboard.SetText(infoString);
        }
    }
}
