namespace TALTANOR.Update
{
    using TALTANOR.Common;
    using TALTANOR.Update.Properties;
    using System;
    using System.ComponentModel;
    using System.Net;
    using System.Net.Cache;
    using System.Net.NetworkInformation;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Checks the internet connection and downloads strings and files.
    /// </summary>
    public partial class WebCtrl
    {
        /// <summary>
        /// Defines the downloading delegate. Invoked when the downloading start.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public delegate void Downloading(object sender, EventArgs e);

        /// <summary>
        /// Defines the download complete delegate. Invoked when called from a DownloadFileAsync method when a file is completely downloaded.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public delegate void DownloadFileComplete(object sender, EventArgs e);

        /// <summary>
        /// Defines the DownloadStringComplete delegate. Invoked when the DownloadStringAsync is completed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="WebCtrlDLStringCompleteEventArgs"/> instance containing the event data.</param>
        /// <param name="result">The result of the downloaded string.</param>
        public delegate void DownloadStringComplete(object sender, WebCtrlDLStringCompleteEventArgs e, string result);

        /// <summary>
        /// Defines the downloadProgressChanged delegate. Invoked when a file is perhaps, currently downloading.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        /// <param name="totalBytes">The total bytes.</param>
        /// <param name="bytesRecieved">The bytes recieved.</param>
        /// <param name="percentComplete">The percent complete.</param>
        public delegate void DownloadProgressChanged(object sender, EventArgs e, long totalBytes, long bytesRecieved, int percentComplete);

        /// <summary>
        /// Defines the downloadCancel delegate. Invoked when the download is canceled.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public delegate void DownloadCancel(object sender, EventArgs e);

        /// <summary>
        /// Defines the downloadFailed delegate. Invoked when the download has failed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        /// <param name="error">The error.</param>
        public delegate void DownloadFailed(object sender, EventArgs e, Exception error);

        /// <summary>
        /// The web client.
        /// </summary>
        private ExtendedWebClient m_Client;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebCtrl" /> class.
        /// </summary>
        public WebCtrl()
        {
            // The client is created here and created again before each download, so the handlers
            // below are attached to a fresh client every time.
            this.InitializeVariables();
        }

        /// <summary>
        /// Event occurs when a Download has begun
        /// </summary>
        internal event Downloading Start;

        /// <summary>
        /// Event of the download complete
        /// </summary>
        internal event DownloadFileComplete FileComplete;

        /// <summary>
        /// Event of the download string complee
        /// </summary>
        internal event DownloadStringComplete StringComplete;

        /// <summary>
        /// Event of the download progress changed
        /// </summary>
        internal event DownloadProgressChanged ProgressChanged;

        /// <summary>
        /// Event occurs when a download has been cancelled
        /// </summary>
        internal event DownloadCancel Cancel;

        /// <summary>
        /// Event of the download failed
        /// </summary>
        internal event DownloadFailed Failed;

        /// <summary>
        /// Creates and configures the web client.
        /// </summary>
        private void InitializeVariables()
        {
            this.m_Client = new ExtendedWebClient();
            // Caching is turned off so every update check reads the current server response.
            this.m_Client.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
            this.m_Client.Encoding = Encoding.UTF8;
            this.m_Client.UseDefaultCredentials = true;
            // The timeout is 200000 ms, which is 200 s.
            this.m_Client.Timeout = 200000;
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            this.m_Client.Headers.Add(HttpRequestHeader.UserAgent, assemblyName.Name);
            // Removing the handler before adding it keeps a single subscription on this static
            // event across repeated InitializeVariables calls. NetworkChange holds a reference to
            // this instance until the handler is removed.
            NetworkChange.NetworkAddressChanged -= new NetworkAddressChangedEventHandler(this.NetTunnelChanged);
            NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(this.NetTunnelChanged);
            this.m_Client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(this.DownloadStringCompleted);
            this.m_Client.DownloadFileCompleted += new AsyncCompletedEventHandler(this.DownloadFileCompleted);
            this.m_Client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.OnDownloadProgressChanged);
        }

        /// <summary>
        /// Gets a value indicating whether if the control has a connection.
        /// </summary>
        /// <value><c>true</c> if the control has a connection; otherwise, <c>false</c>.</value>
        public bool HasConnection
        {
            get
            {
                return this.VerifyConnection();
            }
        }

        /// <summary>
        /// Gets a value indicating whether If the wewbcontrol class is busy.
        /// </summary>
        /// <value><c>true</c> if this instance is busy; otherwise, <c>false</c>.</value>
        public bool IsBusy
        {
            get
            {
                if (this.m_Client == null)
                {
                    return false;
                }

                return this.m_Client.IsBusy;
            }
        }

