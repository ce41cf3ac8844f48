using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

using DortaTro.XtFramework;

namespace TALTANOR.Host.Test
{
    /// <summary>
    /// The Shell with the running configuration (config files/app.config): TestModule and TestServiceProvider; and
    /// the component selector that lists the modules and providers for it.
    /// </summary>
    [TestFixture]
    public class ShellTest
    {
        [Test]
        public void SwitchWaitsForTheRestrictor()
        {
            using (Shell shell = new Shell())
            {
                shell.Show();
                TestModule active = (TestModule)shell.ActiveModule;
                TestModule other = new TestModule { MenuStrip = new MenuStrip() };

                active.AllowSwitch = false;
                Assert.IsFalse(shell.ActivateModule(other));
                Assert.AreSame(active, shell.ActiveModule);

                active.AllowSwitch = true;
                Assert.IsTrue(shell.ActivateModule(other));
                Assert.AreSame(other, shell.ActiveModule);

                // From a module with a menu to one without.
                Assert.IsTrue(shell.ActivateModule(active));
                Assert.IsFalse(shell.Controls.Contains(other.MenuStrip));
            }
        }

        [Test]
        public void CloseWaitsForTheRestrictorAndDisposesTheProviders()
        {
            Shell shell = new Shell();
            shell.Show();
            TestModule module = (TestModule)shell.ActiveModule;
            Assert.AreSame(shell, module.Broker.GetService(typeof(IXtModuleHost)));
            XtServiceProviderBase provider = (XtServiceProviderBase)((XtServiceBroker)module.Broker).Providers[0];

            module.AllowClose = false;
            shell.Close();
            Assert.IsFalse(shell.IsDisposed);
            Assert.IsFalse(provider.Disposed);

            module.AllowClose = true;
            shell.Close();
            Assert.IsTrue(shell.IsDisposed);
            Assert.IsTrue(provider.Disposed);
        }

        /// <summary>
        /// Opens the component selector in a folder of its own, copies this assembly (with TestModule) into its
        /// Assemblies folder before or after opening, waits for one rescan and returns the names in the module list.
        /// The folder is kept: the selector's timer goes on rescanning it after the selector is disposed.
        /// </summary>
        private static string[] ModulesAfterARescan(bool copyBeforeOpening)
        {
            string folder = Path.Combine(TestContext.CurrentContext.TestDirectory,
                copyBeforeOpening ? "SelectorWithPlugin" : "SelectorWithoutPlugin");
            string plugin = Path.Combine(folder, "Assemblies", "HostTests.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(plugin));
            File.Delete(plugin);
            string currentDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(folder);
            try
            {
                if (copyBeforeOpening)
                {
                    File.Copy(typeof(TestModule).Assembly.Location, plugin);
                }
                using (ComponentSelector selector = new ComponentSelector())
                {
                    selector.Show();
                    if (!copyBeforeOpening)
                    {
                        File.Copy(typeof(TestModule).Assembly.Location, plugin);
                    }

                    // The selector rescans its Assemblies folder every 10 seconds.
                    DateTime end = DateTime.Now.AddSeconds(11);
                    while (DateTime.Now < end)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }

                    CheckedListBox modules = (CheckedListBox)selector.Controls.Find("clbModules", true)[0];
                    return modules.Items.Cast<Type>().Select(t => t.Name).ToArray();
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(currentDirectory);
            }
        }

        [Test]
        public void SelectorListsAModuleDroppedIntoItsFolderWhileOpen()
        {
            CollectionAssert.AreEqual(new[] { "TestModule" }, ModulesAfterARescan(false));
        }

        [Test]
        public void SelectorListsEachModuleOnceAfterARescan()
        {
            CollectionAssert.AreEqual(new[] { "TestModule" }, ModulesAfterARescan(true));
        }
    }
}
