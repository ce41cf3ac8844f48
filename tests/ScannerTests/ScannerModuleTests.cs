using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BradaVio.Interfaces.Module;
using BradaVio.ScannerApp.DataDisplay;
using BradaVio.ScannerApp.DataDisplay.Controls;
using DortaTro.Scanner;
using DortaTro.Scanner.Bridge;
using DortaTro.Scanner.Properties;
using MenuItem = DortaTro.Scanner.Bridge.Menus.MenuItem;
using DortaTro.Scanner.UI.PidsDisplay;
using DortaTro.Scanner.UI.PidsDisplay.Dialogs;
using DortaTro.Scanner.UI.PrintingAndImageSaving;
using DortaTro.Scanner.Utilities;
using DortaTro.XtFramework;
using NUnit.Framework;
using ShopStreamXt.HostServices;

namespace ScannerTests
{
    /// <summary>
    /// The scanner module made as the host's ModuleManager makes it, on the stand-in engine and
    /// host services, walked to its live data display.
    /// </summary>
    [TestFixture]
    public class ScannerModuleTests
    {
        /// <summary>
        /// Answers OK to every message and keeps its text.
        /// </summary>
        private class Messages : List<string>, IMessageBoxProvider
        {
            /// <summary>
            /// The owner and title are dropped; both wider overloads pass on to the three-argument
            /// one, so each message is recorded once.
            /// </summary>
            public DialogResult ShowMessageBox(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                return ShowMessageBox(message, buttons, icon);
            }

            public DialogResult ShowMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                return ShowMessageBox(message, buttons, icon);
            }

