using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SubscriptionUpgrade
{
    internal static class Program
    {
        /// <summary>
        /// Started by the update service as
        /// OnlineUpdateService.exe drive mode url size market token
        /// (token: the bundle token as dash-separated hex pairs). The drive is a drive letter, or
        /// the device's folder where drives are folders.
        /// </summary>
        [STAThread]
        internal static int Main(string[] args)
        {
            string drive, mode, url, size, market;
            byte[] token;
            if (!TryParseArguments(args, out drive, out mode, out url, out size, out market, out token))
            {
                Console.Error.WriteLine("usage: OnlineUpdateService.exe <drive> <PROD|SANDBOX|RD> <url> <size> <market> <token>");
                return 1;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(drive, mode, url, size, market, token));
            return 0;
        }

        internal static bool TryParseArguments(string[] args, out string drive, out string mode, out string url, out string size, out string market, out byte[] token)
        {
            drive = mode = url = size = market = null;
            token = null;
            if (args == null || args.Length != 6)
                return false;
            // A single letter is a drive letter; anything else names the device's folder.
            drive = args[0].Length == 1 ? args[0] + ":" + Path.DirectorySeparatorChar : args[0];
            mode = args[1];
            url = args[2];
            size = args[3];
            market = args[4];
            try
            {
                token = args[5].Split('-').Select(h => Convert.ToByte(h, 16)).ToArray();
            }
            catch (FormatException)
            {
                return false;
            }
            return true;
        }
    }
}
