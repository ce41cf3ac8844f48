/*
 * Shows one running engine task at a time, fed by the two adaptors wired in Initialise. A progress
 * task gets a continuous bar set from each update's percentage; a busy task gets a marquee bar and
 * no check keys. Both kinds go through ShowTask, which resets the title, wait message, bar and
 * supplemental line when a task starts, and later updates change only the bar and that line. The
 * toolbar's Yes and No buttons stand for Continue and Abort: they show and enable only the keys
 * the progress adaptor offers, and a click writes the answer back to that adaptor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Scanner.Bridge.Messages;
using DortaTro.Scanner.Properties;

namespace DortaTro.Scanner.UI.ScannerMessageViews
{
    /// <summary>
    /// Shows a task the engine runs: its title and wait message, the percentage done (progress)
    /// or a moving bar (busy notification), the latest supplemental information, and the check
    /// keys (Continue, Abort) the engine offers.
    /// </summary>
    internal class ProgressView : BaseWorkspaceControl
    {
        private readonly Label m_titleLabel = new Label();
        private readonly Label m_waitMessageLabel = new Label();
        private readonly ProgressBar m_progressBar = new ProgressBar();
        private readonly Label m_supplementalInformationLabel = new Label();
        /// <summary>
        /// Kept from Initialise and null until then. The check key handlers read it and answer
        /// through it.
        /// </summary>
        private ProgressAdaptor progressAdaptor;

        public ProgressView()
        {
            m_titleLabel.Dock = DockStyle.Top;
            m_titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            m_titleLabel.BackColor = SystemColors.Window;
            m_waitMessageLabel.Dock = DockStyle.Fill;
            m_waitMessageLabel.TextAlign = ContentAlignment.MiddleCenter;
            m_waitMessageLabel.BackColor = SystemColors.Window;
            m_progressBar.Dock = DockStyle.Bottom;
            m_supplementalInformationLabel.Dock = DockStyle.Bottom;
            m_supplementalInformationLabel.TextAlign = ContentAlignment.MiddleRight;
            m_supplementalInformationLabel.BackColor = SystemColors.Window;
            // Dock layout runs from the back of the z-order. The title, supplemental line and bar
            // therefore take their edges first, and the wait message, kept at the front, fills
            // only the space left.
            Controls.Add(m_waitMessageLabel);
            Controls.Add(m_progressBar);
            Controls.Add(m_supplementalInformationLabel);
            Controls.Add(m_titleLabel);
            m_waitMessageLabel.BringToFront();
            TitleControl = m_titleLabel;

            // Both buttons stay blank until the engine offers check keys through SetCheckKeys.
            YesToolStripButton.Text = string.Empty;
            NoToolStripButton.Text = string.Empty;
            YesToolStripButton.Click += ContinueOnClick;
            NoToolStripButton.Click += AbortOnClick;
        }

        /// <summary>
        /// Must run before any task is shown, or no events reach this view. Only the progress
        /// adaptor is kept, because it alone carries check keys.
        /// </summary>
        public void Initialise(ProgressAdaptor progressAdaptor, BusyNotificationAdaptor busyNotificationAdaptor)
        {
            this.progressAdaptor = progressAdaptor;
            progressAdaptor.Started += OnProgressStarted;
            progressAdaptor.Updated += OnProgressUpdated;
            progressAdaptor.CheckKeyGUIControlsChanged += OnCheckKeyGUIControlsChanged;
            busyNotificationAdaptor.Started += OnBusyNotificationStarted;
            busyNotificationAdaptor.Updated += OnBusyNotificationUpdated;
        }

        private void ShowTask(ScannerTask task, ProgressBarStyle style)
        {
            m_titleLabel.Text = task.Title;
            m_waitMessageLabel.Text = string.IsNullOrEmpty(task.WaitMessage) ? Resources.PleaseWait : task.WaitMessage;
            m_supplementalInformationLabel.Text = string.Empty;
            m_progressBar.Style = style;
            m_progressBar.Value = 0;
        }

        private void OnProgressStarted(object sender, TaskStartedEventArgs e)
        {
            ShowTask(e.Task, ProgressBarStyle.Continuous);
        }

        private void OnBusyNotificationStarted(object sender, TaskStartedEventArgs e)
        {
            ShowTask(e.Task, ProgressBarStyle.Marquee);
            // A busy task offers no choice, so both buttons are blanked and disabled.
            SetCheckKeys(CheckKeyGUIControls.None);
        }

        private void OnProgressUpdated(object sender, ProgressUpdatedEventArgs e)
        {
            // ProgressBar throws on a value outside its range, so the percentage is clamped: with
            // the default 0 to 100 range, 120 shows as 100 and -5 as 0.
            m_progressBar.Value = Math.Max(m_progressBar.Minimum, Math.Min(m_progressBar.Maximum, e.PercentComplete));
            m_supplementalInformationLabel.Text = e.SupplementalInformation;
        }

        private void OnBusyNotificationUpdated(object sender, BusyNotificationUpdatedEventArgs e)
        {
            m_supplementalInformationLabel.Text = e.SupplementalInformation;
        }

        private void OnCheckKeyGUIControlsChanged(object sender, EventArgs e)
        {
            SetCheckKeys(progressAdaptor.CheckKeyGUIControls);
        }

        private void SetCheckKeys(CheckKeyGUIControls controls)
        {
            YesToolStripButton.Text = (controls & CheckKeyGUIControls.Continue) != 0 ? Resources.ContinueButtonText : string.Empty;
            NoToolStripButton.Text = (controls & CheckKeyGUIControls.Abort) != 0 ? Resources.Abort : string.Empty;
            // A button is enabled only while it has text, so a key the engine doesn't offer can't
            // be clicked. For example, Continue alone leaves No blank and disabled.
            YesToolStripButton.Enabled = YesToolStripButton.Text.Length > 0;
            NoToolStripButton.Enabled = NoToolStripButton.Text.Length > 0;
        }

        private void ContinueOnClick(object sender, EventArgs e)
        {
            progressAdaptor.CheckKeyResponse = CheckKeyReturnValues.Continue;
        }

        private void AbortOnClick(object sender, EventArgs e)
        {
            progressAdaptor.CheckKeyResponse = CheckKeyReturnValues.Abort;
        }
    }
}