        /// <summary>
        /// Fires when a New Network tunnel has been detected and lost.
        /// </summary>
        /// <param name="e">This object.</param>
        /// <param name="o">The arguments passed by the event.</param>
        private void NetTunnelChanged(object e, EventArgs o)
        {
            // Losing connectivity cancels any running download. This callback runs on a pool
            // thread, where VerifyConnection would prompt and always return true, so only the
            // network interfaces are checked here.
            if (!NetworkInterfacesDownloadWiFiConnectivityTest())
            {
                this.CancelDownload();
            }
        }

        /// <summary>
        /// Gets As string the specified uri string.
        /// </summary>
        /// <param name="uriString">The uri string.</param>
        /// <param name="fromCheckComplete">The true if the string is from the update check complete use.</param>
        public void GetAsString(string uriString, bool fromCheckComplete)
        {
            try
            {
                Uri uri = new Uri(uriString);
                this.GetAsString(uri, fromCheckComplete);
            }
            catch
            {
                Logger.WriteLine(uriString + " is unreachable.");
                Exception errorException = new WebException("Unable to connect to the internet", WebExceptionStatus.ConnectFailure);
                this.Failed?.Invoke(this, new EventArgs(), errorException);
            }
        }

        /// <summary>
        /// Gets As string the specified uri.
        /// </summary>
        /// <param name="uri">The uri.</param>
        /// <param name="fromCheckComplete">The true if the string is from the update check complete use.</param>
        public void GetAsString(Uri uri, bool fromCheckComplete)
        {
            // Fails fast without touching the client when there is no connectivity and the user
            // declines the prompt.
            if (!this.VerifyConnection())
            {
                Exception errorException = new WebException("Unable to connect to the internet", WebExceptionStatus.ConnectFailure);
                this.Failed?.Invoke(this, new EventArgs(), errorException);
                return;
            }

            // A request made while a download is running is dropped silently, with no Failed or
            // Start event.
            if (!this.IsBusy)
            {
                // The client is replaced before each request, so the previous client's handlers
                // and headers do not carry over.
                this.InitializeVariables();
                // On a background thread the download is synchronous and StringComplete fires
                // inline, carrying the caller's fromCheckComplete flag. Start is not raised on
                // this path.
                if (true == Thread.CurrentThread.IsBackground)
                {
                    string result = this.m_Client.DownloadString(uri);
                    if (null != this.StringComplete)
                    {
                        WebCtrlDLStringCompleteEventArgs e = new WebCtrlDLStringCompleteEventArgs();
                        e.UpdateCheckComplete = fromCheckComplete;
                        this.StringComplete(this, e, result);
                    }
                }
                else
                {
                    // On a foreground thread the result arrives later through
                    // DownloadStringCompleted, which reports the caller's fromCheckComplete flag.
                    this.m_Client.DownloadStringAsync(uri, fromCheckComplete);
                    this.OnDownloading();
                }
            }
        }


        /// <summary>
        /// Gets the file.
        /// </summary>
        /// <param name="uriString">The uri string.</param>
        /// <param name="fileName">Name of the file.</param>
        public void GetFile(string uriString, string fileName)
        {
            // An invalid uriString throws here. Unlike GetAsString, this overload does not convert
            // the error into Failed.
            Uri uri = new Uri(uriString);
            this.GetFile(uri, fileName);
        }

        /// <summary>
        /// Gets the file.
        /// </summary>
        /// <param name="uri">The uri.</param>
        /// <param name="fileName">Name of the file.</param>
        public void GetFile(Uri uri, string fileName)
        {
            if (!this.VerifyConnection())
            {
                Exception errorException = new WebException("Unable to connect to the internet", WebExceptionStatus.ConnectFailure);
                this.Failed?.Invoke(this, new EventArgs(), errorException);
                return;
            }

            if (!this.IsBusy)
            {
                this.InitializeVariables();
                // The result is reported only through the FileComplete, Cancel or Failed events.
                this.m_Client.DownloadFileAsync(uri, fileName);
                this.OnDownloading();
            }
        }

        /// <summary>
        /// Cancels the current download squence.
        /// </summary>
        public void CancelDownload()
        {
            // This assumes m_Client is not null, which holds once the constructor has run.
            if (this.m_Client.IsBusy)
            {
                this.m_Client.CancelAsync();
            }
        }

        /// <summary>
        /// The m_ display connectivity message.
        /// </summary>
        private bool m_bDisplayConnectivityMessage = false;

