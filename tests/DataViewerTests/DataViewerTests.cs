/*
 * Drives the data viewer's ApplicationController, and the display, graph and printing classes
 * around it, through NUnit tests: loading .spm, .pids and converted .scm samples, the messages for
 * bad files, the trigger marker, axis ticks, marker dragging, printed page counts, list filtering
 * and zoom steps. SetUp swaps the static UIBase.MessageBoxProvider for a recorder, then builds and
 * initialises a fresh controller whose DataFileLoaded event sets a flag. TearDown disposes the
 * controller and puts the old provider back. Files go through the controller's non-public
 * LoadDataFile by reflection. Several tests write fixed-name files into the system temp folder and
 * overwrite them on each run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using BradaVio.Interfaces.Module;
using BradaVio.ScannerApp.DataDisplay;
using BradaVio.ScannerApp.DataDisplay.Graphing;
using BradaVio.ScannerApp.DataDisplay.SimpleClient;
using BradaVio.ScannerDataViewer;
using BradaVio.ScannerDataViewer.DataLoaders;
using BradaVio.ScannerDataViewer.Printing;
using NUnit.Framework;

namespace DataViewerTests
{
    [TestFixture]
    public class DataViewerTests
    {
        /// <summary>
        /// Records the messages the viewer would show instead of opening boxes.
        /// </summary>
        class RecordingMessageBoxProvider : IMessageBoxProvider
        {
            /// <summary>
            /// Every overload adds to this list in call order, so tests can check both how many
            /// messages the viewer raised and the text of each.
            /// </summary>
            public List<string> Messages = new List<string>();

            /// <summary>
            /// Every overload answers OK whatever buttons were asked for, so a viewer question
            /// offering only Yes and No still gets OK back.
            /// </summary>
            public DialogResult ShowMessageBox(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                Messages.Add(message);
                return DialogResult.OK;
            }

            public DialogResult ShowMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                Messages.Add(message);
                return DialogResult.OK;
            }

            public DialogResult ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                Messages.Add(message);
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// Counts the pages a document prints, drawing them into a bitmap.
        /// </summary>
        class CountingPrintController : System.Drawing.Printing.PrintController
        {
            public int Pages;
            /// <summary>
            /// One 850 by 1100 pixel bitmap is reused for every page, so each page's drawing lands
            /// on top of the last one and nothing reaches a printer.
            /// </summary>
            private Bitmap m_page = new Bitmap(850, 1100);

            /// <summary>
            /// Counts a page each time the document starts one; the base class is not called, and
            /// the Graphics it hands back draws into the bitmap.
            /// </summary>
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                Pages++;
                return Graphics.FromImage(m_page);
            }
        }

        private RecordingMessageBoxProvider m_messages;
        /// <summary>
        /// Kept so TearDown can put back the static provider; otherwise the recorder would stay in
        /// place for whatever runs after this fixture.
        /// </summary>
        private IMessageBoxProvider m_originalProvider;
        private ApplicationController m_controller;
        /// <summary>
        /// Set only by the DataFileLoaded handler added in SetUp; tests read it to tell whether the
        /// controller raised that event.
        /// </summary>
        private bool m_fileLoaded;

        private static string Sample(string name)
        {
            // Sample files must sit in a samples folder beside the test assembly.
            return Path.Combine(TestContext.CurrentContext.TestDirectory, "samples", name);
        }

        /// <summary>
        /// Converts the sample .lcm with the LcmToScm example, which has PIDLIST.xml beside it.
        /// </summary>
        private static string ConvertSampleLcm()
        {
            // This is a fixed temp path, so every call overwrites the same .scm, and a test that
            // patches it starts from a fresh conversion.
            string scmPath = Path.Combine(Path.GetTempPath(), "DataViewerTests.scm");
            string program = Path.Combine(TestContext.CurrentContext.TestDirectory, "LcmToScm.exe");
            string arguments = "\"" + Sample("sample.lcm") + "\" \"" + scmPath + "\"";
            // The presence of the Mono.Runtime type marks a Mono run, where the .exe is started
            // through the mono command instead of directly.
            ProcessStartInfo start = Type.GetType("Mono.Runtime") != null
                ? new ProcessStartInfo("mono", "\"" + program + "\" " + arguments)
                : new ProcessStartInfo(program, arguments);
            start.UseShellExecute = false;
            using (Process converter = Process.Start(start))
            {
                converter.WaitForExit();
                // Checking the exit code here makes a failed conversion fail at this point, not
                // later inside the loader.
                Assert.AreEqual(0, converter.ExitCode);
            }
            return scmPath;
        }

        [SetUp]
        public void SetUp()
        {
            m_originalProvider = UIBase.MessageBoxProvider;
            m_messages = new RecordingMessageBoxProvider();
            // The recorder is installed before the controller is created, so messages raised while
            // it initialises are recorded too.
            UIBase.MessageBoxProvider = m_messages;

            m_controller = new ApplicationController();
            m_controller.Initialise();
            m_fileLoaded = false;
            m_controller.DataFileLoaded += delegate { m_fileLoaded = true; };
        }

        [TearDown]
        public void TearDown()
        {
            m_controller.Dispose();
            UIBase.MessageBoxProvider = m_originalProvider;
        }

        private void LoadDataFile(string fileName)
        {
            // Calls the non-public instance method by reflection. If the method is renamed,
            // GetMethod gives null and Invoke throws. Any exception the method itself throws
            // arrives wrapped in a TargetInvocationException.
            typeof(ApplicationController).GetMethod("LoadDataFile", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(m_controller, new object[] { fileName });
        }

        [Test]
        public void ScmFromConverterReadsBackTheScaledLcmValues()
        {
            StaticDisplayData data = new ScmDataLoader().Load(ConvertSampleLcm());

            Assert.AreEqual(10, data.SampleCount);
            // The names keep the "[7E]" suffix from the converted file, and DataItemIds must list
            // the four items in this order.
            Assert.AreEqual(new[] { "Engine Coolant Temperature[7E]", "Engine RPM[7E]", "Vehicle Speed[7E]", "Absolute Throttle Position[7E]" },
                data.DataItemIds.Select(id => data.GetDataItemName(id)).ToArray());
            // Here and in the loop, item ids 0 to 3 are used directly, in the order the names
            // above are listed.
            Assert.AreEqual("rpm", data.GetDataItemUnits(1));
            for (int i = 0; i < 10; i++)
            {
                // The sample .lcm holds coolant 120+i, rpm 3000+400i, speed 5i and throttle 30+10i.
                Assert.AreEqual(120 + i - 40, data.GetSampleValue(0, i));
                // Rpm reads back as a quarter of the stored value: at i = 9, (3000 + 3600) / 4 =
                // 1650, the same last value the load test expects for the converted file.
                Assert.AreEqual((3000 + 400 * i) / 4, data.GetSampleValue(1, i));
                Assert.AreEqual(5 * i, data.GetSampleValue(2, i));
                // This uses integer division: at i = 0, 3000 / 255 gives 11, and at i = 9, 12000 /
                // 255 gives 47.
                Assert.AreEqual((30 + 10 * i) * 100 / 255, data.GetSampleValue(3, i));
            }
        }

        [TestCase("sample.spm", 3, 20, "Engine Speed", "3750", "RPM")]
        [TestCase("sample.pids", 4, 10, "Vehicle Speed", "30.0", "MPH")]
        [TestCase(null, 4, 10, "Engine RPM[7E]", "1650", "rpm")]
        public void LoadingAFileShowsItsItemsAtTheLastSample(string sample, int items, int samples, string firstItem, string lastValue, string units)
        {
            // A null sample means the .scm converted from sample.lcm.
            LoadDataFile(sample == null ? ConvertSampleLcm() : Sample(sample));

            DisplayData data = m_controller.DataSource;
            // First throws when no item has that name, so a renamed item fails here rather than at
            // the asserts.
            int id = data.DataItemIds.First(i => data.GetDataItemName(i) == firstItem);
            Assert.IsTrue(m_fileLoaded);
            Assert.AreEqual(items, data.DataItemCount);
            Assert.AreEqual(samples, data.SampleCount);
            // After a load the display is expected on the last sample, index samples - 1, which is
            // where the value text is read.
            Assert.AreEqual(samples - 1, m_controller.DataDisplaySystem.CurrentSampleNumber);
            Assert.AreEqual(lastValue, data.GetSampleText(id, samples - 1));
            Assert.AreEqual(units, data.GetDataItemUnits(id));
            // An empty recorder means the load raised no message box.
            CollectionAssert.IsEmpty(m_messages.Messages);
        }

        [Test]
        public void ScmTriggerMarkerIsPlacedFromTheLoadedFile()
        {
            string scmPath = ConvertSampleLcm();
            byte[] scm = File.ReadAllBytes(scmPath);
            // Writes the integer 4 over four bytes at this offset, in machine byte order. The
            // assertion below expects the trigger marker at that same value, so the two numbers
            // change together.
            BitConverter.GetBytes(4).CopyTo(scm, 3272);
            File.WriteAllBytes(scmPath, scm);

            LoadDataFile(scmPath);

            // Single throws unless exactly one vertical marker across the plots has this name.
            IGraphMarker trigger = m_controller.DataDisplaySystem.AllPlotsVerticalMarkers.Single(m => m.Name == "Trigger Fired Marker");
            Assert.AreEqual(4, trigger.Position);
        }

        [Test]
        public void UnknownExtensionIsRefusedWithTheViewersMessage()
        {
            string path = Path.Combine(Path.GetTempPath(), "DataViewerTests.txt");
            // The content is never used; only the .txt extension matters to the expected refusal.
            File.WriteAllText(path, "not scanner data");

            LoadDataFile(path);

            Assert.IsFalse(m_fileLoaded);
            // Exactly one message and no DataFileLoaded event are expected: the refusal is
            // reported once and nothing loads.
            Assert.AreEqual(1, m_messages.Messages.Count);
            StringAssert.Contains("cannot read \".txt\" files", m_messages.Messages[0]);
        }

        [Test]
        public void MissingFileIsReportedAndNothingLoads()
        {
            // A good file is loaded first so the test can show that a failed load keeps it:
            // sample.spm has 3 items, which the last assertion checks.
            LoadDataFile(Sample("sample.spm"));
            LoadDataFile(Path.Combine(Path.GetTempPath(), "no such file.spm"));

            Assert.AreEqual(1, m_messages.Messages.Count);
            StringAssert.StartsWith("The application cannot find the file", m_messages.Messages[0]);
            Assert.AreEqual(3, m_controller.DataSource.DataItemCount);
        }

        [Test]
        public void PidsFileWithAnUnknownElementFailsToLoad()
        {
            string path = Path.Combine(Path.GetTempPath(), "DataViewerTests.pids");
            // A pid holding an unknown note element. The loader is called directly, so the test
            // sees the exception itself.
            File.WriteAllText(path, "<pids-collection><pid name=\"A\" index=\"1\"><sample>1</sample><note/></pid></pids-collection>");

            Assert.Throws<ApplicationException>(() => new PidsDataLoader().Load(path));
        }

        [Test]
        public void XAxisTicksStandAtTheSamplesTheirLabelsName()
        {
            LoadDataFile(Sample("sample.pids"));
            DataDisplaySystem system = m_controller.DataDisplaySystem;
            system.DataDisplayInterval = 5;
            int id = system.DataSource.DataItemIds[0];
            AxesRenderer axes = new AxesRenderer(system.GetGraphPropertiesFor(id), system.GetGraphPropertiesFor(id), system.GetDataSourceFor(id));
            Area plot = new Rectangle(0, 0, 400, 100);
            axes.CalculateAxesLabels(plot, SystemFonts.DefaultFont);

            AxisRange range = system.SharedGraphProperties.DisplayRange;
            foreach (AxisMark mark in axes.XAxisMarks)
            {
                // Each tick's X must be within 1 pixel of left + width * (label - Minimum) /
                // Interval. For example, if Minimum were 0 with the interval of 5 set above, label
                // "3" on this 400 pixel plot must sit near X 240. Labels must be whole numbers, or
                // int.Parse throws.
                Assert.AreEqual(plot.Left + plot.Width * (int.Parse(mark.Text) - range.Minimum) / range.Interval, mark.X, 1, mark.Text);
            }
        }

        [Test]
        public void MouseOnAGraphDragsItsDraggableMarkerAndTheCursor()
        {
            LoadDataFile(Sample("sample.pids"));
            DataDisplaySystem system = m_controller.DataDisplaySystem;
            int id = system.DataSource.DataItemIds.First(i => system.DataSource.GetDataItemName(i) == "Vehicle Speed");
            // Adds a draggable horizontal yellow marker at the top of the Vehicle Speed graph's Y
            // range; it is found later by its colour.
            BradaVio.Graphs.SimpleClient.SimpleGraphMarker high = new BradaVio.Graphs.SimpleClient.SimpleGraphMarker(
                "High", MarkerOrientation.Horizontal, system.GetGraphPropertiesFor(id).YAxisRange.Maximum, Color.Yellow) { Draggable = true };
            system.GetGraphPropertiesFor(id).PlotMarkers.Add(high);
            ScannerAppGraph graph = new ScannerAppGraph { Size = new Size(400, 200) };
            graph.Initialise(system, id);
            Bitmap bitmap = new Bitmap(400, 200);
            // Redraws the graph and returns the first row at X 200 whose pixel is exactly yellow.
            // First throws if none is found, and any other yellow pixel higher in that column
            // would be taken instead.
            Func<int> highRow = () =>
            {
                graph.DrawToBitmap(bitmap, graph.ClientRectangle);
                return Enumerable.Range(0, 200).First(y => bitmap.GetPixel(200, y).ToArgb() == Color.Yellow.ToArgb());
            };
            // Calls the protected Control mouse handlers by reflection with a left-button single
            // click, so the graph is driven without being shown.
            Action<string, int, int> mouse = (name, x, y) => typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(graph, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

            int top = highRow();
            // Presses 3 pixels below the marker line, drags 50 pixels down and releases; the
            // marker is expected to follow within 1 pixel.
            mouse("OnMouseDown", 200, top + 3);
            mouse("OnMouseMove", 200, top + 50);
            mouse("OnMouseUp", 200, top + 50);
            // A second press away from the marker, moved to the right edge at X 399, is expected
            // to move the cursor to the last sample.
            mouse("OnMouseDown", 0, top + 100);
            mouse("OnMouseMove", 399, top + 100);

            Assert.AreEqual(top + 50, highRow(), 1);
            Assert.AreEqual(system.DataSource.SampleCount - 1, system.CurrentSampleNumber);
        }

        [Test]
        public void GraphsPrintOnePageForEachGraphPageRenderer()
        {
            // Mono's PrintDocument reads the paper size from an installed printer even when it
            // prints to a bitmap.
            if (PrinterSettings.InstalledPrinters.Count == 0)
                Assert.Ignore("Printing needs an installed printer (for example CUPS-PDF).");

            LoadDataFile(Sample("sample.pids"));
            ViewerDataDisplaySystem system = (ViewerDataDisplaySystem)m_controller.DataDisplaySystem;
            BradaVio.ScannerDataViewer.Printing.PrintController printer = new BradaVio.ScannerDataViewer.Printing.PrintController();
            // Each page holds up to 3 graphs. A page is handed to the printer when it is full, and
            // the last, partly filled page goes after the loop. With the 4 items of sample.pids
            // that makes pages of 3 and 1, so 2 pages.
            GraphPageRenderer page = new GraphPageRenderer(3, system);
            foreach (int id in system.DataSource.DataItemIds)
            {
                if (page.GraphsOnPage == 3)
                {
                    printer.AddPageRenderer(page);
                    page = new GraphPageRenderer(3, system);
                }
                page.AddGraph(system.DataSource.GetDataItemName(id), new GraphRenderer(
                    (SimpleGraphProperties)system.GetGraphPropertiesFor(id), system.GetDataSourceFor(id), SystemFonts.DefaultFont));
            }
            printer.AddPageRenderer(page);
            // Read before printing so the test can check that printing leaves the shared
            // background colour as it was.
            Color background = system.SharedGraphProperties.GetColor("Graph Background");

            PrintDocument document = printer.CreateDocument();
            CountingPrintController counter = new CountingPrintController();
            // The counting controller replaces the default one, so pages are counted and drawn
            // into a bitmap.
            document.PrintController = counter;
            document.Print();

            Assert.AreEqual(2, counter.Pages);
            Assert.AreEqual(background, system.SharedGraphProperties.GetColor("Graph Background"));
        }

        [Test]
        public void SwitchingToTheCompleteListTwiceKeepsTheCustomList()
        {
            LoadDataFile(Sample("sample.pids"));
            DataListFilter filter = m_controller.DataDisplaySystem.DataListFilter;
            // The custom list holds the second and third known items; the dialog below ticks just
            // those and answers OK.
            int[] custom = { filter.AllKnownDataItemIds[1], filter.AllKnownDataItemIds[2] };
            m_controller.ShowItemSelectionDialog = (owner, title, icon, items, atLeastOne) =>
            {
                foreach (CheckedDataItem item in items)
                    item.Checked = custom.Contains(item.DataItemId);
                return DialogResult.OK;
            };
            // The owner is null; the replaced ShowItemSelectionDialog never opens a window.
            m_controller.EditDataItemList(null);

            m_controller.SwitchToCompleteList();
            // Switching to the complete list twice is deliberate: the custom list must survive the
            // repeat, while the complete list shows all 4 items of sample.pids.
            m_controller.SwitchToCompleteList();
            Assert.AreEqual(4, filter.VisibleDataItems.Count);
            m_controller.SwitchToCustomList();

            // AreEquivalent ignores order, so only which items are visible is checked.
            CollectionAssert.AreEquivalent(custom, filter.VisibleDataItems);
        }

        [Test]
        public void ZoomStepsThroughOneTwoFiveAndStopsAtFive()
        {
            // No file is loaded; zooming works on the fresh controller, starting from an interval
            // of 100.
            m_controller.DataDisplaySystem.DataDisplayInterval = 100;
            List<int> intervals = new List<int>();
            for (int i = 0; i < 5; i++)
            {
                m_controller.ZoomIn();
                intervals.Add(m_controller.DataDisplaySystem.DataDisplayInterval);
            }
            for (int i = 0; i < 4; i++)
            {
                m_controller.ZoomOut();
                intervals.Add(m_controller.DataDisplaySystem.DataDisplayInterval);
            }

            // Zooming in steps from 100 to 50, 20, 10 and 5, and a fifth step stays at 5; zooming
            // out retraces 10, 20, 50 and 100.
            Assert.AreEqual(new[] { 50, 20, 10, 5, 5, 10, 20, 50, 100 }, intervals.ToArray());
        }
    }
}
