/*
 * Streams a file over HTTP into a folder in 64 KB blocks. ProgressChanged fires each time the
 * whole-number percentage changes, and DownloadComplete fires once from the finally block, after
 * success or failure. Failures are logged under the device ID given to the constructor, and the
 * partial file is deleted. Download blocks the calling thread, and both events are raised on it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace SubscriptionUpgrade
{
    public delegate void DownloadProgressHandler(object sender, DownloadEventArgs e);

    public class DownloadEventArgs : EventArgs
    {
        public DownloadEventArgs(int percentDone, long currentFileSize)
        {
            PercentDone = percentDone;
            CurrentFileSize = currentFileSize;
        }

        public int PercentDone { get; private set; }

        /// <summary>
        /// The bytes downloaded so far.
        /// </summary>
        public long CurrentFileSize { get; private set; }
    }

    /// <summary>
    /// Downloads a package into a folder, reporting progress. DownloadComplete is raised when the
    /// download ends, whether it succeeded or failed; a failed download leaves no file behind.
    /// </summary>
    internal class FileDownloader
    {
        private readonly string _deviceId;

        public FileDownloader(string deviceId)
        {
            _deviceId = deviceId;
        }

        public event EventHandler DownloadComplete;

        public event DownloadProgressHandler ProgressChanged;

        /// <summary>
        /// Downloads url into folder under the URL's last segment; returns when done.
        /// </summary>
        public void Download(string url, string folder)
        {
            string target = Path.Combine(folder, url.Split('/').Last());
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream input = response.GetResponseStream())
                using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
                {
                    // ContentLength is -1 when the server sends no length. In that case every
                    // report carries 0 percent, though CurrentFileSize still grows.
                    long total = response.ContentLength;
                    long received = 0;
                    int lastPercent = -1;
                    byte[] buffer = new byte[64 * 1024];
                    int read;
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        received += read;
                        // Multiplying before dividing keeps integer precision; for example
                        // 3,000,000 of 12,000,000 bytes gives 25.
                        int percent = total > 0 ? (int)(received * 100 / total) : 0;
                        // Only changes are reported: at most 101 events for a known length, and a
                        // single event when the length is unknown.
                        if (percent != lastPercent)
                        {
                            lastPercent = percent;
                            ProgressChanged?.Invoke(this, new DownloadEventArgs(percent, received));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad URL, an HTTP error or a write error, is logged
                // instead of thrown, so the caller sees it only in the log.
                ErrorLog.LogError(_deviceId, "Download of " + url + " failed: " + ex.Message);
                try
                {
                    // Removes the partly written file; a failed delete is ignored.
                    if (File.Exists(target))
                        File.Delete(target);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Raised on success and on failure alike, so handlers cannot tell the two apart
                // from this event.
                DownloadComplete?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
