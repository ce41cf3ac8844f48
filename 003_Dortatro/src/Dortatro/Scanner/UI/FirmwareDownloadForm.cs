/*
 * Serves as the user side of a firmware download. DownloadFirmware and ForceFirmwareRestore each
 * hand the scanner and this form to a new EcStreamFirmwareDownloadAdaptor, which calls back
 * through IFirmwareUpdateUI to ask questions, report messages and drive the progress display.
 * Questions and messages are message boxes; only the progress display uses the form itself, shown
 * modeless over the owner window and hidden afterwards. HideProgress does not dispose the form, so
 * the same instance can show progress again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BradaVio.Interfaces.Scanner;
using DortaTro.Scanner.Bridge;
using DortaTro.Scanner.Bridge.Firmware;
using DortaTro.Scanner.Properties;
using static BradaVio.ScannerApp.DataDisplay.UIBase;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// Asks whether to download the scan tool firmware shipped with the scanner and shows the
    /// download's progress.
    /// </summary>
    internal class FirmwareDownloadForm : Form, IFirmwareUpdateUI
    {
        private readonly ScannerBridgeAdaptor scanner;
        /// <summary>
        /// Window the progress form is shown over; kept until ShowProgress needs it.
        /// </summary>
        private readonly IWin32Window owner;
        private readonly Label m_statusLabel = new Label();
        private readonly Label m_fileLabel = new Label();
        private readonly ProgressBar m_progressBar = new ProgressBar();

        public FirmwareDownloadForm(ScannerBridgeAdaptor scanner, IWin32Window owner)
        {
            this.scanner = scanner;
            this.owner = owner;
            Text = Resources.DownloadFirmwareMenuItem;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box the user cannot close the form while a download runs; only
            // HideProgress removes it.
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 100);
            m_statusLabel.Dock = DockStyle.Top;
            m_statusLabel.Height = 30;
            m_fileLabel.Dock = DockStyle.Top;
            m_fileLabel.Height = 30;
            m_progressBar.Dock = DockStyle.Top;
            // Top-docked controls dock in reverse order of adding, so the status label ends up on
            // top, then the file name, then the progress bar.
            Controls.Add(m_progressBar);
            Controls.Add(m_fileLabel);
            Controls.Add(m_statusLabel);
        }

        public void DownloadFirmware(bool forceDownload)
        {
            new EcStreamFirmwareDownloadAdaptor().DownloadFirmware(scanner, this, forceDownload);
        }

        #region IFirmwareUpdateUI

        public void UpdateProgress(int progressValue, string statusText, string filename)
        {
            // The bar's default range is 0 to 100, and a value outside it throws, so the value is
            // clamped: 120 shows as 100 and -5 as 0.
            m_progressBar.Value = Math.Max(0, Math.Min(100, progressValue));
            m_statusLabel.Text = statusText;
            m_fileLabel.Text = filename;
            // Lets the form paint the new values now, in case the caller keeps the UI thread busy
            // until the download ends.
            Application.DoEvents();
        }

        public void ShowProgress()
        {
            // Shown modeless with the owner, so the form stays over the owner window while the
            // adaptor keeps running.
            Show(owner);
            Application.DoEvents();
        }

        public void HideProgress()
        {
            Hide();
        }

        public bool FirmwareDownloadConfirmed()
        {
            // True only when the user answers Yes; any other result counts as no.
            return MessageBoxProvider.ShowMessageBox(
                "The scan tool firmware differs from the firmware supplied with the scanner." + Environment.NewLine +
                "Do you want to download the supplied firmware to the scan tool now?",
                Resources.DownloadFirmwareMenuItem, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public bool UserConfirmsDownload()
        {
            return MessageBoxProvider.ShowMessageBox(
                "Do you want to download the firmware supplied with the scanner to the scan tool?",
                Resources.DownloadFirmwareMenuItem, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void ShowDownloadSuccessMessage()
        {
            MessageBoxProvider.ShowMessageBox("The firmware was downloaded to the scan tool.",
                Resources.DownloadFirmwareMenuItem, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowDownloadFailureMessage()
        {
            MessageBoxProvider.ShowMessageBox("The firmware could not be downloaded to the scan tool.",
                Resources.DownloadFirmwareMenuItem, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowShutdownScannerFirstRequestMessage()
        {
            MessageBoxProvider.ShowMessageBox("Finish the current vehicle session before downloading firmware.",
                Resources.DownloadFirmwareMenuItem, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public bool ShouldRetryAfterNoConnection()
        {
            // True only when the user picks Retry; Cancel gives false.
            return MessageBoxProvider.ShowMessageBox(Resources.TheScanToolIsUnavailableOrDoesNotAppearToBeConnected,
                Resources.ScanToolNotAvailable, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry;
        }

        public SsmFirmwareDownloadFlags GetSSMFirmwareStatus()
        {
            return scanner.EcStreamFirmwareManager.GetSSMFirmwareStatus();
        }

        public void ShowFirmwareRestoreMessage()
        {
            MessageBoxProvider.ShowMessageBox("The scan tool has no firmware. The firmware supplied with the scanner will now be restored.",
                Resources.DownloadFirmwareMenuItem, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ForceFirmwareRestore()
        {
            // Uses a new adaptor, as DownloadFirmware does, but restores the firmware instead of
            // downloading it, again with this form as the UI.
            new EcStreamFirmwareDownloadAdaptor().RestoreFirmware(scanner, this);
        }

        #endregion
    }
}
