/*
 * Serves as the shared base for updaters that fetch version information and update packages over
 * the web through a single WebCtrl, reporting progress to subscribers through events. The
 * constructor parses the version-info address and wires the WebCtrl callbacks. CheckForUpdates and
 * GetUpdate set State before starting a transfer, because the shared begin, progress and cancel
 * callbacks read State to decide whether to raise the check events or the get events. Subclasses
 * supply the string, file-complete and failure handlers, the Update object that GetUpdate fills in
 * and downloads, and ApplyUpdate. Static helpers build and create update folders from application
 * settings.
 */
using System;
using System.IO;
using System.Threading;

using TALTANOR.Common;
using TALTANOR.DeviceManagement.Interface;
using TALTANOR.Update.Interface;
using SOD.Common;
using TALTANOR.Update.Properties;
using System.Windows.Forms;

namespace TALTANOR.Update {
    /// <summary>
    /// Subclasses must assign Update before GetUpdate runs, and they raise the completion events
    /// through the protected m_ backing events.
    /// </summary>
    public abstract class Updater : IUpdater, IDisposable {
        #region members

        private WebCtrl _webCtrl;
        private UpdateState _state;
        protected string _licenseProxyURL;
        /// <summary>
        /// Holds the default activation mode returned by ActivationMethod; the field is protected,
        /// so subclasses can replace it.
        /// </summary>
        protected string _activationMethod = "TRANSFER";
        private Uri _verUri;
        public delegate void UpdaterStateChanged(Object sender, TALTANOR.Update.Interface.UpdateEventArgs.UpdaterStateChangedEventArgs e);
        /// <summary>
        /// Acts as the lock object for GetUpdate, so only one GetUpdate call prepares or starts a
        /// download at a time.
        /// </summary>
        private readonly string _syncRoot = "LockUpdating";
        private IUpdate _update;
        private IUpdateEx _upd;
        private IUpdateEx _devUpdate;

        #endregion

        #region abstract functions

        protected abstract void WebCtrl_dlStringComplete(Object sender, WebCtrlDLStringCompleteEventArgs e, String result);
        protected abstract void WebCtrl_dlFileComplete(Object sender, EventArgs e);
        protected abstract void WebCtrl_dlFailed(Object sender, EventArgs e, Exception error);

        #endregion

        #region constructors

        /// <summary>
        /// A malformed address is rethrown as a general Exception that wraps the
        /// UriFormatException. Any other exception from the Uri constructor, such as a null string,
        /// propagates unchanged.
        /// </summary>
        protected Updater(string verUriString) {
            Logger.WriteLine("Updater1: URI param=" + verUriString);
            Uri verInfoUri;
            try {
                verInfoUri = new Uri(verUriString);
                Logger.WriteLine("Updater1: Param to URI - OK");
            }
            catch (UriFormatException ex) {
                throw new Exception("Error with the specified update uri", ex);
            }
            this._state = UpdateState.notStarted;
            this._update = null;
            this._verUri = verInfoUri;

            // Activate the web control
            Logger.WriteLine("Updater1: Loading xml from url: " + verUriString);
            this._webCtrl = new WebCtrl();
            // Six callbacks are registered. Begin, progress and cancel are handled here, while
            // string-complete, file-complete and failure go to the subclass's abstract handlers.
            this._webCtrl.mDownloadProgressChanged(this.WebCtrl_dlPercentChanged);
            this._webCtrl.mDownloading(this.WebCtrl_dlBegin);
            this._webCtrl.mDownloadStringComplete(this.WebCtrl_dlStringComplete);
            this._webCtrl.mDownloadFileComplete(this.WebCtrl_dlFileComplete);
            this._webCtrl.mDownloadCancel(this.WebCtrl_dlCancelled);
            this._webCtrl.mDownloadFailed(this.WebCtrl_dlFailed);
            Logger.WriteLine("Updater1: Web Control Created");
        
        }

        #endregion

        #region properties

        protected WebCtrl WebCtrl {
            get { return this._webCtrl; }
        }

        //Default foe Devices
        public virtual bool RestartOnApply {
            get { return false; }
        }

