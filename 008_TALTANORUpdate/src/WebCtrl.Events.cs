/*
 * Lets updaters attach and detach handlers on WebCtrl's download events, with each method
 * forwarding straight to the matching event. A handler added through the dlStringComplete event or
 * through mDownloadStringComplete goes to the same StringComplete list.
 */
namespace TALTANOR.Update
{
    /// <summary>
    /// The subscriptions the updaters make to WebCtrl's download events.
    /// </summary>
    public partial class WebCtrl
    {
        /// <summary>
        /// The custom accessors forward to StringComplete, so a handler added with += here can also
        /// be removed with -= here.
        /// </summary>
        public event DownloadStringComplete dlStringComplete
        {
            add { this.StringComplete += value; }
            remove { this.StringComplete -= value; }
        }

        /// <summary>
        /// Each m* method adds with +=, so adding the same delegate twice makes it run twice per
        /// event.
        /// </summary>
        public void mDownloadProgressChanged(DownloadProgressChanged handler) { this.ProgressChanged += handler; }
        public void mDownloading(Downloading handler) { this.Start += handler; }
        public void mDownloadStringComplete(DownloadStringComplete handler) { this.StringComplete += handler; }
        public void mDownloadFileComplete(DownloadFileComplete handler) { this.FileComplete += handler; }
        public void mDownloadCancel(DownloadCancel handler) { this.Cancel += handler; }
        public void mDownloadFailed(DownloadFailed handler) { this.Failed += handler; }

        /// <summary>
        /// Removing with -= drops one matching instance, and does nothing if the handler was never
        /// added.
        /// </summary>
        public void mRemoveDownloadProgressChanged(DownloadProgressChanged handler) { this.ProgressChanged -= handler; }
        public void mRemoveDownloading(Downloading handler) { this.Start -= handler; }
        public void mRemoveDownloadFileComplete(DownloadFileComplete handler) { this.FileComplete -= handler; }
        public void mRemoveDownloadCancel(DownloadCancel handler) { this.Cancel -= handler; }
        public void mRemoveDownloadFailed(DownloadFailed handler) { this.Failed -= handler; }
    }
}
