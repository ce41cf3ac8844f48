/*
 * Builds the scanner's database selection menu from the selection map in the test's VAT Files
 * folder and checks which entries are enabled in each operating mode, and which kind of thread the
 * menu adaptor uses while it waits. RootMenu registers a HostServiceProvider as IXtAuthorization,
 * loads the navigation tree, then sets the broker, database folder, map name and mode before
 * reading the root menu.
 */
using System.IO;
using System.Threading;
using DortaTro.Scanner.Bridge.Menus;
using DortaTro.Scanner.UI.Navigation;
using DortaTro.XtFramework;
using NUnit.Framework;
using ShopStreamXt.HostServices;

namespace ScannerTests
{
    /// <summary>
    /// The database selection the scanner offers from the shipped VAT Files, with the licence
    /// service that refuses every request.
    /// </summary>
    [TestFixture]
    public class DatabaseSelectionTests
    {
        private const string SelectionMap = "selection-map.xml";

        private static string Folder
        {
            get { return Path.Combine(TestContext.CurrentContext.TestDirectory, "VAT Files"); }
        }

        private static Menu RootMenu(ScannerOperatingMode operatingMode)
        {
            XtServiceBroker broker = new XtServiceBroker();
            HostServiceProvider hostServices = new HostServiceProvider();
            // Registered before the tree is given the broker; the tests expect this service to
            // refuse the Domestic database.
            broker.AddService(typeof(IXtAuthorization), hostServices);

            // The map is loaded by full path here, while the tree is also told the folder and bare
            // file name separately.
            AutoNavigationTree tree = AutoNavTreeLoader.LoadAutoNavigationTree(Path.Combine(Folder, SelectionMap));
            tree.Initialise(broker);
            tree.SetDatabaseFilesFolder(Folder);
            tree.SetNavigationMapFileName(SelectionMap);
            tree.SetOperatingMode(operatingMode);
            return tree.RootMenu;
        }

        [Test]
        public void RestrictedModeOffersOnlyTheObdDatabase()
        {
            Menu menu = RootMenu(ScannerOperatingMode.Restricted);

            Assert.AreEqual("OBD-II / EOBD (all makes)", menu.MenuItems[0].OptionDescription);
            Assert.IsTrue(menu.MenuItems[0].Enabled);
            Assert.AreEqual("Domestic", menu.MenuItems[1].OptionDescription);
            Assert.IsFalse(menu.MenuItems[1].Enabled);
        }

        [Test]
        public void UnlicensedDatabaseStaysUnavailableOutsideRestrictedMode()
        {
            Menu menu = RootMenu(ScannerOperatingMode.Unrestricted);

            Assert.IsTrue(menu.MenuItems[0].Enabled);
            Assert.IsFalse(menu.MenuItems[1].Enabled, "the licence service refused the database");
        }

        [Test]
        public void NavigationWaitsForTheTechnicianOnABackgroundThread()
        {
            // Unlike RootMenu, the factory gets null and the adaptor a broker with no services.
            DBSelectionMenuAdaptor adaptor = (DBSelectionMenuAdaptor)new DBSelectionMenuAdaptorFactory(null).CreateMenuAdaptor();
            bool? background = null;
            // The nullable stays null until MenuAvailable fires, then holds whether the raising
            // thread is a background one.
            adaptor.MenuAvailable += (s, e) => background = Thread.CurrentThread.IsBackground;
            adaptor.Initialise(new XtServiceBroker(), Folder, SelectionMap, null, ScannerOperatingMode.Restricted);

            adaptor.Run();
            // SpinUntil gives up after 10 seconds without failing; a null left behind then fails
            // the assertion. Interrupt is called whether or not the event came.
            SpinWait.SpinUntil(() => background != null, 10000);
            adaptor.Interrupt();

            Assert.AreEqual(true, background, "a foreground thread waiting for an answer keeps the process alive after the shell closes");
        }
    }
}
