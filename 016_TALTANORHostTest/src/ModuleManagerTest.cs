using System;
using System.Xml;
using NUnit.Framework;

using DortaTro.XtFramework;
namespace TALTANOR.Host.Test
{
	/// <summary>
	/// Tests for ModuleManager.
	/// </summary>
	[TestFixture()]
	public class ModuleManagerTest
	{
        /// <summary>
        /// Test LoadModulesFromAppConfig ensures all modules load from configuration 'XtModules'
        /// </summary>
        [Test]
        [Description("Ensures all modules in app.config 'XtFramework/XtModules' section load and initialise correctly")]
        public void LoadModulesFromAppConfigTest()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load("config files\\app.config");

            // Counting ChildNodes includes any comment nodes, so this expectation holds only while
            // the section has no commented-out entries.
            XmlNode node = doc.SelectSingleNode("configuration/XtFramework/XtModules");
            Assert.IsNotNull(node, "Failed to load 'XtModules' section from app.config");
            Assert.IsNotNull(node.ChildNodes, "Failed to load 'XtModules' section from app.config");

            int modules = node.ChildNodes.Count;

            XtServiceBroker broker = new XtServiceBroker();
            broker.Initialize(null);

            ModuleManager manager = new ModuleManager();
            // The manager loads modules through the broker, which must already be initialised.
            manager.Initialize(broker);

            Assert.AreEqual(modules, manager.Count,
                "Failed to initialise shopstream connect modules from configuration");
        }

        [Test]
        public void LoadModulesFromConfigWithCommentedModuleTest()
        {
            XmlDocument doc = new XmlDocument();
            // The document loaded here is checked for its XtModules section and is the manager's
            // configuration; the expected count below is hard-coded rather than read from it.
            doc.Load("config files\\module_manager_test1.config");

            XmlNode node = doc.SelectSingleNode("configuration/XtFramework/XtModules");
            Assert.IsNotNull(node, "Failed to load 'XtModules' section from app.config");
            Assert.IsNotNull(node.ChildNodes, "Failed to load 'XtModules' section from app.config");

            // Two entries are declared and one is commented out, so exactly one module is expected
            // to load.
            int modules = 2;
            int commentedModules = 1;

            Assert.AreEqual(modules - commentedModules, CountModulesLoadedWith(doc),
                "Failed to initialise shopstream connect modules from configuration");
        }

        [Test]
        public void LoadModulesFromConfigWithMissingModuleTest()
        {
            XmlDocument doc = new XmlDocument();
            // Loaded to check that the section exists; the manager below runs with this document as
            // its configuration.
            doc.Load("config files\\module_manager_test2.config");

            XmlNode node = doc.SelectSingleNode("configuration/XtFramework/XtModules");
            Assert.IsNotNull(node, "Failed to load 'XtModules' section from app.config");
            Assert.IsNotNull(node.ChildNodes, "Failed to load 'XtModules' section from app.config");

            // Expects one of the two declared modules to load, matching the count used in the
            // commented-module test.
            int modules = 2;
            int commentedModules = 1;

            Assert.AreEqual(modules - commentedModules, CountModulesLoadedWith(doc),
                "Failed to initialise shopstream connect modules from configuration");
        }

        /// <summary>
        /// The manager reads the running program's configuration, so it runs in a domain whose
        /// configuration is the given document; returns how many modules it loaded.
        /// </summary>
        private static int CountModulesLoadedWith(XmlDocument doc)
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = TestContext.CurrentContext.TestDirectory;
            setup.ConfigurationFile = new Uri(doc.BaseURI).LocalPath;
            AppDomain domain = AppDomain.CreateDomain("ModuleManagerTest", null, setup);
            domain.DoCallBack(delegate
            {
                XtServiceBroker broker = new XtServiceBroker();
                broker.Initialize(null);

                ModuleManager manager = new ModuleManager();
                manager.Initialize(broker);
                AppDomain.CurrentDomain.SetData("Count", manager.Count);
            });
            int count = (int)domain.GetData("Count");
            AppDomain.Unload(domain);
            return count;
        }
    }
}
