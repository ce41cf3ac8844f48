/*
 * Runs end-to-end update scenarios in the separate host domain through HostDomain.Scenarios and
 * compares the short result strings they return. Each read of that property creates a new
 * Scenarios proxy in the host domain. Device tests build scratch folders with MakeDevice and
 * depend on the packages under ServerData/device that the local server hands out; one test adds
 * packages there and removes them afterwards.
 */
using System;
using System.IO;
using System.Linq;
using NUnit.Framework;

namespace UpdateTests
{
    [TestFixture]
    public class UpdateServiceTests
    {
        [Test]
        public void Broker_ReportsRefusedProviderAndStillHandsOutUpdateService()
        {
            // 017 fails the device controller's licence check (CLI.dll unsigned); 008's provider loads.
            string result = HostDomain.Scenarios.BrokerServices();
            // The two expected names are joined with ';'.
            Assert.AreEqual("UpdateServiceProvider;TALTANOR.Update.UpdateService", result);
        }

        [Test]
        public void ApplicationUpdate_UpdateWindowFindsAndDownloadsIt()
        {
            string result = HostDomain.Scenarios.AppUpdateThroughWindow();
            long size = new FileInfo(Path.Combine(HostDomain.ServerData, "app", "ShopStreamConnect_9.9.0_Setup.exe")).Length;
            Assert.AreEqual("downloaded=9.9.0.0;" + size + "/" + size, result);
        }

        [Test]
        public void DeviceCheck_ServerOffersHighestFullPackageWithToken()
        {
            string device = HostDomain.MakeDevice("ABC123DEF456", true);
            string dir = Path.Combine(HostDomain.ServerData, "device");
            // Copies of the 5.3.0 package under higher versions. Expecting 5.10.0 over 5.9.0 shows
            // that versions are compared as numbers, since as text "5.10.0" sorts before "5.9.0".
            string[] added = { Path.Combine(dir, "SCANNER-US-5.9.0.zip"), Path.Combine(dir, "SCANNER-US-5.10.0.zip") };
            foreach (string f in added)
                File.Copy(Path.Combine(dir, "SCANNER-US-5.3.0.zip"), f, true);
            try
            {
                string result = HostDomain.Scenarios.DeviceCheck(device);
                // Only the prefix is pinned; whatever follows the package name is not checked.
                StringAssert.StartsWith("full=True;token=64;package=SCANNER-US-5.10.0.zip;", result);
            }
            finally
            {
                foreach (string f in added)
                    File.Delete(f);
            }
        }

        [Test]
        public void DeviceCheck_WithoutLicenceFile_Fails()
        {
            // Without the licence files, the check must stop on the device side with this exact
            // message.
            string device = HostDomain.MakeDevice("ABC123DEF456", false);
            string result = HostDomain.Scenarios.DeviceCheck(device);
            Assert.AreEqual("failed=No licence file was found on the device.", result);
        }

        [Test]
        public void DeviceCheck_BadSerial_ServerRefuses()
        {
            // A '-' in the serial makes the server refuse. MakeDevice still writes a checksum
            // computed over these bytes.
            string device = HostDomain.MakeDevice("ABC-23DEF456", true);
            string result = HostDomain.Scenarios.DeviceCheck(device);
            StringAssert.StartsWith("failed=The update server could not be reached or reported an error.", result);
        }

        [Test]
        public void DeviceApply_LicenceRefused_NothingWrittenToDevice()
        {
            string device = HostDomain.MakeDevice("ABC123DEF456", true);
            // The package is copied to a temp path so the apply works on a copy and leaves
            // ServerData unchanged.
            string package = Path.Combine(Path.GetTempPath(), "h4-updatetests", Guid.NewGuid().ToString("N") + ".zip");
            File.Copy(Path.Combine(HostDomain.ServerData, "device", "SCANNER-US-5.3.0.zip"), package);
            string before = HostDomain.Snapshot(device);
            // The server and its Reports list are shared by all tests, so the test counts refusals
            // before the call and expects exactly one more.
            int refusals = HostDomain.Server.Reports.Count(r => r.StartsWith("licence refused: GenerateProductLicense"));

            string result = HostDomain.Scenarios.DeviceApply(device, package);

            StringAssert.EndsWith("|successful=False;message=", result);
            Assert.AreEqual(refusals + 1, HostDomain.Server.Reports.Count(r => r.StartsWith("licence refused: GenerateProductLicense")));
            // Snapshot covers every file's path and content, so any added, removed or changed file
            // makes this fail.
            Assert.AreEqual(before, HostDomain.Snapshot(device));
        }

        [Test]
        public void ApplicationUpdate_ApplyWithoutInstaller_FailsAndDoesNotCloseTheApp()
        {
            // The apply has no installer to run and must report failure, with the app left open.
            Assert.AreEqual("failed;ERROR", HostDomain.Scenarios.ApplyWithoutInstaller());
        }

        [Test]
        public void ApplicationUpdate_CancelDuringDownload_ReportsCancelled()
        {
            Assert.AreEqual("cancelled", HostDomain.Scenarios.CancelRunningDownload());
        }

        [Test]
        public void BackgroundCheck_CancelledEarlyAndGivenAnArray_StillFindsTheUpdate()
        {
            // The scenario cancels early and passes an array, yet the check must still report the
            // update.
            Assert.AreEqual("found=9.9.0.0", HostDomain.Scenarios.BackgroundCheckOfAnArray());
        }
    }
}
