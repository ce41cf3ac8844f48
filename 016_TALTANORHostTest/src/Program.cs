/*
 * Starts the test host as a Windows Forms program. It takes a named mutex, shows a component
 * selector, passes the chosen modules and service providers to a configuration dialog, and runs
 * the shell only when both dialogs return OK.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace TALTANOR.Host.Test
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Create the named application mutex
            bool testResult = false;
            new Mutex(true, "ShopStream Connect™ 7.2", out testResult);

            // Standard application start-up
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ComponentSelector selector = new ComponentSelector();
            // Cancelling the selector ends Main without showing any other window.
            if (selector.ShowDialog() == DialogResult.OK)
            {
                ConfigurationSetup confSetup = new ConfigurationSetup(
                    selector.Modules, selector.ServiceProviders);
                if (confSetup.ShowDialog() == DialogResult.OK)
                {
                    Application.Run(new Shell());
                }
            }
        }
    }
}
