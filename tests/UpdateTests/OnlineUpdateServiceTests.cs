/*
 * Tests the subscription-upgrade program's argument parsing and its file downloader. Parsing takes
 * six positional arguments and turns the last one, dash-separated hex pairs, into bytes; a pair
 * that is not hex makes it return false. The download test relies on the local update server
 * started for all tests, and asks it for a package it is not expected to serve.
 */
using System;
using System.IO;
using NUnit.Framework;
using SubscriptionUpgrade;

namespace UpdateTests
{
    [TestFixture]
    public class OnlineUpdateServiceTests
    {
        [Test]
        public void Arguments_AsOusInfoPassesThem_BecomeFormArguments()
        {
            // OusInfo.DoOUS: drive, mode, url, size, market, token as dash-separated hex pairs.
            string drive, mode, url, size, market;
            byte[] token;
            bool ok = Program.TryParseArguments(new[] { "/tmp/device", "PROD", "http://127.0.0.1:8766/device/p.zip", "997", "US", "1A-2B-FF" },
                out drive, out mode, out url, out size, out market, out token);

            Assert.IsTrue(ok);
            Assert.AreEqual("/tmp/device", drive);
            Assert.AreEqual("PROD", mode);
            Assert.AreEqual("http://127.0.0.1:8766/device/p.zip", url);
            Assert.AreEqual("997", size);
            Assert.AreEqual("US", market);
            // "1A-2B-FF" gives three bytes in order: 0x1A, 0x2B, 0xFF.
            CollectionAssert.AreEqual(new byte[] { 0x1A, 0x2B, 0xFF }, token);
        }

        [Test]
        public void Arguments_WithBadToken_AreRefused()
        {
            string drive, mode, url, size, market;
            byte[] token;
            // "ZZ" is not hex, so parsing fails; the out values are not checked on failure.
            Assert.IsFalse(Program.TryParseArguments(new[] { "E", "PROD", "u", "1", "US", "1A-ZZ" },
                out drive, out mode, out url, out size, out market, out token));
        }

        [Test]
        public void FileDownloader_ReportsCompletionWhenDownloadFails()
        {
            // Created under the shared temp folder that HostDomain deletes as a whole after all
            // tests.
            string folder = Path.Combine(Path.GetTempPath(), "h4-updatetests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            FileDownloader downloader = new FileDownloader("ABC123DEF456");
            bool completed = false;
            downloader.DownloadComplete += (s, e) => completed = true;

            downloader.Download("http://127.0.0.1:" + HostDomain.Port + "/device/missing.zip", folder);

            // The test expects the event to have fired by the time Download returns, and no
            // partial file to be left behind.
            Assert.IsTrue(completed);
            Assert.IsFalse(File.Exists(Path.Combine(folder, "missing.zip")));
        }
    }
}
