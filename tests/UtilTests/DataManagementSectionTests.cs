/*
 * Reads the data-management configuration section from DataManagement.config in the test
 * directory. It checks that user shortcuts can be looked up by name and by device type, and that a
 * shortcut can be removed only once. Each test opens the file through its own mapped configuration
 * and never saves it, so a removal in one test does not reach the other.
 */
namespace UtilTests
{
    using System;
    using System.Configuration;
    using System.IO;
    using NUnit.Framework;
    using TALTANOR.Common;
    using TALTANOR.DataManagement.VisualComponents.Configuration;
    using TALTANOR.DeviceManagement.Interface;

    [TestFixture]
    public class DataManagementSectionTests
    {
        [Test]
        public void UserShortcutsAreReadFromTheDeclaredSection()
        {
            // ConfigurationUserLevel.None opens only this file, without merging any user-level
            // configuration.
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(TestContext.CurrentContext.TestDirectory, "DataManagement.config") };
            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            DataManagementVisualComponentsSection section = (DataManagementVisualComponentsSection)config.GetSection("DataManagementVisualComponents");

            DefaultFoldersCollection shortcuts = section.UserShortcuts;

            Assert.AreEqual(2, shortcuts.Count);
            // The expected path is built from CommonResources.ApplicationDataFolder rather than
            // fixed, so it follows that folder on whatever machine runs the test.
            Assert.AreEqual(Path.Combine(CommonResources.ApplicationDataFolder, "Reports"), shortcuts["Reports"].Path);
            Assert.AreEqual(DeviceEnums.TALTANORDeviceTypes.None, shortcuts["Reports"].DeviceType);
            // The collection is also indexed by device type; here that lookup finds the entry
            // named "Scanner".
            Assert.AreEqual("Scanner", shortcuts[DeviceEnums.TALTANORDeviceTypes.DortatroDevice].Name);
        }

        [Test]
        public void RemovingAShortcutOfTheSectionReportsSuccess()
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(TestContext.CurrentContext.TestDirectory, "DataManagement.config") };
            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            DefaultFoldersCollection shortcuts = ((DataManagementVisualComponentsSection)config.GetSection("DataManagementVisualComponents")).UserShortcuts;

            Assert.IsTrue(shortcuts.Remove("Reports"));
            Assert.IsFalse(shortcuts.Contains("Reports"));
            // A second Remove of the same name returns false, so Remove reports whether anything
            // was actually removed.
            Assert.IsFalse(shortcuts.Remove("Reports"));
        }
    }
}
