/*
 * Runs the util program's private static Main through reflection against a fresh temp working
 * folder that holds per-market config files and market-prefixed device settings files. SetUp
 * builds US and EU copies before each test, and TearDown deletes the folder. The tests check that
 * the chosen market's config becomes the application's .exe.config and its settings become the
 * unprefixed settings file. They also check that every prefixed settings file is gone, including
 * when a settings file from an earlier run already exists.
 */
namespace UtilTests
{
    using System;
    using System.IO;
    using System.Reflection;
    using NUnit.Framework;

    [TestFixture]
    public class UtilProgramTests
    {
        private string workingFolder;

        [SetUp]
        public void SetUp()
        {
            // A new Guid per test keeps each test's folder separate from other runs and from
            // folders left behind.
            workingFolder = Path.Combine(Path.GetTempPath(), "UtilTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(workingFolder, "config files"));
            File.WriteAllText(Path.Combine(workingFolder, "config files", "US.config"), "US config");
            File.WriteAllText(Path.Combine(workingFolder, "config files", "EU.config"), "EU config");
            File.WriteAllText(Path.Combine(workingFolder, "US_TALTANORDeviceSettings.dat"), "US settings");
            File.WriteAllText(Path.Combine(workingFolder, "EU_TALTANORDeviceSettings.dat"), "EU settings");
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(workingFolder, true);
        }

        [Test]
        public void MainCopiesMarketConfigAndSelectsMarketDeviceSettings()
        {
            // With throwOnError true, a missing assembly or type throws instead of returning null.
            // NonPublic and Static are needed to find a private static Main.
            MethodInfo main = Type.GetType("TALTANOR.Util.Program, TALTANOR.Util", true)
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

            // The string[] is wrapped in an object[]; passed alone, it would be read as three
            // separate parameters. The arguments are the folder with a trailing separator, the
            // market "EU" and the folder again.
            main.Invoke(null, new object[] { new[] { workingFolder + Path.DirectorySeparatorChar, "EU", workingFolder } });

            Assert.AreEqual("EU config", File.ReadAllText(Path.Combine(workingFolder, "ShopStreamConnect.exe.config")));
            Assert.AreEqual("EU settings", File.ReadAllText(Path.Combine(workingFolder, "TALTANORDeviceSettings.dat")));
            // Both the US and EU prefixed files must be removed, not only the one that was
            // selected.
            Assert.AreEqual(0, Directory.GetFiles(workingFolder, "*_TALTANORDeviceSettings.dat").Length);
        }

        [Test]
        public void MainReplacesTheDeviceSettingsOfAnEarlierRun()
        {
            MethodInfo main = Type.GetType("TALTANOR.Util.Program, TALTANOR.Util", true)
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // An existing unprefixed file holding US settings must be replaced, not left as it is.
            File.WriteAllText(Path.Combine(workingFolder, "TALTANORDeviceSettings.dat"), "US settings");

            main.Invoke(null, new object[] { new[] { workingFolder + Path.DirectorySeparatorChar, "EU", workingFolder } });

            Assert.AreEqual("EU settings", File.ReadAllText(Path.Combine(workingFolder, "TALTANORDeviceSettings.dat")));
            Assert.AreEqual(0, Directory.GetFiles(workingFolder, "*_TALTANORDeviceSettings.dat").Length);
        }
    }
}
