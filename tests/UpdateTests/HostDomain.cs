using System;
using System.IO;
using NUnit.Framework;
using UpdateServer;

namespace UpdateTests
{
    /// <summary>
    /// Starts the local update server on 127.0.0.1:8766 for all tests, and a second application
    /// domain in which the update service runs as in a host program: the service reads the entry
    /// assembly and its settings from the entry assembly's .exe.config, which a test host's domain
    /// does not have, so the domain runs UpdateTestHost.exe (which does nothing) first.
    /// </summary>
    [SetUpFixture]
    public class HostDomain
    {
        public const int Port = 8766;

        public static UpdateHttpServer Server { get; private set; }
        public static AppDomain Domain { get; private set; }
        public static string TestDir { get { return TestContext.CurrentContext.TestDirectory; } }
        public static string ServerData { get { return Path.Combine(TestDir, "ServerData"); } }

        [OneTimeSetUp]
        public void Start()
        {
            Server = new UpdateHttpServer(Port, ServerData);
            Server.Start();

            AppDomainSetup setup = new AppDomainSetup
            {
                ApplicationBase = TestDir,
                ConfigurationFile = Path.Combine(TestDir, "UpdateTestHost.exe.config")
            };
            Domain = AppDomain.CreateDomain("UpdateHost", null, setup);
            Domain.ExecuteAssembly(Path.Combine(TestDir, "UpdateTestHost.exe"));
        }

        [OneTimeTearDown]
        public void Stop()
        {
            AppDomain.Unload(Domain);
            Server.Dispose();
            Directory.Delete(Path.Combine(Path.GetTempPath(), "h4-updatetests"), true);
        }

        public static Scenarios Scenarios
        {
            get { return (Scenarios)Domain.CreateInstanceAndUnwrap(typeof(Scenarios).Assembly.FullName, typeof(Scenarios).FullName); }
        }

        /// <summary>
        /// A scratch device under the temp folder: system.bin with the serial, and optionally the
        /// licence files.
        /// </summary>
        public static string MakeDevice(string serial, bool withLicence)
        {
            string dir = Path.Combine(Path.GetTempPath(), "h4-updatetests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            byte[] bin = new byte[100];
            System.Text.Encoding.ASCII.GetBytes("SYSBIN").CopyTo(bin, 0);
            System.Text.Encoding.ASCII.GetBytes(serial).CopyTo(bin, 6);
            short sum = 0;
            for (int i = 0; i < 98; i++)
                sum += bin[i];
            bin[98] = (byte)((sum >> 8) & 0xff);
            bin[99] = (byte)(sum & 0xff);
            File.WriteAllBytes(Path.Combine(dir, "system.bin"), bin);
            if (withLicence)
            {
                File.WriteAllText(Path.Combine(dir, "Product.CFG"), "device licence\n");
                File.WriteAllText(Path.Combine(dir, "Build.CFG"), "BUILD=5.2.0\n");
            }
            Directory.CreateDirectory(Path.Combine(dir, "USERDATA"));
            File.WriteAllText(Path.Combine(dir, "USERDATA", "mydata.txt"), "user data");
            return dir;
        }

        /// <summary>
        /// Every file under the folder with its content, to tell whether anything was written.
        /// </summary>
        public static string Snapshot(string dir)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                sb.Append(f.Substring(dir.Length)).Append('=').Append(Convert.ToBase64String(File.ReadAllBytes(f))).Append('\n');
            }
            return sb.ToString();
        }
    }
}
