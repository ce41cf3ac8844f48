/*
 * Runs a windowed upgrade of a connected device. It downloads an update package into a shared
 * application-data folder, asks a web service for a new license that matches the package, then
 * programs the device from the package and writes the new license onto it. Form1_Load reads the
 * device serial and current license and picks the service address from configuration by mode.
 * Form1_Shown then starts OnNewPlatformDeviceArrived, which downloads on a background worker while
 * pumping UI messages and afterwards chooses one of two programming paths by package kind. Worker
 * threads and device callbacks reach controls only through SetControlPropertyThreadSafe.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.Net.NetworkInformation;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Configuration;
using System.Linq;

using SubscriptionUpgrade.Properties;
using SubscriptionUpgrade.ProductUpdateService;
using SOD.Common;

namespace SubscriptionUpgrade
{
    [ComVisible(false)]
    public class Form1 : Form
    {
        /// <summary>
        /// Static, so every Form1 instance shares it. Form1_Load sets it and the download, license
        /// and programming steps read it, so Load must run before any of them.
        /// </summary>
        private static string _downloadfolder;
        FileDownloader _downloader;
        /// <summary>
        /// Set on the UI thread before the worker starts and cleared by
        /// downloader_DownloadedComplete. OnNewPlatformDeviceArrived spins until it clears, and
        /// exitButton_Click reports an interrupted download while it is true.
        /// </summary>
        bool _IsDownloadInProgress;
        /// <summary>
        /// While true, Form1_FormClosing cancels every close request.
        /// </summary>
        bool _IsProgrammingInProgress;
        /// <summary>
        /// Keeps OnNewPlatformDeviceArrived from running twice; ResetForm clears it, and the
        /// programming paths read it again after the confirmation dialog.
        /// </summary>
        bool _IsBlocked;
        /// <summary>
        /// Built in Form1_Load from the appSettings key formed by the mode plus "URL"; for example,
        /// mode "Test" reads "TestURL".
        /// </summary>
        TALTANORWebService _taltanorWS;
        Device _device;
        LicenseFiles _licenseFiles;
        // The device root: a drive root such as "E:\" or, where drives are folders, the folder.
        string _driveName;
        string _urlToPackage;
        string _mode;
        /// <summary>
        /// Expected package size in bytes, parsed in the constructor. It decides whether the cached
        /// package is complete and supplies the megabyte total shown during download.
        /// </summary>
        long _size;
        string _market;
        byte[] _token;
        /// <summary>
        /// Last segment of the package URL, so ".../pkgs/update.zip" gives "update.zip"; the cached
        /// package uses this name inside the download folder.
        /// </summary>
        string _fileName;
        /// <summary>
        /// Raw serial bytes read from the device root; _deviceID is their string form, used as the
        /// key for logs and service events.
        /// </summary>
        byte[] _serial;
        /// <summary>
        /// Filled by SetNewLicense; null means no license was obtained, and both programming paths
        /// then stop before touching the device.
        /// </summary>
        byte[] _updatedLicense;
        string _updatedLicenseFileName;
        string _deviceID;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Panel statusPanel;
        private System.Windows.Forms.TextBox statusTextBox;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button exitButton;
        private System.ComponentModel.BackgroundWorker downloadWorker;
        private System.Windows.Forms.Label downloadedLabel;
        private System.Windows.Forms.Label labelPlatform;
        private System.Windows.Forms.TextBox textBoxBundlePrompt;
        private System.Windows.Forms.Label lblProgress;

        /// <summary>
        /// Matches SetControlPropertyThreadSafe so that method can marshal a call to itself onto
        /// the control's thread.
        /// </summary>
        private delegate void SetControlPropertyThreadSafeDelegate(Control control, string propertyName, object propertyValue);

        /// <summary>
        /// packageURL must not be null because it is split at once. size must be numeric, or
        /// Convert.ToInt64 throws FormatException. No control is touched before InitializeComponent
        /// creates them.
        /// </summary>
        public Form1(string driveName, string mode, string packageURL, string size, string market, byte[] token)
        {
            _driveName = driveName;
            _mode = mode;
            _urlToPackage = packageURL;
            _fileName = packageURL.Split('/').Last();
            _size = Convert.ToInt64(size);
            _market = market;
            _token = token;

            InitializeComponent();
        }

        /// <summary>
        /// Creates the download folder, with any missing parent folders, then opens the device and
        /// its current license from the drive root. A missing or empty license ends the run before
        /// the web service is created.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            _downloadfolder = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"Dortatro Incorporated\ShopStream Connect\TALTANOR.Update\Updates");
            if (!Directory.Exists(_downloadfolder))
            {
                Directory.CreateDirectory(_downloadfolder);
            }
            _serial = Utilities.GetSerial(_driveName);
            _deviceID = Utilities.DeviceSerialByteToString(_serial);
            _device = new Device(_driveName);
            _licenseFiles = new LicenseFiles(_driveName);
            // An empty license array is treated the same as a missing one.
            if (_licenseFiles.License == null || _licenseFiles.License.GetLength(0) == 0)
            {
                ErrorLog.LogError(_deviceID, "Bad license");
                OnError(Resources.LicenseNotFound);
                Application.Exit();
                return;
            }

            _taltanorWS = new TALTANORWebService(ConfigurationManager.AppSettings[_mode + "URL"]);
            // Appends the executing assembly's version to the title text set in
            // InitializeComponent.
            this.Text = string.Format("{0} {1}", this.Text, Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }

        /// <summary>
        /// Shown fires after the form is first displayed, so the status text is visible. Any
        /// exception from the whole download-and-program sequence becomes a fatal error that ends
        /// the process.
        /// </summary>
        void Form1_Shown(object sender, EventArgs e)
        {
            statusTextBox.Text = Resources.ValidatingDeviceText;
            try
            {
                OnNewPlatformDeviceArrived(_deviceID, _driveName);
            }
            catch (Exception ex)
            {
                ErrorLog.LogError(_deviceID, "Form1_Shown: " + ex.Message);
                OnFatalError(string.Format(Resources.InitializeError, ex.Message));
            }
        }

        /// <summary>
        /// A separate method from the Dispose(bool) override below. It releases only the device and
        /// is called from Form1_FormClosing.
        /// </summary>
        public void Dispose()
        {
            if (_device != null)
                _device.Dispose();
        }

        internal void OnNewPlatformDeviceArrived(String platformID, String driveLetter)
        {
            if (_IsBlocked)
                return;

            _IsBlocked = true;

            SetControlPropertyThreadSafe(statusTextBox, "Text", Resources.ConnectingInternet);
            string fileName = System.IO.Path.Combine(_downloadfolder, _fileName);

            // Downloads only when the cached package is not already present at the expected size;
            // otherwise it goes straight to programming.
            if (!Utilities.IsPackageDownloaded(fileName, _size))
            {
                _IsDownloadInProgress = true;
                _taltanorWS.SendEvent<string>(_serial, _licenseFiles, _deviceID, "Download started");
                downloadWorker.RunWorkerAsync();
            }

            // Wait till download is complete and animate the UI else it looks unresponsive
            while (_IsDownloadInProgress)
                Application.DoEvents();  // allows UI to repaint progress bar and process events

            // The package kind is read from the cached file itself and selects which programming
            // path runs.
            if (LicenseFiles.IsIntegratedBuildPackage(fileName))
                ProgramLDeviceWithIntegratedBuildPackage();
            else
                ProgramDevice();
            
        }

        /// <summary>
        /// Runs in this order: report download done, restore the window, fetch the license, confirm
        /// with the user, program the device, save the license, prepare the disk, write the marker
        /// file, report. A failure after the fetch shows OnError, which resets the form.
        /// </summary>
        private void ProgramDevice()
        {
            _taltanorWS.SendEvent<string>(_serial, _licenseFiles, _deviceID, "Download completed");
            // We have to bring the form back now else MessageBox is not visible and this is important
            SetControlPropertyThreadSafe(this, "WindowState", FormWindowState.Normal);

            string errorMessage;
            SetNewLicense(out errorMessage);
            // A non-blank service or archive error is fatal and exits the process. A blank message
            // with no license is a recoverable error that resets the form.
            if (_updatedLicense == null)
            {
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    string unableToFetchLicense = "Unable to retrieve license from server: " + _fileName + ": " + errorMessage;
                    ErrorLog.LogError(_deviceID, unableToFetchLicense);
                    OnFatalError(string.Format(Resources.InitializeError, unableToFetchLicense));
                }
                else
                {
                    OnError(Resources.LicenseFailed);
                }
                return;
            }

            SetControlPropertyThreadSafe(statusTextBox, "Text", "");
            SetControlPropertyThreadSafe(exitButton, "Enabled", false);
            string development = Resources.WillBeProgrammed;

            // Register is paired with Unregister right after Show, so these button captions apply
            // around this one dialog.
            MessageBoxManager.Yes = Resources.ContinueText;
            MessageBoxManager.No = Resources.NotNowText;
            MessageBoxManager.Register();
            MessageBoxIndirect message = new MessageBoxIndirect(development);
            message.Buttons = MessageBoxButtons.YesNo;
            message.Caption = Resources.ReadyToProgramText;
            message.Icon = MessageBoxIcon.Asterisk;
            // System-modal, so the dialog stays above other windows while the user decides.
            message.Modality = MessageBoxIndirect.MessageBoxExModality.SystemModal;
            DialogResult response = message.Show();

            MessageBoxManager.Unregister();
            SetControlPropertyThreadSafe(exitButton, "Enabled", true);
            if (response == DialogResult.No || !_IsBlocked)    // block could be set if user unplugged device
                Application.Exit();

            SetControlPropertyThreadSafe(statusTextBox, "Text", Resources.DeviceBeingProgrammed);
            SetControlPropertyThreadSafe(lblProgress, "Visible", true);
            SetControlPropertyThreadSafe(progressBar, "Visible", true);
            SetControlPropertyThreadSafe(exitButton, "Enabled", false);
            _IsProgrammingInProgress = true;
            // Subscribed before programming starts so progress and failure callbacks arrive while
            // the device is written; the failure callback ends the process.
            SubscribeProgrammingProgressChanged(_device);
            SubscribeProgrammingFailureDetected(_device);
            _taltanorWS.SendEvent<string>(_serial, _licenseFiles, _deviceID, "Device programming started");
            
            string zipFile = System.IO.Path.Combine(_downloadfolder, _fileName);
            _device.ProgramDevice(zipFile);

            // The license is written to the device root under the name the service returned, and
            // only after programming has returned.
            if (!(new ProductLicense()).SaveLicense(_updatedLicense, _driveName, _updatedLicenseFileName))
            {
                OnError(Resources.LicenseSaveFailed);
                return;
            }

            // Only this path prepares directories and disk; the integrated-build path skips this
            // step.
            if (!_device.PrepareDirectoriesAndDisk())
            {
                OnError(Resources.PrepareDirectoriesAndDiskError);
                return;
            }

            _device.WriteUpdateliYesFile();
            _taltanorWS.SendEvent<string>(_serial, _licenseFiles, _deviceID, "Device programming completed");
            _taltanorWS.SendClientErrors<string>(_deviceID);
            // Clearing the flag lets the window close again.
            _IsProgrammingInProgress = false;
            SetControlPropertyThreadSafe(lblProgress, "Visible", false);
            SetControlPropertyThreadSafe(statusTextBox, "Text", Resources.DeviceProgrammedLegacy);
            SetControlPropertyThreadSafe(exitButton, "Enabled", true);
            SetControlPropertyThreadSafe(exitButton, "Text", Resources.Exit);
        }

        /// <summary>
        /// Follows the same sequence as ProgramDevice, except that programming uses a temporary
        /// folder under local application data and PrepareDirectoriesAndDisk is not called.
        /// </summary>
        private void ProgramLDeviceWithIntegratedBuildPackage()
        {
            _taltanorWS.SendEvent<string>(_serial, _licenseFiles, _deviceID, "Download completed");
            // We have to bring the form back now else MessageBox is not visible and this is important
            SetControlPropertyThreadSafe(this, "WindowState", FormWindowState.Normal);

            string errorMessage;
            SetNewLicense(out errorMessage);
            if (_updatedLicense == null)
            {
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    string unableToFetchLicense = "Unable to retrieve license from server: " + _fileName + ": " + errorMessage;
                    ErrorLog.LogError(_deviceID, unableToFetchLicense);
                    OnFatalError(string.Format(Resources.InitializeError, unableToFetchLicense));
                }
                else
                {
                    OnError(Resources.LicenseFailed);
                }
                return;
            }

            SetControlPropertyThreadSafe(statusTextBox, "Text", "");
            SetControlPropertyThreadSafe(exitButton, "Enabled", false);
            string development = Resources.WillBeProgrammed;

            MessageBoxManager.Yes = Resources.ContinueText;
            MessageBoxManager.No = Resources.NotNowText;
            MessageBoxManager.Register();
            MessageBoxIndirect message = new MessageBoxIndirect(development);
            message.Buttons = MessageBoxButtons.YesNo;
            message.Caption = Resources.ReadyToProgramText;
            message.Icon = MessageBoxIcon.Asterisk;
            message.Modality = MessageBoxIndirect.MessageBoxExModality.SystemModal;
            DialogResult response = message.Show();

            MessageBoxManager.Unregister();
            SetControlPropertyThreadSafe(exitButton, "Enabled", true);
            if (response == DialogResult.No || !_IsBlocked)    // block could be set if user unplugged device
                Application.Exit();

            SetControlPropertyThreadSafe(statusTextBox, "Text", Resources.DeviceBeingProgrammed);
            SetControlPropertyThreadSafe(lblProgress, "Visible", true);
            SetControlPropertyThreadSafe(progressBar, "Visible", true);
            SetControlPropertyThreadSafe(exitButton, "Enabled", false);
            _IsProgrammingInProgress = true;
            SubscribeProgrammingProgressChanged(_device);
            SubscribeProgrammingFailureDetected(_device);
            _taltanorWS.SendEvent<string>(_serial, _licenseFiles, _deviceID, "Device programming started");

            // The temporary folder is created and its attributes are set to Normal before the
            // device step uses it.
            string tempExePath = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "OUS_Temp");
            FileSystemHelper.DirectoryCreate(tempExePath, true);
            FileSystemHelper.SetFileAttributes(tempExePath, FileAttributes.Normal);

            string zipFile = System.IO.Path.Combine(_downloadfolder, _fileName);
            _device.ProgramDevice(zipFile, tempExePath);

            if (!(new ProductLicense()).SaveLicense(_updatedLicense, _driveName, _updatedLicenseFileName))
            {
                OnError(Resources.LicenseSaveFailed);
                return;
            }
                        
            _device.WriteUpdateliYesFile();
            _taltanorWS.SendEvent<string>(_serial, _licenseFiles, _deviceID, "Device programming completed");
            _taltanorWS.SendClientErrors<string>(_deviceID);
            _IsProgrammingInProgress = false;
            SetControlPropertyThreadSafe(lblProgress, "Visible", false);
            SetControlPropertyThreadSafe(statusTextBox, "Text", Resources.DeviceProgrammedLegacy);
            SetControlPropertyThreadSafe(exitButton, "Enabled", true);
            SetControlPropertyThreadSafe(exitButton, "Text", Resources.Exit);
        }

        /// <summary>
        /// Reads the new license from the downloaded package, whereas Form1_Load read the current
        /// license from the drive root. The request sends the service both licenses and build files
        /// together with the serial, token, market and mode. The license bytes land in
        /// _updatedLicense, and the file name and any error come back through out parameters.
        /// </summary>
        private void SetNewLicense(out string errorMessage)
        {
            // The zip file location
            string fileName = System.IO.Path.Combine(_downloadfolder, _fileName);

            LicenseFiles newLicenseFiles = new LicenseFiles(fileName);
            if (newLicenseFiles.License == null)
            {
                // Uses the exception's ToString, so the message carries the exception type as well
                // as the archive path.
                errorMessage = new FileNotFoundException(
                    string.Format("No license file could be found in archive {0}", fileName)).ToString();
                return;
            }
            
            // IsManualCheck is always true and the application name is fixed for every request.
            ProductUpdateService.LicenseRequest request = new ProductUpdateService.LicenseRequest
            {
                ApplicationMarket = _market,
                ApplicationName = "OUSClient",
                ApplicationMode = _mode,
                BuildFile = _licenseFiles.BuildFile,
                IsManualCheck = true,
                LicenseFile = _licenseFiles.License,
                LicenseFileName = _licenseFiles.LicenseFileName,
                NewLicense = newLicenseFiles.License,
                NewLicenseName = newLicenseFiles.LicenseFileName,
                NewBuildFile = newLicenseFiles.BuildFile,
                Serial = _serial,
                Token = _token
            };

            _updatedLicense = _taltanorWS.RetrieveProductLicense(request, out _updatedLicenseFileName, out errorMessage);
        }

        /// <summary>
        /// Clears all three flags so OnNewPlatformDeviceArrived can run again, and returns the
        /// progress bar to 0 and the status to the connection prompt.
        /// </summary>
        private void ResetForm()
        {
            _IsBlocked = false;
            _IsDownloadInProgress = _IsProgrammingInProgress = false;
            SetControlPropertyThreadSafe(statusTextBox, "Text", Resources.ConnectPromptLong);
            SetControlPropertyThreadSafe(progressBar, "Value", 0);
            SetControlPropertyThreadSafe(progressBar, "Visible", false);
            SetControlPropertyThreadSafe(lblProgress, "Visible", true);
            SetControlPropertyThreadSafe(downloadedLabel, "Visible", false);
            SetControlPropertyThreadSafe(exitButton, "Text", Resources.Exit);
        }

        /// <summary>
        /// Recoverable error: after the user dismisses the dialog, the form resets instead of
        /// exiting.
        /// </summary>
        internal void OnError(string error)
        {
            MessageBoxIndirect message = new MessageBoxIndirect(error);
            message.Buttons = MessageBoxButtons.OK;
            message.Caption = Resources.ErrorText;
            message.Icon = MessageBoxIcon.Error;
            message.Modality = MessageBoxIndirect.MessageBoxExModality.SystemModal;
            DialogResult response = message.Show();
            ResetForm();
        }

        /// <summary>
        /// Ends the process right after the dialog; the exit code is 0 even though an error
        /// occurred.
        /// </summary>
        internal void OnFatalError(string fatalError)
        {
            MessageBoxIndirect message = new MessageBoxIndirect(fatalError);
            message.Buttons = MessageBoxButtons.OK;
            message.Caption = Resources.FatalErrorText;
            message.Icon = MessageBoxIcon.Stop;
            message.Modality = MessageBoxIndirect.MessageBoxExModality.SystemModal;
            DialogResult response = message.Show();
            Environment.Exit(0);
        }

        /// <summary>
        /// Raised through the device's ProgrammingFailed event. It reports the failure to the
        /// service and the log, shows the reason, then ends the process with exit code 0.
        /// </summary>
        internal void OnProgrammingFailed(string reason)
        {
            _taltanorWS.SendEvent<string>(_serial, _licenseFiles, _deviceID, "Device programming failed");
            ErrorLog.LogError(_deviceID, "Programming failed");
            MessageBoxIndirect message = new MessageBoxIndirect(reason);
            message.Buttons = MessageBoxButtons.OK;
            message.Caption = Resources.ErrorText;
            message.Icon = MessageBoxIcon.Error;
            message.Modality = MessageBoxIndirect.MessageBoxExModality.SystemModal;
            DialogResult response = message.Show();
            MessageBoxManager.Unregister();
            Environment.Exit(0);
        }

        /// <summary>
        /// progress must lie within the bar's range (Maximum is 100, set in
        /// downloadWorker_DoWork). Otherwise ProgressBar.Value throws, wrapped by InvokeMember.
        /// Empty or blank text leaves the previous label in place.
        /// </summary>
        internal void OnProgressChanged(int progress, string progressText)
        {
            if (!string.IsNullOrWhiteSpace(progressText))
                SetControlPropertyThreadSafe(lblProgress, "Text", progressText);

            SetControlPropertyThreadSafe(progressBar, "Value", progress);
            
            // Important thing to remember is that .NET UI treats user input (mouse clicks) 
            // as background activity. This is why a busy .NET program doesn´t handle 
            // mouse clicks while it´s working. - http://www.softwire.com/blog/2007/08/16/dotnet-winforms-handling-mouse-clicks-during-busy-operations/
            // repaint progress updates so not as "blocking" UI...
            Application.DoEvents();
        }

        /// <summary>
        /// Refresh repaints the form before programming begins. A null source is ignored, so no
        /// callbacks arrive in that case.
        /// </summary>
        void SubscribeProgrammingProgressChanged(SOD.Common.EventEntities.IProgrammingProgressChanged progressChanged)
        {
            this.Refresh();
            if (progressChanged != null)
            {
                progressChanged.ProgrammingProgressChanged += new SOD.Common.EventEntities.ProgrammingCallbackDelegate(OnProgressChanged);
            }
        }

        void SubscribeProgrammingFailureDetected(SOD.Common.EventEntities.IProgrammingFailure programmingFailure)
        {
            if (programmingFailure != null)
            {
                programmingFailure.ProgrammingFailed += new SOD.Common.EventEntities.ProgrammingFailureDelegate(OnProgrammingFailed);
            }
        }

        /// <summary>
        /// Converts bytes to decimal megabytes by dividing by 1,000,000. For example, 52,428,800
        /// bytes downloaded shows as "52.43" under format "F" with a two-decimal culture.
        /// </summary>
        void downloader_ProgressChanged(object sender, DownloadEventArgs e)
        {
            SetControlPropertyThreadSafe(progressBar, "Value", e.PercentDone);
            float actualFileSize = ((float)e.CurrentFileSize / 1000000);
            float totalFileSize = ((float)_size / 1000000);
            SetControlPropertyThreadSafe(downloadedLabel, "Text",
                string.Format(Resources.DownloadedText, actualFileSize.ToString("F"), totalFileSize));
        }

        /// <summary>
        /// Clearing _IsDownloadInProgress releases the wait loop in OnNewPlatformDeviceArrived.
        /// Controls change through the thread-safe setter because the raising thread is not known
        /// here.
        /// </summary>
        void downloader_DownloadedComplete(object sender, EventArgs e)
        {
            SetControlPropertyThreadSafe(downloadedLabel, "Visible", false);
            SetControlPropertyThreadSafe(exitButton, "Text", Resources.Exit);
            _IsDownloadInProgress = false;
        }

        /// <summary>
        /// Off the UI thread, Invoke runs this same method synchronously on the control's thread.
        /// On it, reflection sets the named public property. A wrong name throws
        /// MissingMethodException. A value of the wrong type, such as an int for Visible, also
        /// fails.
        /// </summary>
        public static void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue });
            }
            else
            {
                control.GetType().InvokeMember(propertyName, BindingFlags.SetProperty, null, control, new object[] { propertyValue });
            }
        }

        /// <summary>
        /// Application.Exit raises FormClosing, whose handler ends the process unless programming
        /// is running; Environment.Exit then ends it in any case.
        /// </summary>
        private void exitButton_Click(object sender, EventArgs e)
        {
            if (_IsDownloadInProgress)
                _taltanorWS.SendEvent<string>(_serial, _licenseFiles, _deviceID, "Download interrupted");
            Application.Exit();
            Environment.Exit(0);
        }

        /// <summary>
        /// Runs on the worker thread, so every control change goes through
        /// SetControlPropertyThreadSafe. Maximum 100 matches the download's PercentDone. The wait
        /// loop tracks completion through the DownloadComplete handler, not through the worker
        /// finishing.
        /// </summary>
        private void downloadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            SetControlPropertyThreadSafe(progressBar, "Visible", true);
            SetControlPropertyThreadSafe(progressBar, "Maximum", 100);
            SetControlPropertyThreadSafe(lblProgress, "Visible", false);
            SetControlPropertyThreadSafe(downloadedLabel, "Visible", true);
            _downloader = new FileDownloader(_deviceID);
            _downloader.DownloadComplete += new EventHandler(downloader_DownloadedComplete);
            _downloader.ProgressChanged += new DownloadProgressHandler(downloader_ProgressChanged);
            SetControlPropertyThreadSafe(exitButton, "Text", Resources.CancelDownload);
            SetControlPropertyThreadSafe(statusTextBox, "Text", string.Format(Resources.UpgradeAvailable, _fileName));
            _downloader.Download(_urlToPackage, _downloadfolder);
        }

        /// <summary>
        /// Closing is refused while programming. Otherwise the device is released and the process
        /// ends, so closing this window always terminates the application.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_IsProgrammingInProgress)
            {
                e.Cancel = true;
                return;
            }
            Dispose();
            Environment.Exit(0);
        }

        /// <summary>
        /// Clicking the form only pumps pending messages.
        /// </summary>
        private void Form1_Click(object sender, EventArgs e)
        {
            Application.DoEvents();
        }

        private void Form1_DoubleClick(object sender, EventArgs e)
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Disposes the container of designer components; the device is released by the
        /// parameterless Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lblProgress and downloadedLabel share one location, so the download step hides
        /// lblProgress when it shows downloadedLabel. The title text set here is later extended
        /// with the version in Form1_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.titleLabel = new System.Windows.Forms.Label();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.textBoxBundlePrompt = new System.Windows.Forms.TextBox();
            this.downloadedLabel = new System.Windows.Forms.Label();
            this.statusTextBox = new System.Windows.Forms.TextBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.exitButton = new System.Windows.Forms.Button();
            this.downloadWorker = new System.ComponentModel.BackgroundWorker();
            this.labelPlatform = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.statusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = System.Drawing.Color.Maroon;
            this.titleLabel.Location = new System.Drawing.Point(18, 23);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(155, 30);
            this.titleLabel.TabIndex = 1;
            this.titleLabel.Text = "Online Update";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // statusPanel
            // 
            this.statusPanel.BackColor = System.Drawing.Color.Transparent;
            this.statusPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.statusPanel.Controls.Add(this.lblProgress);
            this.statusPanel.Controls.Add(this.textBoxBundlePrompt);
            this.statusPanel.Controls.Add(this.downloadedLabel);
            this.statusPanel.Controls.Add(this.statusTextBox);
            this.statusPanel.Controls.Add(this.progressBar);
            this.statusPanel.Location = new System.Drawing.Point(14, 56);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(415, 201);
            this.statusPanel.TabIndex = 2;
            // 
            // textBoxBundlePrompt
            // 
            this.textBoxBundlePrompt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxBundlePrompt.Location = new System.Drawing.Point(9, 98);
            this.textBoxBundlePrompt.Multiline = true;
            this.textBoxBundlePrompt.Name = "textBoxBundlePrompt";
            this.textBoxBundlePrompt.ReadOnly = true;
            this.textBoxBundlePrompt.Size = new System.Drawing.Size(389, 45);
            this.textBoxBundlePrompt.TabIndex = 12;
            this.textBoxBundlePrompt.Visible = false;
            // 
            // downloadedLabel
            // 
            this.downloadedLabel.CausesValidation = false;
            this.downloadedLabel.Location = new System.Drawing.Point(12, 154);
            this.downloadedLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.downloadedLabel.Name = "downloadedLabel";
            this.downloadedLabel.Size = new System.Drawing.Size(385, 18);
            this.downloadedLabel.TabIndex = 13;
            this.downloadedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // statusTextBox
            // 
            this.statusTextBox.Location = new System.Drawing.Point(8, 3);
            this.statusTextBox.Multiline = true;
            this.statusTextBox.Name = "statusTextBox";
            this.statusTextBox.ReadOnly = true;
            this.statusTextBox.Size = new System.Drawing.Size(390, 140);
            this.statusTextBox.TabIndex = 0;
            this.statusTextBox.TabStop = false;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(9, 172);
            this.progressBar.Name = "progressBar";
            this.progressBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.progressBar.Size = new System.Drawing.Size(389, 21);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 1;
            this.progressBar.Visible = false;
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(139, 311);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(163, 23);
            this.exitButton.TabIndex = 3;
            this.exitButton.Text = Resources.Exit;
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // downloadWorker
            // 
            this.downloadWorker.WorkerReportsProgress = true;
            this.downloadWorker.WorkerSupportsCancellation = true;
            this.downloadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.downloadWorker_DoWork);
            // 
            // labelPlatform
            // 
            this.labelPlatform.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlatform.Location = new System.Drawing.Point(136, 295);
            this.labelPlatform.Name = "labelPlatform";
            this.labelPlatform.Size = new System.Drawing.Size(166, 15);
            this.labelPlatform.TabIndex = 5;
            this.labelPlatform.Text = "Device not connected";
            this.labelPlatform.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPlatform.Visible = false;
            // 
            // lblProgress
            // 
            this.lblProgress.CausesValidation = false;
            this.lblProgress.Location = new System.Drawing.Point(12, 154);
            this.lblProgress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(385, 18);
            this.lblProgress.TabIndex = 13;
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(441, 336);
            this.Controls.Add(this.labelPlatform);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.statusPanel);
            this.Controls.Add(this.titleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Subscription Upgrade Manager ver. ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.Click += new System.EventHandler(this.Form1_Click);
            this.DoubleClick += new System.EventHandler(this.Form1_DoubleClick);
            this.statusPanel.ResumeLayout(false);
            this.statusPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
