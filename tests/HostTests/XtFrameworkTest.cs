/*
 * Runs the service broker and ModuleManager inside a new application domain whose configuration
 * file is chosen per test, so each case reads its own module or provider list.
 * RunWithConfiguration creates the domain, runs a static callback in it and reads back the array
 * the callback stored under the "result" key. The domain is unloaded afterwards whether or not the
 * callback threw.
 */
using System;
using System.IO;
using System.Linq;
using NUnit.Framework;

using DortaTro.XtFramework;

namespace TALTANOR.Host.Test
{
    /// <summary>
    /// Loads the broker and ModuleManager in an application domain whose configuration is another file.
    /// </summary>
    [TestFixture]
    public class XtFrameworkTest
    {
        private static object RunWithConfiguration(string configFile, CrossAppDomainDelegate action)
        {
            AppDomainSetup setup = new AppDomainSetup();
            // ApplicationBase is the test directory so the new domain loads the framework and test
            // assemblies from there; only the configuration file differs between calls.
            setup.ApplicationBase = TestContext.CurrentContext.TestDirectory;
            setup.ConfigurationFile = Path.Combine(TestContext.CurrentContext.TestDirectory, configFile);
            AppDomain domain = AppDomain.CreateDomain("XtFrameworkTest", null, setup);
            try
            {
                domain.DoCallBack(action);
                // The result is read before the finally unloads the domain, since its data cannot
                // be reached afterwards.
                return domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void LoadModuleTitles()
        {
            XtServiceBroker broker = new XtServiceBroker();
            broker.Initialize(null);
            ModuleManager manager = new ModuleManager();
            // The broker is initialized before the manager gets it, because the modules are built
            // with this broker.
            manager.Initialize(broker);
            // ToArray takes the titles while the manager is still alive in this domain; a lazy
            // sequence would not be stored.
            AppDomain.CurrentDomain.SetData("result", manager.Select(m => m.Title).ToArray());
        }

        private static void LoadProviderNames()
        {
            XtServiceBroker broker = new XtServiceBroker();
            broker.Initialize(null);
            // Only providers that reached Providers are named, so a provider that threw in
            // Initialize is absent from the result.
            AppDomain.CurrentDomain.SetData("result", broker.Providers.Select(p => p.Name).ToArray());
        }

        [TestCase("config files/module_manager_test1.config")]
        [TestCase("config files/module_manager_test2.config")]
        public void CommentedAndMissingModulesAreSkipped(string configFile)
        {
            string[] titles = (string[])RunWithConfiguration(configFile, LoadModuleTitles);

            // The one loadable module is built through its (IXtServiceBroker, XmlElement) constructor.
            CollectionAssert.AreEqual(new[] { "First Module" }, titles);
        }

        [Test]
        public void ProviderFailingToInitializeDoesNotStopTheOthers()
        {
            string[] names = (string[])RunWithConfiguration("failing_provider.config", LoadProviderNames);

            // The name is expected twice, so the count and order of the surviving providers are
            // checked, not just membership.
            CollectionAssert.AreEqual(new[] { "TestServiceProvider", "TestServiceProvider" }, names);
        }
    }
}