            /// <summary>
            /// Records the text and answers OK whatever the buttons are, so a Yes/No box also gets
            /// OK rather than Yes.
            /// </summary>
            public DialogResult ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                Add(message);
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// Checks the condition every 20 ms for up to 30 seconds and pumps the message loop between
        /// checks, so menu events and display updates on the UI thread can run; once the deadline
        /// passes, Assert.Less fails with the given description.
        /// </summary>
        private static void WaitFor(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.Less(DateTime.Now, end, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Depth-first: each child comes before its own descendants, and the parent itself is not
        /// included.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        [Test]
        public void SavedDisplaySettingsAreLoadedWhenTheDisplayStarts()
        {
            // Settings.Default is shared by every test, so the value is kept here and put back in
            // the finally block.
            bool saved = Settings.Default.ShowGrid;
            // A display starts without a grid unless its settings say otherwise.
            Settings.Default.ShowGrid = true;
            try
            {
                // The system is built after the setting changes, so DisplayGrid can only be true
                // if the construction read ShowGrid.
                Assert.IsTrue(new PidsDataDisplaySystem(null).SharedGraphProperties.DisplayGrid);
            }
            finally
            {
                Settings.Default.ShowGrid = saved;
            }
        }

        [Test]
        public void SamplesAfterTriggerTypedAsAPlainNumberAreApplied()
        {
            // The finally block puts this value back and saves it, because the OK click below can
            // change the stored setting.
            int saved = Settings.Default.SamplesAfterTrigger;
            PidsDataDisplaySystem system = new PidsDataDisplaySystem(null);
            SharedGraphPropertiesDialog dialog = new SharedGraphPropertiesDialog();
            dialog.Initialise(system);
            dialog.Show();
            try
            {
                // The list offers "10 samples" and the like; the box also takes a typed number.
                Field<ComboBox>(dialog, "m_samplesAfterTriggerCombo").Text = "25";
                // Clicking OK applies the dialog's values to the system; the assertion checks that
                // the typed 25 reached SamplesToTakeAfterTrigger.
                Field<Button>(dialog, "m_btnOk").PerformClick();
                Assert.AreEqual(25, system.SamplesToTakeAfterTrigger);
            }
            finally
            {
                dialog.Dispose();
                Settings.Default.SamplesAfterTrigger = saved;
                Settings.Default.Save();
            }
        }

        [Test]
        public void ANameSortsBeforeTheSameNameWithANumber()
        {
            // The keys play no part in the expected order. A text comparison would put "O2 Sensor
            // 10" before "O2 Sensor 2"; the comparer must compare the numbers as numbers (2 before
            // 10) and put the bare name first.
            List<KeyValuePair<int, string>> names = new List<KeyValuePair<int, string>>
            {
                new KeyValuePair<int, string>(1, "O2 Sensor 10"), new KeyValuePair<int, string>(2, "O2 Sensor"), new KeyValuePair<int, string>(3, "O2 Sensor 2")
            };
            names.Sort(new KeyValueNaturalSortComparer());
            CollectionAssert.AreEqual(new[] { "O2 Sensor", "O2 Sensor 2", "O2 Sensor 10" }, names.Select(n => n.Value));
        }

        /// <summary>
        /// Set by StartModule and used by the tests that call it; each such test overwrites them.
        /// </summary>
        private XtScannerControl module;
        private Form shell;
        private ScannerBridgeAdaptor scanner;
        private DataWorkspace workspace;
        private Messages messages;

        /// <summary>
        /// Reads a private instance field by reflection; with a wrong name GetField returns null
        /// and the call fails with a NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Makes the module as the host does; once activated it walks to its live data display.
        /// </summary>
        private void StartModule()
        {
            // Every service the host provider supports is registered against it, as the host's
            // ModuleManager does.
            XtServiceBroker broker = new XtServiceBroker();
            HostServiceProvider hostServices = new HostServiceProvider();
            foreach (Type service in hostServices.SupportedServices)
            {
                broker.AddService(service, hostServices);
            }
            // The element only carries the Name attribute here; it is never added to the document.
            XmlElement config = new XmlDocument().CreateElement("XtModule");
            config.SetAttribute("Name", "XtScannerControl");
            module = new XtScannerControl(broker, config);
            messages = new Messages();
            // Installed before InitializeModule, so any message shown during start-up is recorded
            // instead of opening a box.
            UIBase.MessageBoxProvider = messages;
            module.InitializeModule();
            shell = new Form { Size = new Size(1000, 700) };
            shell.Controls.Add(module.Control);
            shell.Show();

            scanner = Field<ScannerBridgeAdaptor>(module, "scanner");
            // The options in the order the menus are expected to offer them. For example, the
            // first menu with "OBD-II / EOBD (all makes)" gets that item selected, and the next
            // menu is searched for "2010". Menus without a match are left alone, and once the
            // queue is empty nothing more is selected, so a later return to the menu stays there.
            Queue<string> choices = new Queue<string>(new[] { "OBD-II / EOBD (all makes)", "2010", "Gasoline", "Engine (OBD-II)", "Data display" });
            scanner.MenuAdaptor.MenuAvailable += (s, e) =>
            {
                // The Count check comes before Peek so that an empty queue gives no match instead
                // of throwing.
                MenuItem item = e.Menu.MenuItems.Find(i => choices.Count > 0 && i.OptionDescription == choices.Peek());
                if (item != null)
                {
                    choices.Dequeue();
                    scanner.MenuAdaptor.Select(item);
                }
            };
            // Single fails the setup unless exactly one DataWorkspace is found in the module's
            // control tree.
            workspace = AllControls(module).OfType<DataWorkspace>().Single();
        }

        [Test]
        public void LiveDataDisplayAndItsCommands()
        {
            StartModule();
            // The toolstrip's only label shows the playback position as "Sample n of m".
            ToolStripItem position = workspace.ToolStrip.Items.OfType<ToolStripLabel>().Single();
            Action<string> click = text => workspace.ToolStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
            Func<int> samples = () => scanner.PidsData.SampleCount;
            try
            {
                module.Activate();
                // At least three samples show that the engine's PID stream is flowing before any
                // command is tried.
                WaitFor(() => workspace.Visible && samples() >= 3, "live data");
                StringAssert.IsMatch("^Sample [0-9]+ of [0-9]+$", position.Text);

                // The screenshot is what the module shows (the list's white area), not its bare background.
                Control list = AllControls(workspace).OfType<DataTextMultiList>().Single();
                // The list's centre is converted through screen coordinates into the module's
                // coordinates, because the pixel is read from the module's bitmap.
                Point inList = module.PointToClient(list.PointToScreen(new Point(list.Width / 2, list.Height / 2)));
                Assert.AreNotEqual(module.BackColor.ToArgb(), ControlToImageUtility.GetControlBitmap(module).GetPixel(inList.X, inList.Y).ToArgb());

                // The count is taken right after the click, and after 1.5 seconds it must not have
                // grown.
                click("Pause");
                int paused = samples();
                Thread.Sleep(1500);
                Assert.AreEqual(paused, samples(), "pause stops the recording");
                click("Record");
                WaitFor(() => samples() > paused, "recording again");

                // Stepping back plays back while the recording goes on; a cleared buffer then holds
                // fewer samples than the sample shown was.
                WaitFor(() => samples() >= 6, "six samples");
                // The order matters: Step Back moves into playback first, then Clear Buffer
                // empties the buffer, and the position must then read sample 1.
                click("Step Back");
                click("Clear Buffer");
                WaitFor(() => samples() >= 2, "samples after the clear");
                StringAssert.IsMatch("^Sample 1 of [0-9]+$", position.Text);

                click("Snapshot");
                CollectionAssert.Contains(messages, "You must set a trigger on a data item in order to enable a snapshot");

                // Recording resumes before the load. The sleep and DoEvents let the label update;
                // sample.pids is expected to hold ten samples.
                click("Record");
                scanner.PidsData.LoadBuffer(Path.Combine(TestContext.CurrentContext.TestDirectory, "sample.pids"));
                Thread.Sleep(1500);
                Application.DoEvents();
                Assert.AreEqual("Sample 10 of 10", position.Text, "the loaded file shows its own samples only");

                // Back leaves the data display, and the workspace is hidden once the menu is shown
                // again.
                click("Back");
                WaitFor(() => !workspace.Visible, "the menu");
            }
            finally
            {
                module.Stop();
                shell.Dispose();
            }
        }

        [Test]
        public void PrintScreenPrintsTheModule()
        {
            // Mono's PrintDialog and PrintDocument need an installed printer.
            if (PrinterSettings.InstalledPrinters.Count == 0)
                Assert.Ignore("Printing needs an installed printer (for example CUPS-PDF).");
            StartModule();
            // Answers the modal print dialog with OK on the default printer, as File > Print > Screen is answered.
            System.Windows.Forms.Timer ok = new System.Windows.Forms.Timer { Interval = 500, Enabled = true };
            // Ticks keep running inside the modal dialog's loop. Each tick clicks the AcceptButton
            // of the form opened last, which is the print dialog while it is open; forms without
            // one are skipped.
            ok.Tick += (s, e) => Application.OpenForms.Cast<Form>().Last().AcceptButton?.PerformClick();
            try
            {
                module.Activate();
                PrintProvider.PrintControl(module);
            }
            finally
            {
                ok.Dispose();
                module.Stop();
                shell.Dispose();
            }
        }

        [Test]
        public void ToolbarPropertiesOpensOnTheFirstItem()
        {
            StartModule();
            try
            {
                module.Activate();
                WaitFor(() => workspace.Visible && scanner.PidsData.SampleCount >= 3, "live data");
                // The dialog is modal: it is closed as soon as it waits for input.
                IndividualGraphPropertiesDialog opened = null;
                // Idle is raised when the modal dialog's loop has nothing left to do. The handler
                // keeps the dialog it finds and closes it, and it is removed once the click
                // returns, so later idles close nothing.
                EventHandler close = (s, e) => Application.OpenForms.OfType<IndividualGraphPropertiesDialog>().ToList().ForEach(d => (opened = d).Close());
                Application.Idle += close;
                // The workspace's own Properties comes before the scanner's (shared graph properties).
                workspace.ToolStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Properties").PerformClick();
                Application.Idle -= close;
                // The dialog must open on the first item of the display system's list filter.
                Assert.AreEqual(Field<PidsDataDisplayController>(module, "pidsController").DataDisplaySystem.DataListFilter.First(), opened.CurrentDataSourceId);
            }
            finally
            {
                module.Stop();
                shell.Dispose();
            }
        }

        [Test]
        public void PrintTroubleshooterIsDisabledWithoutATroubleshooter()
        {
            StartModule();
            try
            {
                module.Activate();
                WaitFor(() => workspace.Visible && scanner.PidsData.SampleCount >= 3, "live data");
                // With live data running and no troubleshooter, the print-troubleshooter menu item
                // must stay disabled.
                Assert.IsFalse(Field<ToolStripMenuItem>(module, "m_troubleshooterToolStripMenuItem").Enabled);
            }
            finally
            {
                module.Stop();
                shell.Dispose();
            }
        }

        [Test]
        public void OpenedPidFileShowsOnlyItsOwnSamplesWhileTheEngineStreams()
        {
            StartModule();
            // Writes 2000 samples with values 0 to 1999 under index 900. After the load,
            // SampleCount must be exactly 2000 and sample i of PID 900 must equal i, so no
            // streamed engine sample may be added to the loaded ones.
            string file = Path.Combine(TestContext.CurrentContext.WorkDirectory, "long.pids");
            File.WriteAllText(file, "<pids-collection><pid name=\"Loaded\" index=\"900\">"
                + string.Concat(Enumerable.Range(0, 2000).Select(i => "<sample>" + i + "</sample>")) + "</pid></pids-collection>");
            try
            {
                module.Activate();
                WaitFor(() => workspace.Visible && scanner.PidsData.SampleCount >= 3, "live data");
                scanner.PidsData.LoadBuffer(file);
                // Gives the engine a second to stream, so any sample it adds after the load would
                // show up in the check.
                Thread.Sleep(1000);
                Application.DoEvents();
                CollectionAssert.AreEqual(Enumerable.Range(0, 2000), Enumerable.Range(0, scanner.PidsData.SampleCount).Select(i => scanner.PidsData.GetSample(900, i).Value));
            }
            finally
            {
                module.Stop();
                shell.Dispose();
            }
        }
    }
}
