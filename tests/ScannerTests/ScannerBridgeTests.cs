/*
 * Drives the scanner bridge through the OBD database in the test's VAT Files folder, answering
 * each screen from event handlers. SetUp builds a new ScannerBridgeAdaptor with a factory that
 * yields plain MenuAdaptor objects and subscribes the menu and VIN summary handlers. Run queues
 * the menu choices, creates the VIN summary info, initializes the bridge with the database and
 * gets the troubleshooter bridge; each test then polls with WaitFor until the expected output has
 * arrived. TearDown shuts the bridge down after every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using BradaVio.Interfaces.ActionSelectionSMK;
using BradaVio.ScannerApp.DataDisplay;
using BradaVio.ScannerDataViewer.DataLoaders;
using DortaTro.Scanner.Bridge;
using DortaTro.Scanner.Bridge.Codes;
using DortaTro.Scanner.Bridge.DTCs;
using DortaTro.Scanner.Bridge.Menus;
using DortaTro.Scanner.Bridge.Pids;
using DortaTro.Scanner.Bridge.Troubleshooter;
using DortaTro.Scanner.Bridge.VinSummary;
using NUnit.Framework;

namespace ScannerTests
{
    /// <summary>
    /// The scanner bridge driven by the stand-in engine over the shipped OBD database: the bridge's
    /// adaptors answer the engine as the scanner's screens would.
    /// </summary>
    [TestFixture]
    public class ScannerBridgeTests
    {
        /// <summary>
        /// Gives the bridge plain MenuAdaptor objects, so every menu reaches the test through
        /// MenuAvailable and OnMenuAvailable.
        /// </summary>
        private class MenuAdaptorFactory : IMenuAdaptorFactory
        {
            public MenuAdaptor CreateMenuAdaptor()
            {
                return new MenuAdaptor();
            }
        }

        private ScannerBridgeAdaptor scanner;
        /// <summary>
        /// Titles of every menu raised, in order; tests check it as the path taken and also wait on
        /// its count.
        /// </summary>
        private readonly List<string> menusShown = new List<string>();
        /// <summary>
        /// Choices still to make, one per menu; Run sets it before Init, so it is null until then.
        /// </summary>
        private Queue<string> choices;

        private static string DatabaseFile
        {
            get { return Path.Combine(TestContext.CurrentContext.TestDirectory, "VAT Files", "OBD01AEN.bin"); }
        }

        [SetUp]
        public void SetUp()
        {
            menusShown.Clear();
            scanner = new ScannerBridgeAdaptor(new MenuAdaptorFactory());
            scanner.ScannerSettings = new ScannerSettings();
            scanner.MenuAdaptor.MenuAvailable += OnMenuAvailable;
            scanner.VINSummaryAdaptor.VINSummaryAvailable += OnVINSummaryAvailable;
        }

        [TearDown]
        public void TearDown()
        {
            scanner.Shutdown();
        }

        private void OnMenuAvailable(object sender, MenuAvailableEventArgs e)
        {
            // Locked because the event may be raised off the test thread while the test reads the
            // list.
            lock (menusShown)
            {
                menusShown.Add(e.Menu.Title);
            }
            // Once the queue is empty, later menus are only recorded and not answered. A choice is
            // matched by its exact option description.
            if (choices.Count > 0)
            {
                string choice = choices.Dequeue();
                scanner.MenuAdaptor.Select(e.Menu.MenuItems.Find(item => item.OptionDescription == choice));
            }
        }

        private void OnVINSummaryAvailable(object sender, VINSummaryAvailableEventArgs e)
        {
            // Every VIN summary is confirmed with Yes, passing back the make it offered.
            scanner.VINSummaryAdaptor.SetResponse(VINSummaryResponse.Yes, e.VINSummary.Make);
        }

        private void Run(params string[] menuChoices)
        {
            choices = new Queue<string>(menuChoices);
            scanner.VINSummaryAdaptor.CreateVINSummaryInfo();
            // Init must report Success for the database file, or the test stops here.
            Assert.AreEqual(InitReturnCodes.Success, scanner.Init(DatabaseFile));
            scanner.GetTroubleshooterBridge();
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls every 50 ms for up to 20 seconds. The condition is checked first, so one
            // already true returns at once; past the deadline Assert.Less fails with "timed out".
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.Less(DateTime.Now, end, "timed out");
                Thread.Sleep(50);
            }
        }

        [Test]
        public void WalksTheMenusToTheLivePidStream()
        {
            string confirmedVehicle = null;
            scanner.VINSummaryAdaptor.VehicleConfirmed += (s, e) => confirmedVehicle = e.VehicleDetails;

            Run("2010", "Gasoline", "Engine (OBD-II)", "Data display");
            // Waiting for three samples ensures sample 0 exists for every PID read below.
            WaitFor(() => scanner.PidsData.SampleCount >= 3);

            // Exactly four menus, one per queued choice, in answer order; any further menu would
            // fail this.
            CollectionAssert.AreEqual(new[] { "Model Year", "Fuel Type", "System", "Engine" }, menusShown);
            Assert.AreEqual("OBD-II / EOBD", confirmedVehicle);
            List<string> names = new List<string>();
            foreach (int pidId in scanner.PidsData.PidIds)
            {
                names.Add(scanner.PidsData.GetPidName(pidId));
            }
            CollectionAssert.Contains(names, "Engine speed (RPM)");
            CollectionAssert.DoesNotContain(names, "Battery voltage (V)", "not chosen in the engine's custom list");
            // PID id 3 is read as the coolant temperature, and in Celsius its first sample must
            // lie between 70 and 96.
            PidSample coolant = scanner.PidsData.GetSample(3, 0);
            Assert.IsInstanceOf<PidDoubleValue>(coolant);
            Assert.AreEqual(UnitType.Celsius, ((PidDoubleValue)coolant).Units);
            Assert.That(coolant.Value, Is.InRange(70.0, 96.0));
        }

        [Test]
        public void SavedPidBufferOpensInTheDataViewerAndLoadsBackWithTheSameSamples()
        {
            Run("2010", "Gasoline", "Engine (OBD-II)", "Data display");
            WaitFor(() => scanner.PidsData.SampleCount >= 3);
            // Set before saving, so the live counts compared below should match the saved file.
            scanner.PidsData.PausePidsUpdate = true;
            // The GUID keeps runs apart, and the finally deletes the file even when an assertion
            // fails.
            string file = Path.Combine(Path.GetTempPath(), "ScannerTests-" + Guid.NewGuid() + ".pids");
            try
            {
                scanner.PidsData.SaveBuffer(file);
                // The same file is read two ways, by the data viewer's loader and by a fresh
                // PidsData, and each must match the live buffer sample by sample.
                StaticDisplayData viewer = new PidsDataLoader().Load(file);
                PidsData loaded = new PidsData();
                loaded.LoadBuffer(file);

                Assert.AreEqual(scanner.PidsData.SampleCount, viewer.SampleCount);
                Assert.AreEqual(scanner.PidsData.SampleCount, loaded.SampleCount);
                CollectionAssert.AreEqual(scanner.PidsData.PidIds, viewer.DataItemIds);
                CollectionAssert.AreEqual(scanner.PidsData.PidIds, loaded.PidIds);
                foreach (int pidId in scanner.PidsData.PidIds)
                {
                    Assert.AreEqual(scanner.PidsData.GetPidName(pidId), viewer.GetDataItemName(pidId));
                    Assert.AreEqual(scanner.PidsData.GetPidName(pidId), loaded.GetPidName(pidId));
                    // Runs to the loaded count, already asserted equal to the live count.
                    for (int sample = 0; sample < loaded.SampleCount; sample++)
                    {
                        PidSample saved = scanner.PidsData.GetSample(pidId, sample);
                        Assert.AreEqual(saved.Value, viewer.GetSampleValue(pidId, sample));
                        Assert.AreEqual(saved.Value, loaded.GetSample(pidId, sample).Value);
                        // ToString is compared too, so the text shown for a sample must match as
                        // well as its value.
                        Assert.AreEqual(saved.ToString(), loaded.GetSample(pidId, sample).ToString());
                    }
                }
                // Sample 0 of PID 6, an option by the message, must read the same as text in the
                // viewer.
                Assert.AreEqual(scanner.PidsData.GetSample(6, 0).ToString(), viewer.GetSampleText(6, 0), "an option's text");
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Test]
        public void LoadingAFileThatIsNoPidBufferFailsAsInvalidData()
        {
            string file = Path.Combine(Path.GetTempPath(), "ScannerTests-" + Guid.NewGuid() + ".pids");
            File.WriteAllText(file, "not a pid buffer");
            try
            {
                // Arbitrary text must raise InvalidDataException, not another exception type or an
                // empty buffer.
                Assert.Throws<InvalidDataException>(() => new PidsData().LoadBuffer(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Test]
        public void ChosenCodeShowsItsStatusDetails()
        {
            List<string> codes = new List<string>();
            DTCStatusDetails details = null;
            // The first code list shown records the codes and selects index 0; every later one is
            // closed.
            int codeListsShown = 0;
            scanner.CodeListAdaptor.CodeListAvailable += (s, e) =>
            {
                if (codeListsShown++ == 0)
                {
                    foreach (CodeListItem item in e.CodeList.CodeListItems)
                    {
                        codes.Add(item.CodeNumber);
                    }
                    scanner.CodeListAdaptor.Select(0);
                }
                else
                {
                    scanner.CodeListAdaptor.Close();
                }
            };
            scanner.DTCStatusAdaptor.DTCStatusDetailsAvailable += (s, e) =>
            {
                details = e.DTCStatusDetails;
                // The details are kept and closed at once, after which the list is shown a second
                // time and counted above.
                scanner.DTCStatusAdaptor.CloseShowDTCDetails();
            };

            Run("2010", "Gasoline", "Engine (OBD-II)", "Codes");
            // A fifth menu, which no queued choice answers, marks the code screens as finished.
            WaitFor(() => menusShown.Count >= 5);

            CollectionAssert.AreEqual(new[] { "P0101", "P0300", "P0420" }, codes);
            Assert.AreEqual(2, codeListsShown, "the list is shown again after the details");
            Assert.AreEqual("P0101", details.DTCText);
            Assert.AreEqual(DTCStatusState.Failed, details.DTCStatusDictionary[DTCStatusType.ThisIgnitionCycle]);
            Assert.AreEqual(DTCStatusState.Yes, details.DTCStatusDictionary[DTCStatusType.MIL]);
        }

        [Test]
        public void UnitsChosenInTheSetupAreTheUnitsTheEngineSends()
        {
            // Set before Run. 158 to 204.8 °F is the Celsius range 70 to 96 converted: 70 × 1.8 +
            // 32 = 158 and 96 × 1.8 + 32 = 204.8.
            scanner.UnitsSetupAdaptor.SetMeasurementUnits(MeasurementType.Temperature, UnitType.Fahrenheit);

            Run("2010", "Gasoline", "Engine (OBD-II)", "Data display");
            WaitFor(() => scanner.PidsData.SampleCount >= 2);

            PidDoubleValue coolant = (PidDoubleValue)scanner.PidsData.GetSample(3, 0);
            Assert.AreEqual(UnitType.Fahrenheit, coolant.Units);
            Assert.That(coolant.Value, Is.InRange(158.0, 204.8));
        }

        [Test]
        public void TroubleshooterPidEventsRefreshEveryListAndKeepComing()
        {
            List<bool> deferred = new List<bool>();
            List<Dictionary<string, string>> updates = new List<Dictionary<string, string>>();
            // ANSI strings in unmanaged memory, returned as pointers by the delegates; the names
            // are separated by ';'.
            IntPtr names = Marshal.StringToHGlobalAnsi("Engine speed;Coolant temperature");
            IntPtr value = Marshal.StringToHGlobalAnsi("800");
            IAssmkTroubleshooterCommand command = new IAssmkTroubleshooterCommand
            {
                RefreshPidValues = (sdl, saveRefreshForLast) => { lock (deferred) deferred.Add(saveRefreshForLast); },
                GetPidValue = (sdl, name) => value,
                GetValidPidNames = sdl => names,
                ShutdownTS = mode => { },
            };
            TroubleshooterBridge bridge = new TroubleshooterBridge();
            bridge.TroubleshooterStart += (s, e) => { };
            bridge.PidValueUpdate += (s, e) => { lock (updates) updates.Add(e.PidList); };
            try
            {
                bridge.GetEventSinkInterface().LaunchTS(command);
                // Set after LaunchTS and before any registration; at 100 ms, two update rounds fit
                // well inside WaitFor's 20 seconds.
                bridge.PidRefreshInterval = 100;
                // The same PID under two SDL numbers, and a name the troubleshooter does not offer.
                bridge.RegisterForPidEvents(1, "Engine speed");
                bridge.RegisterForPidEvents(2, "Engine speed");
                bridge.RegisterForPidEvents(2, "Boost pressure");
                // Two updates show that events keep coming after the first round.
                WaitFor(() => { lock (updates) return updates.Count >= 2; });

                // Two lists per round: the first list's refresh is deferred (true) and the last
                // one's is not (false), repeated over two rounds.
                lock (deferred) CollectionAssert.AreEqual(new[] { true, false, true, false }, deferred.GetRange(0, 4), "the last list's refresh is not deferred");
                // Boost pressure is not among the names GetValidPidNames returns, so only Engine
                // speed remains, with value 800, once despite being registered under two SDL
                // numbers.
                lock (updates) CollectionAssert.AreEquivalent(new Dictionary<string, string> { { "Engine speed", "800" } }, updates[1]);
            }
            finally
            {
                // The bridge is shut down before the strings are freed, so the delegates are not
                // called with freed memory.
                bridge.ShutdownTroubleshooter();
                Marshal.FreeHGlobal(names);
                Marshal.FreeHGlobal(value);
            }
        }
    }
}