        /// <summary>
        /// Shows a message Box once to notify users to make sure they are connected to the internet
        /// </summary>
        private bool DisplayConnectivityMessage()
        {
            // The prompt is shown once per run of failures. VerifyConnection clears the flag after
            // a successful check, so a later loss of connectivity prompts again.
            if (false == this.m_bDisplayConnectivityMessage)
            {
                this.m_bDisplayConnectivityMessage = true;
                return MessageBox.Show(Update_Resources.Text_INetConnxMsg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes;
            }

            // After the prompt has been shown, later failures are treated as "continue" without
            // asking again.
            return true;
        }

        /// <summary>
        /// Checks if the internet connection is still alive and will alert the user if not
        /// </summary>
        private bool VerifyConnection()
        {
            try
            {
                // A request is only sent when some non-tunnel, non-loopback interface is up and
                // has traffic. Otherwise the code goes straight to the fallback below.
                if (NetworkInterfacesDownloadWiFiConnectivityTest())
                {
                    // identifies the active interface successfully.
                    using (WebClient client = new WebClient())
                    {
                        // Any successful response to this request counts as connected. An
                        // exception from it falls through to the prompt logic.
                        using (client.OpenRead(Settings.Default.ConnectivityProbeURL))
                        {
                            this.m_bDisplayConnectivityMessage = false;
                            return true;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }

            // On a background thread the user's answer is ignored and the result is always true,
            // so the download is attempted anyway.
            if (true == Thread.CurrentThread.IsBackground)
            {
                this.DisplayConnectivityMessage();
                return true;
            }

            // On the UI thread the result follows the Yes/No answer the first time. After that it
            // is always true until a success resets the flag.
            if (this.DisplayConnectivityMessage())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Identifies the active and downloadable Network Interface or interfaces like tunnels etc. 
        /// </summary>
        /// <returns></returns>
        private static bool NetworkInterfacesDownloadWiFiConnectivityTest()
        {
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                // get list of Network Interfaces of this PC   
                NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface adapter in nics)
                {
                    if (null != adapter)
                    {
                        if (OperationalStatus.Up == adapter.OperationalStatus)
                        {
                            if (NetworkInterfaceType.Tunnel != adapter.NetworkInterfaceType && NetworkInterfaceType.Loopback != adapter.NetworkInterfaceType)
                            {
                                IPv4InterfaceStatistics interfaceStats = adapter.GetIPv4Statistics();
                                // The interface must have both sent and received bytes. An adapter
                                // that is up but idle does not count.
                                if (interfaceStats.BytesReceived > 0 && interfaceStats.BytesSent > 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Downloadings this instance.
        /// </summary>
        private void OnDownloading()
        {
            // Start, Cancel and progress handlers receive null for EventArgs rather than
            // EventArgs.Empty.
            this.Start?.Invoke(this, null);
        }

        /// <summary>
        /// Downloads the cancel.
        /// </summary>
        private void OnDownloadCancel()
        {
            this.Cancel?.Invoke(this, null);
        }

        /// <summary>
        /// OccursThat DownloadStringCompleted occurs when an asynchronous resource-download operation completes.
        /// </summary>
        /// <param name="sender">The sender<see cref="object">object</see> .</param>
        /// <param name="e">The e<see cref="System.Net.DownloadStringCompletedEventArgs">DownloadStringCompletedEventArgs</see> .</param>
        private void DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // An error takes precedence over cancellation, and e.Result is only read when neither
            // applies, because reading it after an error or cancellation throws.
            if (e.Error != null)
            {
                this.Failed?.Invoke(this, e, e.Error);
            }
            else if (e.Cancelled)
            {
                this.OnDownloadCancel();
            }
            else
            {
                WebCtrlDLStringCompleteEventArgs args = new WebCtrlDLStringCompleteEventArgs();
                args.UpdateCheckComplete = (e.UserState as bool?) == true;
                this.StringComplete?.Invoke(this, args, e.Result);
            }
        }

        /// <summary>
        /// OccursThat DownloadFileCompleted occurs when an asynchronous file-download operation completes.
        /// </summary>
        /// <param name="sender">The sender<see cref="object">object</see> .</param>
        /// <param name="e">The e<see cref="System.ComponentModel.AsyncCompletedEventArgs">AsyncCompletedEventArgs</see> .</param>
        private void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null && !e.Cancelled)
            {
                this.Failed?.Invoke(this, e, e.Error);
            }
            else if (e.Cancelled)
            {
                this.OnDownloadCancel();
            }
            else
            {
                this.FileComplete?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Occurs during an asynchronous download operation that downloads data (for example, a string, byte array, or file). 
        /// </summary>
        /// <param name="sender">The sender<see cref="object">object</see> .</param>
        /// <param name="e">The e<see cref="System.Net.DownloadProgressChangedEventArgs">DownloadProgressChangedEventArgs</see> .</param>
        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // TotalBytesToReceive can be -1 when the server sends no length, in which case the
            // percentage is not meaningful.
            this.ProgressChanged?.Invoke(this, e, e.TotalBytesToReceive, e.BytesReceived, e.ProgressPercentage);
        }
    }
}
