/*
 * A WinForms dialog that drives one IUpdater through check, download and install. It subscribes to
 * the updater's events in the constructor and unsubscribes them when the form closes. A check
 * starts either from BackgroundCheckForUpdates, which makes the check and failure results go to
 * backgroundUpdateComplete, or from the first Shown event. The check result picks a ShowState;
 * EnableUpdate posts StartDownload, and download completion enables the action button, which
 * either applies the update or submits the registration fields. UI work from updater events goes
 * through OnUI.
 */
namespace TALTANOR.Update.VisualComponents
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using TALTANOR.Common;
    using TALTANOR.Update.Interface;
    using TALTANOR.Update.Interface.UpdateEventArgs;
    using TALTANOR.Update.Properties;

    /// <summary>
    /// The update window. Shown, it checks for updates with its updater, downloads an update it
    /// finds, and lets the user install it (or register the device or read the server's message).
    /// For a background check it stays hidden and reports the result through
    /// backgroundUpdateComplete.
    /// </summary>
    public class UpdateManager : Form
    {
        public enum ShowState
        {
            SetupSubscription,
            DisplayMessage,
            EnableUpdate
        }

        public delegate void UpdateManagerClosed(object sender, EventArgs e);

        public delegate void BackgroundUpdateComplete(object sender, BackgroundUpdateCompleteEventArgs e);

        public event UpdateManagerClosed updateManagerClosed;

        public event BackgroundUpdateComplete backgroundUpdateComplete;

        private readonly IUpdater updater;
        /// <summary>
        /// update is the plain update to download or install; when updateEx is set, StartDownload
        /// picks its update from updateEx instead.
        /// </summary>
        private IUpdate update;
        private IUpdateEx updateEx;
        /// <summary>
        /// Set only by BackgroundCheckForUpdates and never reset, so from then on every
        /// check-complete and failure event of this instance goes to backgroundUpdateComplete.
        /// </summary>
        private bool background;
        /// <summary>
        /// Keeps the Shown handler from starting a second check after BackgroundCheckForUpdates has
        /// started one.
        /// </summary>
        private bool checkStarted;

        private Label labelStatus;
        private TextBox textMessage;
        private ProgressBar progressBar;
        private TableLayoutPanel registrationPanel;
        private Button buttonAction;
        private Button buttonClose;

        /// <summary>
        /// Each name is both the Name of a TextBox in registrationPanel and a property of
        /// IUserInfo; buttonAction_Click looks up both by this string through reflection, so a name
        /// that exists on only one side fails at run time.
        /// </summary>
        private static readonly string[] RegistrationFields = {
            "FirstName", "LastName", "ShopName", "DistributorCode", "Address1", "Address2", "City",
            "ProvinceStateRegion", "PostalCode", "Country", "PhoneNumber", "FaxNumber", "Email" };

        public UpdateManager(IUpdater updater)
        {
            this.updater = updater;
            InitializeComponent();
            // The handlers are attached before any check can start and detached in
            // UpdateManager_FormClosed, so a closed form receives no further updater events.
            updater.UpdateCheckComplete += Updater_UpdateCheckComplete;
            updater.UpdateFailed += Updater_UpdateFailed;
            updater.UpdateGetProgressChanged += Updater_UpdateGetProgressChanged;
            updater.UpdateGetComplete += Updater_UpdateGetComplete;
            updater.UpdateGetCancelled += Updater_UpdateGetCancelled;
            updater.ApplyStatusChanged += Updater_ApplyStatusChanged;
            updater.UpdateApplyBegin += Updater_UpdateApplyBegin;
            updater.UpdateApplyComplete += Updater_UpdateApplyComplete;
        }

        private void InitializeComponent()
        {
            this.labelStatus = new Label();
            this.textMessage = new TextBox();
            this.progressBar = new ProgressBar();
            this.registrationPanel = new TableLayoutPanel();
            this.buttonAction = new Button();
            this.buttonClose = new Button();
            this.SuspendLayout();

            this.labelStatus.Location = new Point(12, 12);
            this.labelStatus.Size = new Size(456, 40);
            this.labelStatus.Text = Update_Resources.Text_UM_Checking;

            this.textMessage.Location = new Point(12, 56);
            this.textMessage.Size = new Size(456, 60);
            this.textMessage.Multiline = true;
            this.textMessage.ReadOnly = true;
            this.textMessage.ScrollBars = ScrollBars.Vertical;

            this.progressBar.Location = new Point(12, 124);
            this.progressBar.Size = new Size(456, 20);
            this.progressBar.Maximum = 100;

            this.registrationPanel.Location = new Point(12, 150);
            this.registrationPanel.Size = new Size(456, 300);
            this.registrationPanel.ColumnCount = 2;
            this.registrationPanel.Visible = false;
            foreach (string field in RegistrationFields)
            {
                this.registrationPanel.Controls.Add(new Label { Text = field, AutoSize = true, Anchor = AnchorStyles.Left });
                this.registrationPanel.Controls.Add(new TextBox { Name = field, Width = 280 });
            }

            this.buttonAction.Location = new Point(256, 160);
            this.buttonAction.Size = new Size(100, 25);
            this.buttonAction.Enabled = false;
            this.buttonAction.Text = Update_Resources.Text_UM_Install;
            this.buttonAction.Click += new EventHandler(this.buttonAction_Click);

            this.buttonClose.Location = new Point(368, 160);
            this.buttonClose.Size = new Size(100, 25);
            this.buttonClose.Text = Update_Resources.Text_UM_Cancel;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);

            this.ClientSize = new Size(480, 197);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.textMessage);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.registrationPanel);
            this.Controls.Add(this.buttonAction);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Update_Resources.Text_UM_Title;
            this.Shown += new EventHandler(this.UpdateManager_Shown);
            this.FormClosed += new FormClosedEventHandler(this.UpdateManager_FormClosed);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Checks for updates without showing the window; the result goes to backgroundUpdateComplete.
        /// </summary>
        public void BackgroundCheckForUpdates()
        {
            background = true;
            checkStarted = true;
            Logger.WriteLine("UpdateManager: background check for " + updater.Type);
            try
            {
                updater.CheckForUpdates(false, false);
            }
            catch (InternetNotAvailableException ex)
            {
                // A missing connection is routed through the same failure handler the updater
                // raises, so a background listener receives it as event arguments instead of an
                // exception.
                Updater_UpdateFailed(updater, new UpdateFailedEventArgs(ex, updater.State, ex.Message, PayloadType.Contents));
            }
        }

        public void Show(ShowState state, IUpdate update)
        {
            this.update = update;
            OnUI(() => ShowStateOf(state));
        }

        public void Show(ShowState state, IUpdateEx updateEx)
        {
            this.updateEx = updateEx;
            OnUI(() => ShowStateOf(state));
        }

        /// <summary>
        /// Stops a running download; when closing, the window closes too.
        /// </summary>
        public void CancelUpdate(bool closing)
        {
            if (updater.IsDownloading)
            {
                updater.Cancel();
            }
            if (closing)
            {
                OnUI(Close);
            }
        }

        private void OnUI(Action action)
        {
            // Marshals to the UI thread only when a handle exists; before the handle is created,
            // the action runs directly on the calling thread.
            if (IsHandleCreated && InvokeRequired)
            {
                // BeginInvoke queues the action without waiting, so the calling thread does not
                // block on the UI.
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void EnsureVisible()
        {
            if (!Visible)
            {
                Show();
            }
        }

        private void UpdateManager_Shown(object sender, EventArgs e)
        {
            // A window shown after a background check does not start a second check.
            if (checkStarted)
            {
                return;
            }
            checkStarted = true;
            try
            {
                updater.CheckForUpdates(false, false);
            }
            catch (InternetNotAvailableException ex)
            {
                ShowError(ex.Message);
            }
        }

        private void ShowStateOf(ShowState state)
        {
            EnsureVisible();
            registrationPanel.Visible = false;
            switch (state)
            {
                case ShowState.SetupSubscription:
                    labelStatus.Text = Update_Resources.Text_UM_RegisterPrompt;
                    textMessage.Text = updateEx == null ? string.Empty : updateEx.ServerMessage;
                    registrationPanel.Visible = true;
                    // The dialog grows from 197 to 500 pixels high to reveal the 300-pixel panel
                    // at y=150, and both buttons move below the panel to y=460.
                    ClientSize = new Size(480, 500);
                    buttonAction.Top = buttonClose.Top = 460;
                    buttonAction.Text = Update_Resources.Text_UM_Register;
                    buttonAction.Enabled = true;
                    break;
                case ShowState.DisplayMessage:
                    labelStatus.Text = updateEx == null ? string.Empty : updateEx.SubscriptionStatus;
                    textMessage.Text = updateEx == null ? string.Empty : updateEx.ServerMessage;
                    buttonClose.Text = Update_Resources.Text_UM_Close;
                    break;
                case ShowState.EnableUpdate:
                    // Posted: the updater resets its state after the check-complete handler returns.
                    BeginInvoke(new Action(StartDownload));
                    break;
            }
        }

        /// <summary>
        /// Downloads the update found; an OUS update is downloaded by the online update program
        /// itself, so it can be installed at once.
        /// </summary>
        private void StartDownload()
        {
            IUpdate found = update;
            if (updateEx != null)
            {
                // The full update is taken when a full upgrade is required or an OUS upgrade is
                // offered; otherwise the service update is taken.
                found = updateEx.RequireFullUpgrade || updateEx.OUSUpgrade ? updateEx.FullUpdate : updateEx.ServiceUpdate;
                textMessage.Text = updateEx.ServerMessage;
            }
            if (found == null)
            {
                ShowError(Update_Resources.Text_UpdateError);
                return;
            }
            update = found;
            labelStatus.Text = string.Format(Update_Resources.Text_UM_UpdateFound, found.Description);
            if (updateEx != null && updateEx.OUSUpgrade)
            {
                // Marked as an Image payload, with Install enabled at once and no GetUpdate call.
                found.PayloadType = PayloadType.Image;
                buttonAction.Enabled = true;
                return;
            }
            // The common update folder is used first; the application's own update folder is used
            // only when that path is null or empty.
            string folder = Updater.GetCommonUpdatePath();
            if (string.IsNullOrEmpty(folder))
            {
                folder = Updater.GetApplicationUpdatePath();
            }
            // Progress, completion, cancellation and failure of this download come back through
            // the handlers below.
            updater.GetUpdate(Path.Combine(folder, found.Filename));
        }

        private void ShowError(string message)
        {
            EnsureVisible();
            progressBar.Value = 0;
            labelStatus.Text = Update_Resources.Text_UpdateFailed;
            textMessage.Text = message;
            buttonAction.Enabled = false;
            buttonClose.Text = Update_Resources.Text_UM_Close;
        }

        private void Updater_UpdateCheckComplete(object sender, CheckUpdatesCompleteEventArgs e)
        {
            if (background)
            {
                // In background mode the UI is not touched; the event is raised directly on
                // whatever thread the updater used, with null failure arguments.
                backgroundUpdateComplete?.Invoke(this, new BackgroundUpdateCompleteEventArgs(e, null));
                return;
            }
            OnUI(() =>
            {
                // Order matters: a found update beats a found extended update, which beats a
                // registration request, then a message or license notice; only when none applies
                // is "no update" shown.
                if (e.UpdateFound)
                {
                    Show(ShowState.EnableUpdate, e.Update);
                }
                else if (e.UpdateExFound)
                {
                    Show(ShowState.EnableUpdate, e.UpdateEx);
                }
                else if (e.UpdateEx != null && e.UpdateEx.RequireRegistration)
                {
                    Show(ShowState.SetupSubscription, e.UpdateEx);
                }
                else if (e.UpdateEx != null && (e.UpdateEx.ShowMessage || e.UpdateEx.RequireLicenseUpdate))
                {
                    Show(ShowState.DisplayMessage, e.UpdateEx);
                }
                else
                {
                    labelStatus.Text = Update_Resources.Text_UM_NoUpdate;
                    textMessage.Text = e.UpdateEx == null ? string.Empty : e.UpdateEx.ServerMessage;
                    buttonClose.Text = Update_Resources.Text_UM_Close;
                }
            });
        }

        private void Updater_UpdateFailed(object sender, UpdateFailedEventArgs e)
        {
            // The text comes from the event's Message, else from its Error, else from a generic
            // string; for example, an empty Message with an Error set shows Error.Message.
            string message = !string.IsNullOrEmpty(e.Message) ? e.Message : (e.Error != null ? e.Error.Message : Update_Resources.Text_UpdateFailed);
            Logger.WriteLine("UpdateManager: update failed: " + message);
            if (background)
            {
                backgroundUpdateComplete?.Invoke(this, new BackgroundUpdateCompleteEventArgs(null, e));
                return;
            }
            OnUI(() => ShowError(message));
        }

        private void Updater_UpdateGetProgressChanged(object sender, UpdateProgressChangedEventArgs e)
        {
            OnUI(() =>
            {
                // Clamped to 0..100 because ProgressBar.Value throws ArgumentOutOfRangeException
                // outside Minimum..Maximum.
                progressBar.Value = Math.Max(0, Math.Min(100, e.PercentComplete));
                // When the event carries no total, the size from the update list is used instead;
                // both are shown in units of 1,000,000 bytes, so 2,500,000 shows as 2.5.
                long total = e.TotalBytes > 0 ? e.TotalBytes : (update == null ? 0 : update.Size);
                labelStatus.Text = string.Format(Update_Resources.Text_UM_Downloading, e.PercentComplete, e.BytesReceived / 1000000.0, total / 1000000.0);
            });
        }

        private void Updater_UpdateGetComplete(object sender, GetUpdateCompleteEventArgs e)
        {
            // The update from the completion event replaces the one found, so Install applies what
            // the download returned.
            update = e.Update;
            OnUI(() =>
            {
                progressBar.Value = 100;
                labelStatus.Text = Update_Resources.Text_UM_Downloaded;
                buttonAction.Text = Update_Resources.Text_UM_Install;
                buttonAction.Enabled = true;
            });
        }

        private void Updater_UpdateGetCancelled(object sender, EventArgs e)
        {
            OnUI(() => ShowError(Update_Resources.Text_UM_Cancelled));
        }

        private void Updater_ApplyStatusChanged(object sender, ApplyStatusChangedEventArgs e)
        {
            OnUI(() => labelStatus.Text = e.Message);
        }

        private void Updater_UpdateApplyBegin(object sender, ApplyUpdateBeginEventArgs e)
        {
            OnUI(() =>
            {
                buttonAction.Enabled = false;
                // Close is disabled while the updater locks the app; CloseApp closes the dialog,
                // and FormClosed then detaches the handlers.
                buttonClose.Enabled = !e.LockApp;
                if (e.CloseApp)
                {
                    Close();
                }
            });
        }

        private void Updater_UpdateApplyComplete(object sender, ApplyUpdateCompleteEventArgs e)
        {
            OnUI(() =>
            {
                buttonClose.Enabled = true;
                buttonClose.Text = Update_Resources.Text_UM_Close;
                labelStatus.Text = e.Successful ? Update_Resources.Text_UpdateDone : Update_Resources.Text_UpdateFailed;
                if (!string.IsNullOrEmpty(e.Message))
                {
                    textMessage.Text = e.Message;
                }
            });
        }

        private void buttonAction_Click(object sender, EventArgs e)
        {
            // Disabled first, so a second click cannot start another apply or activation.
            buttonAction.Enabled = false;
            if (registrationPanel.Visible)
            {
                IUserInfo user = updateEx.UserInfo;
                foreach (string field in RegistrationFields)
                {
                    // The TextBox is found by its Name, and its text is written to the IUserInfo
                    // property of the same name.
                    typeof(IUserInfo).GetProperty(field).SetValue(user, registrationPanel.Controls[field].Text, null);
                }
                registrationPanel.Visible = false;
                updater.ActivateDevice();
                return;
            }
            if (update != null)
            {
                updater.ApplyUpdate(update);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Cancels a running download before the form closes.
            CancelUpdate(true);
        }

        private void UpdateManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            updater.UpdateCheckComplete -= Updater_UpdateCheckComplete;
            updater.UpdateFailed -= Updater_UpdateFailed;
            updater.UpdateGetProgressChanged -= Updater_UpdateGetProgressChanged;
            updater.UpdateGetComplete -= Updater_UpdateGetComplete;
            updater.UpdateGetCancelled -= Updater_UpdateGetCancelled;
            updater.ApplyStatusChanged -= Updater_ApplyStatusChanged;
            updater.UpdateApplyBegin -= Updater_UpdateApplyBegin;
            updater.UpdateApplyComplete -= Updater_UpdateApplyComplete;
            // Raised last, after every updater handler has been detached.
            updateManagerClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