        /// <summary>
        /// The event is raised even when the message is blank; in that case the description is
        /// logged first, so an untranslated text can be traced.
        /// </summary>
        protected void FireApplyStatusChanged(string message, string description) {
            if (String.IsNullOrWhiteSpace(message)) {
                TALTANOR.Common.Logger.WriteLine(description + " is not translated");
            }
            this.m_applyStatusChanged?.Invoke(this, new UpdateEventArgs.ApplyStatusChangedEventArgs(message));
        }

        protected string LicenseProxyURL {
            get { return this._licenseProxyURL; }
        }

        /// <summary>
        /// Property that returns if the updater is currently downloading an update.
        /// </summary>
        public virtual bool IsDownloading {
            get {
                // Reflects any WebCtrl transfer, so it is true while checking for updates as well
                // as while getting one.
                return _webCtrl.IsBusy;
            }
        }

        /// <summary>
        /// Gets or sets the UpdaterState of the updater
        /// </summary>
        public TALTANOR.Update.Interface.UpdateState State { 
            get {
                return this._state;
            } 
            protected set {
                // The event arguments are built before the field changes, so they carry both the
                // old and the new state. The event is raised on every assignment, even when the
                // value is unchanged.
                UpdateEventArgs.UpdaterStateChangedEventArgs e = new UpdateEventArgs.UpdaterStateChangedEventArgs(this, this._state, value);
                this._state = value;
                this.updaterStateChanged?.Invoke(this, e);
            }
        }

        public event UpdaterStateChanged updaterStateChanged;


        /// <summary>
        /// Gets or sets the URI for the online update version info
        /// </summary>
        protected Uri VerInfoUri { get { return this._verUri; } set { this._verUri = value; } }

        #endregion

        #region functions

        /// <summary>
        /// Cancels the updating process
        /// </summary>
        public virtual void Cancel() {
            // When no transfer is running, no cancel callback will arrive, so the state is set
            // here. When a transfer is busy, the state change is left to WebCtrl_dlCancelled,
            // which the constructor registered as the cancel handler.
            if (!this.WebCtrl.IsBusy) {
                this.State = UpdateState.cancelled;
            }
            this.WebCtrl.CancelDownload();
        }

        /// <summary>
        /// Deletes a partial download file.  This will be called automatically if the
        /// update process fails intially, but can be explictly called if the process
        /// is cancelled at a later point.
        /// </summary>
        /// <param name="update">An instance of <see cref="IUpdate"/></param>
        public virtual void DeletePartialDownload(IUpdate update) {
            // A null update is ignored, and any error from removing the file is swallowed, so this
            // never throws.
            if (update != null){
                try {
                    FileSystemHelper.RemoveFile(update.FullPath);
                }catch (Exception) {
                    //ignore
                }
            }
        }

        public string ActivationMethod {
            get { return this._activationMethod; }
        }

        /// <summary>
        /// Checks for updates (downloads the update, but does not allow application of the update).
        /// </summary>
        public virtual void CheckForUpdates(bool ourChk, bool ousDRChk) {
            Logger.WriteLine("*** UpdateService: CheckForUpdates - Virtual Enter");
            try {
                // State is set before the request starts so that WebCtrl_dlBegin and
                // WebCtrl_dlPercentChanged route to the check events. The result arrives later
                // through WebCtrl_dlStringComplete.
                this.State = UpdateState.checkingForUpdate;
                this.WebCtrl.GetAsString(this.VerInfoUri, true);
            }
            catch (Exception) {
                Logger.WriteLine("CheckForUpdates: Url for xml= " + VerInfoUri.AbsoluteUri);
                // Any exception from starting the request is reported as no internet connection.
                // State is left at checkingForUpdate.
                throw new InternetNotAvailableException("Search software update has stopped because this computer is not connected to Internet.");
            }
        }

        

