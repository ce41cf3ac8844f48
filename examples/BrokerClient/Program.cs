// Example of the calling host's part: it creates the XtServiceBroker (the providers come from
// BrokerClient.exe.config), asks it for a service and uses it. The first argument picks the
// branch; each branch asks the broker for one service.
//
//   BrokerClient.exe update [--exit-after-download]
//       IUpdateService: from a host window, a background check for an application update, then
//       DoUpdate (the update window checks, finds the update and downloads it; the installer is
//       not run). With --exit-after-download the program ends 3 s after the download.
//
//   BrokerClient.exe viewer <saved scope file>
//       IFileViewerService: ShowFile opens the file in ScopeDataViewer.exe.
//
//   BrokerClient.exe devices [seconds]
//       IDeviceConnectionWatcher: lists the drives, then each drive added or removed until Enter is
//       pressed or the seconds have passed.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DortaTro.XtFramework;
using TALTANOR.DeviceManagement.Interface;
using TALTANOR.Update.Interface;
using TALTANOR.Update.Interface.UpdateEventArgs;
using TALTANOR.Viewer.Interface;

namespace BrokerClient
{
    internal static class Program
    {
        // Branch name -> what it does with the broker. A branch for another service is added here.
        private static readonly Dictionary<string, Func<IXtServiceBroker, string[], int>> Branches =
            new Dictionary<string, Func<IXtServiceBroker, string[], int>>(StringComparer.OrdinalIgnoreCase)
            {
                { "update", UpdateBranch.Run },
                { "viewer", ViewerBranch.Run },
                { "devices", DevicesBranch.Run },
            };

        [STAThread]
        private static int Main(string[] args)
        {
            string branch = args.Length > 0 ? args[0] : "update";
            Func<IXtServiceBroker, string[], int> run;
            if (!Branches.TryGetValue(branch, out run))
            {
                Console.Error.WriteLine("usage: BrokerClient.exe <" + string.Join("|", Branches.Keys) + "> [options]");
                return 2;
            }
            Application.EnableVisualStyles();
            using (XtServiceBroker broker = new XtServiceBroker())
            {
                broker.Initialize(null);
                foreach (IXtServiceProvider provider in broker.Providers)
                {
                    Console.WriteLine("provider loaded: " + provider.Name);
                }
                return run(broker, args);
            }
        }
    }

    /// <summary>
    /// The update branch, as a host does it from its own window: a background check for an
    /// application update, then DoUpdate, whose window checks, finds the update and downloads it.
    /// ApplyUpdate, which would run the (Windows) installer, is left out.
    /// </summary>
    internal static class UpdateBranch
    {
        public static int Run(IXtServiceBroker broker, string[] args)
        {
            bool exitAfterDownload = Array.IndexOf(args, "--exit-after-download") >= 0;
            IUpdateService service = (IUpdateService)broker.GetService(typeof(IUpdateService));
            if (service == null)
            {
                Console.Error.WriteLine("The broker offers no IUpdateService.");
                return 1;
            }
            Console.WriteLine("IUpdateService: " + service.GetType().FullName + " (" + service.UpdateMechanismType + ")");

            // The host's window; the update window is opened from it, as in a host program.
            Form host = new Form { Text = "BrokerClient (host)", Width = 360, Height = 120, StartPosition = FormStartPosition.Manual, Left = 10, Top = 10 };
            Label status = new Label { Dock = DockStyle.Fill, Text = "Background check..." };
            host.Controls.Add(status);
            host.Shown += (s, e) => StartBackgroundCheck(service, host, status, exitAfterDownload);
            Application.Run(host);
            return 0;
        }

