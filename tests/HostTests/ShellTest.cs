using System.Windows.Forms;
using NUnit.Framework;

using DortaTro.XtFramework;

namespace TALTANOR.Host.Test
{
    /// <summary>
    /// The Shell with the running configuration (config files/app.config): TestModule and TestServiceProvider.
    /// </summary>
    [TestFixture]
    public class ShellTest
    {
        [Test]
        public void SwitchWaitsForTheRestrictor()
        {
            // The Shell takes its modules from the running configuration. The active module after
            // Show is a TestModule.
            using (Shell shell = new Shell())
            {
                shell.Show();
                TestModule active = (TestModule)shell.ActiveModule;
                TestModule other = new TestModule { MenuStrip = new MenuStrip() };

                // While the active module refuses, ActivateModule returns false and the active
                // module is unchanged.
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
            // There is no using block, because Close disposes the shell once the module allows it.
            Shell shell = new Shell();
            shell.Show();
            TestModule module = (TestModule)shell.ActiveModule;
            Assert.AreSame(shell, module.Broker.GetService(typeof(IXtModuleHost)));
            XtServiceProviderBase provider = (XtServiceProviderBase)((XtServiceBroker)module.Broker).Providers[0];

            // A refused close leaves both the shell and the broker's first provider undisposed.
            // Only the allowed close disposes them.
            module.AllowClose = false;
            shell.Close();
            Assert.IsFalse(shell.IsDisposed);
            Assert.IsFalse(provider.Disposed);

            module.AllowClose = true;
            shell.Close();
            Assert.IsTrue(shell.IsDisposed);
            Assert.IsTrue(provider.Disposed);
        }
    }
}
