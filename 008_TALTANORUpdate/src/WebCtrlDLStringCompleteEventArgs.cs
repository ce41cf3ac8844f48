namespace TALTANOR.Update
{
    using System;

    /// <summary>
    /// Event data for a completed string download.
    /// </summary>
    public class WebCtrlDLStringCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebCtrlDLStringCompleteEventArgs" /> class.
        /// </summary>
        public WebCtrlDLStringCompleteEventArgs()
        {
            // Defaults to true, so the asynchronous completion path, which never sets it, reports
            // that the update check is complete.
            this.UpdateCheckComplete = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [update check complete].
        /// </summary>
        /// <value><c>true</c> if [update check complete]; otherwise, <c>false</c>.</value>
        public bool UpdateCheckComplete { get; set; }
    }
}
