/*
 * Runs the update service's check, download, apply and cancel paths in the host domain and turns
 * each outcome into a string that the tests compare. As a MarshalByRefObject it is used through a
 * proxy, so only strings cross the domain boundary. Most scenarios subscribe to the updater's
 * events first and then start the job. They then block on a ManualResetEvent, a thread Join or a
 * message loop, up to Wait. A scenario that runs out of time reports "timeout".
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DortaTro.XtFramework;
using TALTANOR.Update;
using TALTANOR.Update.Interface;

namespace UpdateTests
{
    /// <summary>
    /// Runs the update service's jobs inside the host domain (see HostDomain) and reports what
    /// happened as text.
    /// </summary>
    public class Scenarios : MarshalByRefObject
    {
        /// <summary>
        /// The limit for every wait below, in milliseconds (60 seconds).
        /// </summary>
        private const int Wait = 60000;

        /// <summary>
        /// Message boxes the service shows (the warning before a device is programmed) are
        /// answered with their default button.
        /// </summary>
        private static Thread StartDialogCloser(CancellationTokenSource stop)
        {
            Thread closer = new Thread(() =>
            {
                while (!stop.IsCancellationRequested)
                {
                    // OpenForms is copied to an array first, because closing forms changes the
                    // collection. Close is posted with BeginInvoke so it runs on the form's own
                    // thread, and any exception is ignored, such as one from a form whose handle
                    // is gone.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        try { form.BeginInvoke(new Action(form.Close)); } catch (Exception) { }
                    }
                    Thread.Sleep(300);
                }
            });
            closer.IsBackground = true;
            closer.Start();
            return closer;
        }

        public string BrokerServices()
        {
            using (XtServiceBroker broker = new XtServiceBroker())
            {
                broker.Initialize(null);
                object service = broker.GetService(typeof(IUpdateService));
                // Returns the provider names joined by commas, then a semicolon, then the concrete
                // type of the IUpdateService the broker resolves, or "none".
                return string.Join(",", broker.Providers.Select(p => p.Name)) + ";" + (service == null ? "none" : service.GetType().FullName);
            }
        }

        /// <summary>
        /// DoUpdate as a host calls it from its UI thread: the update window checks and downloads
        /// into the updates folder, from which the installer is removed before and after; the
        /// result is what the completion event brings.
        /// </summary>
        public string AppUpdateThroughWindow()
        {
            string result = "timeout";
            // Windows Forms needs an STA thread with a message loop. Application.Run keeps that
            // loop pumping so the window, the events and the timer can run, and every handler ends
            // the loop with ExitThread.
            Thread ui = new Thread(() =>
            {
                UpdateService service = new UpdateService();
                IUpdater updater = service.CreateApplicationUpdater();
                // Removing an earlier installer first means the result comes from a fresh
                // download.
                File.Delete(Path.Combine(Updater.GetCommonUpdatePath(), "ShopStreamConnect_9.9.0_Setup.exe"));
                updater.UpdateFailed += (s, e) => { result = "failed=" + (e.Error == null ? e.Message : e.Error.Message); Application.ExitThread(); };
                updater.UpdateGetComplete += (s, e) =>
                {
                    // The size on disk and the size the update reports are written as length/size,
                    // so a test can compare them; the file is then deleted.
                    result = "downloaded=" + e.Update.Version + ";" + new FileInfo(e.Update.FullPath).Length + "/" + e.Update.Size;
                    File.Delete(e.Update.FullPath);
                    Application.ExitThread();
                };
                // A Forms timer ticks on this thread only while Application.Run pumps messages. It
                // ends the loop after Wait and leaves result as "timeout".
                System.Windows.Forms.Timer timeout = new System.Windows.Forms.Timer { Interval = Wait };
                timeout.Tick += (s, e) => Application.ExitThread();
                timeout.Start();
                service.DoUpdate(updater);
                Application.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            return result;
        }

        /// <summary>
        /// Both handlers are attached before CheckForUpdates, and either the completion or the
        /// failure sets done.
        /// </summary>
        private static string Check(IUpdater updater)
        {
            string result = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                updater.UpdateCheckComplete += (s, e) =>
                {
                    IUpdateEx ex = e.UpdateEx;
                    // The token is reported by its length, 0 when it is null. The package is the
                    // upgrade info's file name, or "none". The cast requires the result to be an
                    // UpgradeInfoEx.
                    result = string.Format("full={0};token={1};package={2};message={3}",
                        ex.RequireFullUpgrade, ex.BundleToken == null ? 0 : ex.BundleToken.Length,
                        ((UpgradeInfoEx)ex).UpgradeInfo?.FileName ?? "none", ex.ServerMessage);
                    done.Set();
                };
                updater.UpdateFailed += (s, e) => { result = "failed=" + (e.Error == null ? e.Message : e.Error.Message); done.Set(); };
                updater.CheckForUpdates(false, false);
                if (!done.WaitOne(Wait))
                    return "timeout";
            }
            return result;
        }

        public string DeviceCheck(string deviceFolder)
        {
            FolderDevice device = new FolderDevice(deviceFolder, "SCANNER", "US");
            return Check(new UpdateService().CreateDeviceUpdater(device));
        }

        /// <summary>
        /// Checks, then applies the given package (a copy of the one the server offers).
        /// </summary>
        public string DeviceApply(string deviceFolder, string packagePath)
        {
            FolderDevice device = new FolderDevice(deviceFolder, "SCANNER", "US");
            IUpdater updater = new UpdateService().CreateDeviceUpdater(device);
            // The check runs first on the same updater, and its text is returned before the '|'
            // separator.
            string check = Check(updater);
            TALTANOR.Update.Update package = new TALTANOR.Update.Update
            {
                Filename = Path.GetFileName(packagePath),
                FullPath = packagePath,
                Size = new FileInfo(packagePath).Length,
                PayloadType = PayloadType.TALTANOR_Reimage,
                Description = "device package"
            };
            string result = null;
            using (CancellationTokenSource stop = new CancellationTokenSource())
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                // The closer runs through the whole apply, so a message box shown during it does
                // not block. stop is cancelled after the wait, whether done was set or not.
                StartDialogCloser(stop);
                updater.UpdateApplyComplete += (s, e) => { result = "successful=" + e.Successful + ";message=" + e.Message; done.Set(); };
                updater.ApplyUpdate(package);
                if (!done.WaitOne(Wait))
                    result = "timeout";
                stop.Cancel();
            }
            return check + "|" + result;
        }

        /// <summary>
        /// Applies an application update whose installer is not there (its path is empty); what
        /// the listeners heard, then the updater's state.
        /// </summary>
        public string ApplyWithoutInstaller()
        {
            IUpdater updater = new UpdateService().CreateApplicationUpdater();
            string result = "";
            // result is returned as soon as ApplyUpdate returns, so it holds only events raised
            // before then, followed by the updater's State.
            updater.UpdateApplyBegin += (s, e) => result += "begin closeApp=" + e.CloseApp + ";";
            updater.UpdateFailed += (s, e) => result += "failed;";
            // FullPath is left unset, so the update has a file name but no installer path.
            updater.ApplyUpdate(new TALTANOR.Update.Update { Filename = "ShopStreamConnect_9.9.0_Setup.exe" });
            return result + updater.State;
        }

        /// <summary>
        /// Cancel before any check and while the background check waits to start; the check is
        /// given its updaters as an array.
        /// </summary>
        public string BackgroundCheckOfAnArray()
        {
            UpdateService service = new UpdateService();
            // Cancel is called once before any check exists and again right after
            // DoBackgroundCheck is called.
            service.Cancel();
            string result = "timeout";
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                IUpdater updater = service.CreateApplicationUpdater();
                updater.UpdateCheckComplete += (s, e) => result = "found=" + e.Update.Version;
                service.BackgroundCheckComplete += (s, e) => done.Set();
                service.DoBackgroundCheck(new IUpdater[] { updater });
                service.Cancel();
                // The return value of WaitOne is ignored. result stays "timeout" unless
                // UpdateCheckComplete ran, even when BackgroundCheckComplete fired.
                done.WaitOne(Wait);
            }
            return result;
        }

        /// <summary>
        /// An application updater that downloads a given update, as the update window does with
        /// the one its check found.
        /// </summary>
        private class DownloadingUpdater : AppUpdater
        {
            public DownloadingUpdater(string uri) : base(uri, UpdateMechanismTypes.Production) { }

            /// <summary>
            /// Sets the inherited Update, then starts GetUpdate on it with the given target path.
            /// </summary>
            public void Download(IUpdate update, string path)
            {
                Update = update;
                GetUpdate(path);
            }
        }

        /// <summary>
        /// Cancels a download while it runs (the server sends the first bytes, then waits).
        /// </summary>
        public string CancelRunningDownload()
        {
            // Port 0 lets the system pick a free loopback port, which is then written into the
            // URL.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/Setup.exe";
            string result = "timeout";
            ManualResetEvent sending = new ManualResetEvent(false);
            ManualResetEvent done = new ManualResetEvent(false);
            new Thread(() =>
            {
                using (TcpClient client = server.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    // The request is read once and not parsed. The reply promises 100000 bytes but
                    // sends 1000, then holds the connection open until done is set or Wait runs
                    // out, so the download cannot finish on its own.
                    stream.Read(new byte[4096], 0, 4096);
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 100000\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(new byte[1000], 0, 1000);
                    sending.Set();
                    done.WaitOne(Wait);
                }
            }) { IsBackground = true }.Start();
            DownloadingUpdater updater = new DownloadingUpdater(url);
            updater.UpdateGetCancelled += (s, e) => { result = "cancelled"; done.Set(); };
            updater.UpdateFailed += (s, e) => { result = "failed=" + e.Error.Message; done.Set(); };
            updater.Download(new TALTANOR.Update.Update { Filename = "Setup.exe", Uri = new Uri(url), Size = 100000 },
                Path.Combine(Path.GetTempPath(), "h4-updatetests", Guid.NewGuid().ToString("N"), "Setup.exe"));
            sending.WaitOne(Wait);
            // Once the first bytes are out, this half second gives the download time to be running
            // before Cancel.
            Thread.Sleep(500);
            updater.Cancel();
            // done is set by the cancelled handler or the failed handler, and it also releases the
            // server thread.
            done.WaitOne(Wait);
            server.Stop();
            return result;
        }
    }
}
