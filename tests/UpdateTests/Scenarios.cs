using System;
using System.IO;
using System.Linq;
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
            Thread ui = new Thread(() =>
            {
                UpdateService service = new UpdateService();
                IUpdater updater = service.CreateApplicationUpdater();
                File.Delete(Path.Combine(Updater.GetCommonUpdatePath(), "ShopStreamConnect_9.9.0_Setup.exe"));
                updater.UpdateFailed += (s, e) => { result = "failed=" + (e.Error == null ? e.Message : e.Error.Message); Application.ExitThread(); };
                updater.UpdateGetComplete += (s, e) =>
                {
                    result = "downloaded=" + e.Update.Version + ";" + new FileInfo(e.Update.FullPath).Length + "/" + e.Update.Size;
                    File.Delete(e.Update.FullPath);
                    Application.ExitThread();
                };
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

        private static string Check(IUpdater updater)
        {
            string result = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                updater.UpdateCheckComplete += (s, e) =>
                {
                    IUpdateEx ex = e.UpdateEx;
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
                StartDialogCloser(stop);
                updater.UpdateApplyComplete += (s, e) => { result = "successful=" + e.Successful + ";message=" + e.Message; done.Set(); };
                updater.ApplyUpdate(package);
                if (!done.WaitOne(Wait))
                    result = "timeout";
                stop.Cancel();
            }
            return check + "|" + result;
        }
    }
}