        /// <summary>
        /// Checks for and gets the update.
        /// </summary>
        /// <param name="path">Where to download the update to</param>
        public virtual void GetUpdate(String path) {

            // If another GetUpdate holds the lock, this call returns at once, without changing
            // state or raising any event.
            if (Monitor.TryEnter(_syncRoot)) {
                try {
                    this.State = UpdateState.getting;

                    // Determine the fileName (without path)
                    String fileName;
                    fileName = Path.GetFileName(path);
                    // Path.GetFileName returns empty when the path ends in a separator. In that
                    // case the file name already on Update is kept; for example, a path ending in
                    // "pkg.bin" replaces it with "pkg.bin".
                    if (fileName != string.Empty) {
                        this.Update.Filename = fileName;
                    }
                    
                    //Determine the download path
                    String dlPath;
                    try {
                        // GetDirectoryName can throw on a malformed path, and it returns null or
                        // empty for a root or a bare file name. Both cases fall back to the common
                        // update folder.
                        dlPath = Path.GetDirectoryName(path);
                    } catch (ArgumentException) {
                        dlPath = Updater.GetCommonUpdatePath();
                    }

                    if (String.IsNullOrWhiteSpace(dlPath)) {
                        dlPath = Updater.GetCommonUpdatePath();
                    }

                    // if the download path doesn't exist... make it
                    if (!Directory.Exists(dlPath)) {
                        Directory.CreateDirectory(dlPath);
                    }

                    // Determine the full path
                    this.Update.FullPath = Path.Combine(dlPath, this.Update.Filename);


                    // When the update address does not already contain the file name, it is
                    // treated as a folder: the address gains "/" plus the file name. An address
                    // already ending in the file name is left as is.
                    if (!this.Update.Uri.AbsoluteUri.Contains(this.Update.Filename)) {
                        // Determine the file name (and path) to download
                        string fileToDLString = this.Update.Uri.AbsoluteUri + "/" + this.Update.Filename;
                        this.Update.Uri = new Uri(fileToDLString);
                    }

                    // Clear any partial downloads
                    if (File.Exists(this.Update.FullPath)) {
                        FileInfo info = new FileInfo(this.Update.FullPath);
                        // A file whose length equals the expected size counts as already
                        // downloaded. The subclass's completion handler runs directly, with no
                        // transfer.
                        if (info.Length == this.Update.Size) {
                            WebCtrl_dlFileComplete(this, new EventArgs());
                            return;
                        }
                        else
                        {
                            try {
                                // The attribute is reset first so that a read-only leftover file
                                // can still be deleted.
                                info.Attributes = FileAttributes.Normal;
                                info.Delete();
                            }
                            catch (Exception)
                            {
                                WebCtrl_dlFailed(this, new EventArgs(), new Exception("Can't remove the partial download file."));
                                return;
                            }
                        }
                    }
                    // The transfer starts asynchronously; the lock only covers the setup and is
                    // released in finally as soon as the download begins, not when it ends.
                    this.WebCtrl.GetFile(this.Update.Uri.AbsoluteUri, this.Update.FullPath);
                } catch (Exception error) {
                    Logger.WriteLine(string.Format("Updater.GetUpdate(): Exception occured while updating {0}",error.Message));
                    // Any exception in the setup, including a null Update, is logged with its
                    // message and passed to the subclass failure handler as a generic error.
                    WebCtrl_dlFailed(this, new EventArgs(), new Exception("An error occured while attempting the update."));
                } finally {
                    Monitor.Exit(_syncRoot);
                }
            }
        }

        /// <summary>
        /// GetUpdate reads and rewrites Filename, FullPath and Uri on this object, so its values
        /// change during that call.
        /// </summary>
        protected virtual IUpdate Update { get { return _update; } set { this._update = value; } }
        protected virtual IUpdateEx UpdateEx { get { return _upd; } set { this._upd = value; } }
        protected virtual IUpdateEx DevUpdate { get { return _devUpdate; } set { this._devUpdate = value; } }


        /// <summary>
        /// Applys an update to the device
        /// </summary>
        /// <param name="update">The update to apply, as referenced by the IUpdate interface</param>
        public abstract void ApplyUpdate(IUpdate update);

        public virtual void ActivateDevice() {}

        public abstract String Type { get; }
        public abstract IDevice UpdateDevice { get; }

        /// <summary>
        /// Returns the type of object that this updater supports.
        /// </summary>
        public abstract Predicate<IUpdate> ValidUpdatePredicate { get; }

        #endregion

        #region events

        /// <summary>
        /// Each public event below forwards subscriptions to a protected virtual backing event, and
        /// the code here and in subclasses raises the backing event directly.
        /// </summary>
        protected virtual event EventHandler<UpdateEventArgs.ApplyStatusChangedEventArgs> m_applyStatusChanged;
        public event EventHandler<UpdateEventArgs.ApplyStatusChangedEventArgs> ApplyStatusChanged {
            add { m_applyStatusChanged += value; }
            remove { m_applyStatusChanged -= value; }
        }