        private static void StartBackgroundCheck(IUpdateService service, Form host, Label status, bool exitAfterDownload)
        {
            // The background check: no window; the result comes through the updater's events and
            // the end through BackgroundCheckComplete (raised on the check's thread).
            IUpdater backgroundUpdater = service.CreateApplicationUpdater();
            backgroundUpdater.UpdateCheckComplete += (s, e) =>
                Console.WriteLine("background check: " + (e.UpdateFound ? "update " + e.Update.Version + " (" + e.Update.Filename + ")" : "no update"));
            backgroundUpdater.UpdateFailed += (s, e) =>
                Console.WriteLine("background check failed: " + (e.Error != null ? e.Error.Message : e.Message));
            EventHandler complete = null;
            complete = (s, e) =>
            {
                service.BackgroundCheckComplete -= complete;
                host.BeginInvoke(new Action(() => StartUpdate(service, status, exitAfterDownload)));
            };
            service.BackgroundCheckComplete += complete;
            service.DoBackgroundCheck(backgroundUpdater);
        }

        private static void StartUpdate(IUpdateService service, Label status, bool exitAfterDownload)
        {
            status.Text = "Update window open";
            IUpdater updater = service.CreateApplicationUpdater();
            updater.UpdateCheckComplete += (s, e) =>
                Console.WriteLine("update window: " + (e.UpdateFound ? "update " + e.Update.Version + " found" : "no update"));
            updater.UpdateFailed += (s, e) =>
                Console.WriteLine("update window: failed: " + (e.Error != null ? e.Error.Message : e.Message));
            updater.UpdateGetComplete += (s, e) =>
            {
                Console.WriteLine("update window: downloaded " + e.Update.FullPath + " (" + e.Update.Size + " bytes); the installer is not run");
                if (exitAfterDownload)
                {
                    System.Windows.Forms.Timer delay = new System.Windows.Forms.Timer { Interval = 3000 };
                    delay.Tick += (ts, te) => Application.Exit();
                    delay.Start();
                }
            };
            service.DoUpdate(updater);

            // The program ends when the update window is closed.
            System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer { Interval = 500 };
            watch.Tick += (s, e) =>
            {
                if (!service.UpdateInProgress)
                    Application.Exit();
            };
            watch.Start();
        }
    }

    /// <summary>
    /// The viewer branch: the file viewer service opens a saved scope file.
    /// </summary>
    internal static class ViewerBranch
    {
        public static int Run(IXtServiceBroker broker, string[] args)
        {
            IFileViewerService service = (IFileViewerService)broker.GetService(typeof(IFileViewerService));
            if (service == null || args.Length < 2)
            {
                Console.Error.WriteLine(service == null ? "The broker offers no IFileViewerService." : "usage: BrokerClient.exe viewer <file>");
                return 1;
            }
            Console.WriteLine("IFileViewerService: " + service.GetType().FullName + " (" + string.Join(" ", service.SupportedFileExtensions) + ")");
            service.ShowFile(System.IO.Path.GetFullPath(args[1]));
            return 0;
        }
    }

    /// <summary>
    /// The devices branch: the device watcher lists the drives it found, then reports each drive
    /// added or removed as it comes.
    /// </summary>
    internal static class DevicesBranch
    {
        public static int Run(IXtServiceBroker broker, string[] args)
        {
            IDeviceConnectionWatcher watcher = (IDeviceConnectionWatcher)broker.GetService(typeof(IDeviceConnectionWatcher));
            if (watcher == null)
            {
                Console.Error.WriteLine("The broker offers no IDeviceConnectionWatcher.");
                return 1;
            }
            Console.WriteLine("IDeviceConnectionWatcher: " + watcher.GetType().FullName);
            foreach (IDevice device in watcher.DiskDevices)
            {
                Console.WriteLine("device: " + device.Name + " (" + device.DriveType + ")");
            }
            watcher.DeviceAdded += (s, e) => Console.WriteLine("added: " + e.Device.Name + " (" + e.Device.DriveType + ")");
            watcher.DeviceRemoved += (s, e) => Console.WriteLine("removed: " + e.Device.Name + " (" + e.Device.DriveType + ")");

            int seconds = args.Length > 1 ? int.Parse(args[1]) : 0;
            Console.WriteLine("Watching; press Enter to end" + (seconds > 0 ? " (or wait " + seconds + " s)." : "."));
            Task.Run(() => Console.ReadLine()).Wait(seconds > 0 ? seconds * 1000 : Timeout.Infinite);
            return 0;
        }
    }
}
