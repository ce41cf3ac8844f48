/*
 * Tests that scripts in a package folder run against a device folder, with paths written from '@'
 * on. Each test builds its own device and package folders, writes a script, and runs it through
 * PackageScripts. The assertions tie maintenance.txt to the PreInstall stage and finalize.txt to
 * the PostInstall stage. The tests cover wildcard DEL, MD, COPY and RENAME, a script ending at an
 * empty line, and a COPY that throws.
 */
using System;
using System.IO;
using NUnit.Framework;
using TALTANOR.Update;

namespace UpdateTests
{
    [TestFixture]
    public class MaintenanceScriptTests
    {
        /// <summary>
        /// Both folders are recreated under a new GUID-named folder before each test, so no test
        /// sees another's files; they sit under the shared h4-updatetests temp folder that
        /// HostDomain deletes after all tests.
        /// </summary>
        private string device;
        private string package;

        [SetUp]
        public void MakeFolders()
        {
            string root = Path.Combine(Path.GetTempPath(), "h4-updatetests", Guid.NewGuid().ToString("N"));
            device = Path.Combine(root, "device");
            package = Path.Combine(root, "package");
            Directory.CreateDirectory(Path.Combine(device, "Scanner"));
            Directory.CreateDirectory(package);
            // Two .old files beside keep.txt let the test check that the wildcard DEL removes
            // exactly the matching files.
            File.WriteAllText(Path.Combine(device, "Scanner", "a.old"), "old");
            File.WriteAllText(Path.Combine(device, "Scanner", "b.old"), "old");
            File.WriteAllText(Path.Combine(device, "Scanner", "keep.txt"), "keep");
            File.WriteAllText(Path.Combine(device, "name.txt"), "renamed");
            File.WriteAllText(Path.Combine(package, "extra.txt"), "extra");
        }

        // '@' stands for the drive; here the device is a folder, so '@' becomes its first
        // character ('/') and the rest of its path follows.
        private string At(string path)
        {
            return "@" + path.Substring(1);
        }

        [Test]
        public void PreInstallScript_DeletesMakesCopiesAndRenames()
        {
            // The apostrophe line carries no command. COPY must come after MD, because its target
            // folder New is the one MD creates.
            File.WriteAllLines(Path.Combine(package, "maintenance.txt"), new[] {
                "' clean up before the install",
                "DEL " + At(Path.Combine(device, "Scanner", "*.old")),
                "MD " + At(Path.Combine(device, "Scanner", "New")),
                "COPY " + At(Path.Combine(package, "extra.txt")) + " " + At(Path.Combine(device, "Scanner", "New", "extra.txt")),
                "RENAME " + At(Path.Combine(device, "name.txt")) + " " + At(Path.Combine(device, "name2.txt")) });
            PackageScripts scripts = new PackageScripts(package);

            Assert.IsTrue(scripts.HasScript(PackageScripts.ScriptStage.PreInstall));
            Assert.IsFalse(scripts.HasScript(PackageScripts.ScriptStage.PostInstall));
            scripts.RunScript(PackageScripts.ScriptStage.PreInstall, device);

            // Only keep.txt may remain: a.old and b.old match *.old, and New is a folder, so
            // GetFiles does not list it.
            CollectionAssert.AreEquivalent(new[] { "keep.txt" }, Array.ConvertAll(Directory.GetFiles(Path.Combine(device, "Scanner")), Path.GetFileName));
            Assert.AreEqual("extra", File.ReadAllText(Path.Combine(device, "Scanner", "New", "extra.txt")));
            Assert.IsFalse(File.Exists(Path.Combine(device, "name.txt")));
            Assert.AreEqual("renamed", File.ReadAllText(Path.Combine(device, "name2.txt")));
        }

        [Test]
        public void Script_StopsAtFirstShortLine()
        {
            File.WriteAllLines(Path.Combine(package, "finalize.txt"), new[] {
                "DEL " + At(Path.Combine(device, "Scanner", "a.old")),
                "",
                "DEL " + At(Path.Combine(device, "Scanner", "b.old")) });
            new PackageScripts(package).RunScript(PackageScripts.ScriptStage.PostInstall, device);

            Assert.IsFalse(File.Exists(Path.Combine(device, "Scanner", "a.old")));
            Assert.IsTrue(File.Exists(Path.Combine(device, "Scanner", "b.old")));
        }

        [Test]
        public void Script_ReportsACopyThatFails()
        {
            File.WriteAllLines(Path.Combine(package, "maintenance.txt"), new[] {
                "COPY " + At(Path.Combine(package, "extra.txt")) + " " + At(Path.Combine(device, "Missing", "extra.txt")) });

            // The target folder Missing is never created, so the copy cannot succeed. Assert.Catch
            // passes for any exception type.
            Assert.Catch(() => new PackageScripts(package).RunScript(PackageScripts.ScriptStage.PreInstall, device));
        }
    }
}