        protected virtual event EventHandler m_updateCheckBegin;
        public event EventHandler UpdateCheckBegin {
            add { m_updateCheckBegin += value; }
            remove { m_updateCheckBegin -= value; }
        }

        protected virtual event EventHandler<UpdateEventArgs.UpdateProgressChangedEventArgs> m_updateCheckProgressChanged;
        public event EventHandler<UpdateEventArgs.UpdateProgressChangedEventArgs> UpdateCheckProgressChanged {
            add { m_updateCheckProgressChanged += value; }
            remove { m_updateCheckProgressChanged -= value; }
        }

        protected virtual event EventHandler<UpdateEventArgs.CheckUpdatesCompleteEventArgs> m_updateCheckComplete;
        public virtual event EventHandler<UpdateEventArgs.CheckUpdatesCompleteEventArgs> UpdateCheckComplete {
            add { m_updateCheckComplete += value; }
            remove { m_updateCheckComplete -= value; }
        }

        protected virtual event EventHandler m_updateGetBegin;
        public event EventHandler UpdateGetBegin {
            add { m_updateGetBegin += value; }
            remove { m_updateGetBegin -= value; }
        }

        protected virtual event EventHandler<UpdateEventArgs.UpdateProgressChangedEventArgs> m_updateGetProgressChanged;
        public event EventHandler<UpdateEventArgs.UpdateProgressChangedEventArgs> UpdateGetProgressChanged {
            add { m_updateGetProgressChanged += value; }
            remove { m_updateGetProgressChanged -= value; }
        }

        protected virtual event EventHandler<UpdateEventArgs.GetUpdateCompleteEventArgs> m_updateGetComplete;
        public virtual event EventHandler<UpdateEventArgs.GetUpdateCompleteEventArgs> UpdateGetComplete {
            add { m_updateGetComplete += value; }
            remove { m_updateGetComplete -= value; }
        }

        protected virtual event EventHandler m_updateGetCancelled;
        public event EventHandler UpdateGetCancelled {
            add { m_updateGetCancelled += value; }
            remove { m_updateGetCancelled -= value; }
        }

        protected virtual event EventHandler<UpdateEventArgs.ApplyUpdateBeginEventArgs> m_updateApplyBegin;
        public virtual event EventHandler<UpdateEventArgs.ApplyUpdateBeginEventArgs> UpdateApplyBegin {
            // Subscribing or unsubscribing through this base implementation throws, so a subclass
            // must override this event before callers can use it.
            add { throw new NotImplementedException("Use the override function please."); }
            remove { throw new NotImplementedException("Use the override function please."); }
        }

        protected virtual event EventHandler m_updateApplyProgressChanged;
        public event EventHandler UpdateApplyProgressChanged {
            add { m_updateApplyProgressChanged += value; }
            remove { m_updateApplyProgressChanged -= value; }
        }

        protected virtual event EventHandler<UpdateEventArgs.ApplyUpdateCompleteEventArgs> m_updateApplyComplete;
        public virtual event EventHandler<UpdateEventArgs.ApplyUpdateCompleteEventArgs> UpdateApplyComplete {
            // Like UpdateApplyBegin, this accessor throws unless a subclass overrides it.
            add { throw new NotImplementedException("Use the override function please."); }
            remove { throw new NotImplementedException("Use the override function please."); }
        }

        protected virtual event EventHandler<UpdateEventArgs.UpdateFailedEventArgs> m_updateFailed;
        public virtual event EventHandler<UpdateEventArgs.UpdateFailedEventArgs> UpdateFailed {
            add { m_updateFailed += value; }
            remove { m_updateFailed -= value; }
        }

        protected virtual void WebCtrl_dlPercentChanged(Object sender, EventArgs e, long totalBytes, long bytesRecieved, int percentComplete) {
            
            // Progress is forwarded to the get or the check event depending on State. In any other
            // state, such as cancelled, the report is dropped.
            if (this.State == UpdateState.getting && this.m_updateGetProgressChanged != null) {
                UpdateEventArgs.UpdateProgressChangedEventArgs evtArgs = new UpdateEventArgs.UpdateProgressChangedEventArgs(totalBytes, bytesRecieved, percentComplete);
                this.m_updateGetProgressChanged(this, evtArgs);
            }

            if (this.State == UpdateState.checkingForUpdate && this.m_updateCheckProgressChanged != null) {
                UpdateEventArgs.UpdateProgressChangedEventArgs evtArgs = new UpdateEventArgs.UpdateProgressChangedEventArgs(totalBytes, bytesRecieved, percentComplete);
                this.m_updateCheckProgressChanged(this, evtArgs);
            }
            

        }

        protected virtual void WebCtrl_dlBegin(Object sender, EventArgs e) {
            Logger.WriteLine("WebCtrl - BeginStart");
            // Only the checking and getting states raise a begin event; a transfer that starts in
            // any other state is logged only.
            switch (this.State) {
                case UpdateState.checkingForUpdate:
                    if (this.m_updateCheckBegin != null) {
                        this.m_updateCheckBegin(this, e);
                    }
                    break;
                case UpdateState.getting:
                    if (this.m_updateGetBegin != null) {
                        this.m_updateGetBegin(this, e);
                    }
                    break;
            }
            Logger.WriteLine("WebCtrl - BeginExit");
        }

        protected virtual void WebCtrl_dlCancelled(Object sender, EventArgs e) {
            // The previous state is saved before State becomes cancelled, because the cancelled
            // event is raised only for an interrupted get. Cancelling a check changes the state
            // but raises no cancelled event.
            UpdateState prevState = this.State;
            this.State = UpdateState.cancelled;

            if (prevState == UpdateState.getting && this.m_updateGetCancelled != null) {
                this.m_updateGetCancelled(this, e);
            }
        }

        #endregion

        #region paths

        /// <summary>
        /// Returns empty when the UpdateFolder setting is empty; otherwise the setting is resolved
        /// relative to the application's startup folder.
        /// </summary>
        internal static string GetApplicationUpdatePath() {
            String appPath = Application.StartupPath;
            String relUpdatePath = Settings.Default.UpdateFolder;
            if (string.IsNullOrEmpty(relUpdatePath)) {
                return string.Empty;
            }
            return Path.Combine(appPath, relUpdatePath);
        }

        /// <summary>
        /// The folder legacy packages are extracted in, under local application data; created
        /// when missing.
        /// </summary>
        internal static string GetWorkFolder() {
            string workFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TALTANOR_Work");
            if (!Directory.Exists(workFolder)) {
                Directory.CreateDirectory(workFolder);
            }
            return workFolder;
        }

        /// <summary>
        /// Builds the path under the common application data folder. For example, an UpdateFolder
        /// of "A\B" creates the folder A and then A\B beneath the configured base, trimming each
        /// segment.
        /// </summary>
        internal static string GetCommonUpdatePath() {
            String commAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            commAppData = Path.Combine(commAppData, Settings.Default.CommAppDataFolder);
            // The base folder itself is never created; when it is absent the result is empty, and
            // GetUpdate's fallback then has no usable folder.
            if (!Directory.Exists(commAppData)) {
                return string.Empty;
            }

            string[] pathElements = Settings.Default.UpdateFolder.Split(new char[] { '\\' });
            for (int i = 0; i < pathElements.Length; i++) {
                commAppData = Path.Combine(commAppData, pathElements[i].Trim());
                if (!Directory.Exists(commAppData)) {
                    Directory.CreateDirectory(commAppData);
                }
            }
            return commAppData;
        }

        #endregion
        #region IDisposable Membroj

        /// <summary>
        /// Detaches this updater's handlers, so the WebCtrl no longer calls back into an object
        /// that has been disposed.
        /// </summary>
        public void Dispose() {
            if (this._webCtrl != null) {
                this._webCtrl.mRemoveDownloadProgressChanged(this.WebCtrl_dlPercentChanged);
                this._webCtrl.mRemoveDownloading(this.WebCtrl_dlBegin);
                this._webCtrl.mRemoveDownloadFileComplete(this.WebCtrl_dlFileComplete);
                this._webCtrl.mRemoveDownloadCancel(this.WebCtrl_dlCancelled);
                this._webCtrl.mRemoveDownloadFailed(this.WebCtrl_dlFailed);
                
            }
        }

        #endregion
    }
}
