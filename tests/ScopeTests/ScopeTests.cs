/*
 * NUnit tests that run the scope's simulator hardware, frame-file saving and loading,
 * configuration, business commands and WinForms dialogs against one service broker. The one-time
 * setup creates a scratch folder, points XDG_CONFIG_HOME at it and initializes the broker before
 * any test runs. The teardown disposes the broker and deletes the folder, so files that tests
 * write last only for the fixture run. Most tests get a simulator and its settings from
 * RecordedSimulator, use the settings, waveforms or events, and then call StopUpdateThread. Some
 * dialog tests use a WinForms Timer to act while a dialog call is still running.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Dortatro.Scope.Business;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Interfaces;
using Dortatro.Scope.Data;
using Dortatro.Scope.Data.Interfaces;
using Dortatro.Scope.Hardware.Interface;
using Dortatro.Scope.Hardware.Simulator;
using Dortatro.Scope.Presentation;
using Dortatro.Scope.Presentation.Scope;
using Dortatro.Scope.Presentation.Scope.Trace;
using Dortatro.Scope.Presentation.Scope.Trigger;
using DortaTro.XtFramework;
using NUnit.Framework;
using TALTANOR.Viewer.Interface;

namespace ScopeTests
{
    [TestFixture]
    public class ScopeTests
    {
        /// <summary>
        /// Scratch folder shared by all tests; the frame files written by the tests go here and are
        /// removed in OneTimeTearDown.
        /// </summary>
        private string m_dir;
        /// <summary>
        /// Broker created once for the fixture; the viewer test asks it for services directly.
        /// </summary>
        private XtServiceBroker m_broker;

        [OneTimeSetUp]
        public void OneTimeSetUp()
        {
            // Under the test's own folder: the scope configuration saves itself again when the process ends.
            m_dir = Path.Combine(TestContext.CurrentContext.WorkDirectory, "ScopeTestsData");
            // CreateDirectory succeeds when the folder already exists, so a folder left over from
            // an earlier run is reused.
            Directory.CreateDirectory(m_dir);
            // The scope keeps its user copy of Scope.config under the application data folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_dir);
            // The broker is initialized before it is handed to the static ServiceBroker, so it is
            // ready when the first test runs.
            m_broker = new XtServiceBroker();
            m_broker.Initialize(null);
            ServiceBroker.Initialize(m_broker);
        }

        [OneTimeTearDown]
        public void OneTimeTearDown()
        {
            // The broker is disposed first, and then the folder is deleted recursively along with
            // every file the tests wrote.
            m_broker.Dispose();
            Directory.Delete(m_dir, true);
        }

        [Test]
        public void BrokerFindsTheLauncherAsTheFileViewerForScopeFiles()
        {
            // App.config lists 004's provider; the broker hands it out for IFileViewerService.
            IFileViewerService viewer = (IFileViewerService)m_broker.GetService(typeof(IFileViewerService));
            Assert.IsNotNull(viewer);
            // Assert.Contains looks for this exact extension string in the viewer's list.
            Assert.Contains("VSS", viewer.SupportedFileExtensions);
        }

        /// <summary>
        /// A simulator (a lab scope unless another type is given) that has recorded a full buffer.
        /// </summary>
        private static ScopeHardwareSimulator RecordedSimulator(out ScopeSettings settings, ScopeType type = ScopeType.ScopeType_LabScope)
        {
            // Call order matters: settings are created and assigned before Open, and recording is
            // started and stopped only after Open.
            ScopeHardwareSimulator simulator = new ScopeHardwareSimulator();
            // The units are fixed here, so every test that uses this helper sees the same
            // pressure, vacuum and temperature units.
            settings = simulator.CreateScopeSettings(type, PressureUnits.psi, VacuumUnits.inHg, TemperatureUnits.degF);
            simulator.ScopeSettings = settings;
            simulator.Open(ScopeInstanceType.ScopeInstanceType_Labscope);
            simulator.StartRecording();
            simulator.StopRecording();
            return simulator;
        }

        [Test]
        public void SimulatorProducesSamplesOfTheEnabledTrace()
        {
            ScopeSettings settings;
            ScopeHardwareSimulator simulator = RecordedSimulator(out settings);

            WaveformList waveforms = simulator.GetWaveforms(GetWaveformReadType.GetWaveformReadType_Default);

            // Exactly one waveform, belonging to trace 1, means the default settings produce
            // samples only for that trace.
            Assert.AreEqual(1, waveforms.Count);
            Assert.AreEqual(1, waveforms[0].TraceId.Value);
            float[] points = waveforms[0].Points;
            // A frame is expected to hold 500 points.
            Assert.AreEqual(500, points.Length);
            // Min starts at the largest float and max at the most negative, so the first point
            // replaces both; a flat frame leaves min equal to max and fails the next assert.
            float min = float.MaxValue, max = float.MinValue;
            foreach (float p in points)
            {
                min = Math.Min(min, p);
                max = Math.Max(max, p);
            }
            Assert.Less(min, max, "the sine wave changes across a frame");
            // Stops the simulator's update thread so it does not run on after the test.
            simulator.StopUpdateThread();
        }

        [Test]
        public void SimulatorGivesTheDigitalMeterItsValues()
        {
            ScopeSettings settings;
            ScopeHardwareSimulator simulator = RecordedSimulator(out settings, ScopeType.ScopeType_DigitalMeter);
            DigitalValueList values = null;
            // The event may be raised on another thread; the ManualResetEvent passes the result
            // back to the test thread.
            ManualResetEvent raised = new ManualResetEvent(false);
            // Values is assigned before Set, so once WaitOne returns the test thread reads the
            // delivered list.
            simulator.OnUpdateDigitalValues += (sender, e) => { values = e.DigitalValueList; raised.Set(); };

            simulator.RequestUpdateDigitalValues();

            // The wait is capped at 5000 ms, so a missing event fails the test instead of hanging
            // it.
            Assert.IsTrue(raised.WaitOne(5000), "no digital values");
            // The digital meter settings are expected to yield a single value.
            Assert.AreEqual(1, values.Count);
            simulator.StopUpdateThread();
        }

        [Test]
        public void SimulatorRecordsOnEveryStart()
        {
            ScopeSettings settings;
            // The helper has already done start 1, so the loop counts the following starts as 2
            // and 3.
            ScopeHardwareSimulator simulator = RecordedSimulator(out settings);
            // The business layer opens the hardware on every start and never closes it on stop.
            for (int start = 2; start <= 3; start++)
            {
                // Open must report OpenStatus.Open even though the simulator is already open from
                // the helper.
                Assert.AreEqual(OpenStatus.Open, simulator.Open(ScopeInstanceType.ScopeInstanceType_Labscope));
                simulator.StartRecording();
                Assert.IsTrue(simulator.IsRecording(), "start " + start);
                simulator.StopRecording();
            }
            simulator.StopUpdateThread();
        }

        [Test]
        public void TriggerDialogSelectsTheButtonOfTheSelectedSource()
        {
            ScopeSettings settings;
            ScopeHardwareSimulator simulator = RecordedSimulator(out settings);
            // Only the settings are needed here, so the update thread is stopped before the form
            // is built.
            simulator.StopUpdateThread();
            // The trigger list is indexed by TraceId; this makes trace 2's trigger the selected
            // one.
            settings.Triggers.SelectedTrigger = settings.Triggers[new TraceId(2)];

            using (TriggerFormLS form = new TriggerFormLS(true))
            {
                // The colours are set before ScopeSettings, and the selected-button check below
                // depends on the form having applied those settings.
                form.ColorSettings = new ColorSettingsFactory(ScopeHardwareType.ScopeHardwareType_Simulator).GetColorSettings(ColorScheme.DefaultStandard);
                form.ScopeSettings = settings;

                // Find with true also searches nested controls; if the name is missing, indexing
                // [0] throws, which fails the test.
                SelectedButton trace2 = (SelectedButton)form.Controls.Find("trace2Button", true)[0];
                // A button counts as shown selected when its BackColor equals its
                // SelectedBackColor.
                Assert.AreEqual(trace2.SelectedBackColor, trace2.BackColor, "shown selected");
            }
        }

        [Test]
        public void SetupAndManualThresholdDialogsReadTheirButtonImages()
        {
            // As ScopeControl.ShowSetupForm and ShowTraceManualThresholdForm create them.
            using (SetupForm setup = new SetupForm(ScopeHardwareType.ScopeHardwareType_Simulator))
            using (ManualThresholdForm threshold = new ManualThresholdForm(true))
            {
                // A non-null Image means each dialog loaded its button image while it was being
                // constructed.
                Assert.IsNotNull(((Button)setup.Controls.Find("changePolarityPositive", true)[0]).Image);
                Assert.IsNotNull(((Button)threshold.Controls.Find("increaseThresholdButton", true)[0]).Image);
            }
        }

        [Test]
        public void SingleFrameFileRoundTrip()
        {
            ScopeSettings settings;
            ScopeHardwareSimulator simulator = RecordedSimulator(out settings);
            // The recorded points are captured before the write, so they can be compared with what
            // the file plays back.
            float[] recorded = simulator.GetWaveforms(GetWaveformReadType.GetWaveformReadType_Default)[0].Points;

            ScopeData writer = new ScopeData();
            writer.ScopeDataPlayback = simulator;
            string file = Path.Combine(m_dir, "frame.vss");
            Assert.IsTrue(writer.WriteSingleFrameData(file, "2012", "Make", "Model", "idle", settings));

            ScopeData reader = new ScopeData();
            // The reader has no playback source, so its settings and waveforms can only come from
            // the file.
            reader.ScopeDataPlayback = null;
            ScopeSettings read = reader.ReadSingleFrameData(file);

            Assert.IsNotNull(read);
            Assert.AreEqual(ScopeType.ScopeType_LabScope, read.ScopeType);
            Assert.AreEqual(settings.Traces.Count, read.Traces.Count);
            Assert.AreEqual(settings.Traces[0].Probe.Type, read.Traces[0].Probe.Type);
            Assert.AreEqual(settings.Traces[0].Scale.FullScaleValue, read.Traces[0].Scale.FullScaleValue);
            // AreSame checks reference identity: the read Sweep must be the very object stored in
            // Sweeps under that name, and an equal copy would fail.
            Assert.AreSame(read.Sweeps[settings.Sweep.Name], read.Sweep, "the selected sweep is tied to the sweep list");
            // In the same way, the trace's probe must be the instance found in Probes under its
            // type.
            Assert.AreSame(read.Traces[0].Probe, read.Probes[read.Traces[0].Probe.Type], "the trace probe is tied to the probe list");

            string year, make, model;
            reader.GetVehicleInfo(out year, out make, out model);
            Assert.AreEqual("2012", year);
            Assert.AreEqual("Make", make);

            float[] played = reader.GetWaveforms(GetWaveformReadType.GetWaveformReadType_Default)[0].Points;
            // NUnit's AreEqual compares arrays element by element, so every played sample must
            // match the recorded one.
            Assert.AreEqual(recorded, played);
            simulator.StopUpdateThread();
        }

        [Test]
        public void MissingOrBadFrameFileReadsAsNoSettings()
        {
            string bad = Path.Combine(m_dir, "bad.vss");
            File.WriteAllText(bad, "not a scope file");

            // A missing file and a file with non-scope text must both give null rather than throw.
            Assert.IsNull(new ScopeData().ReadSingleFrameData(Path.Combine(m_dir, "missing.vss")));
            Assert.IsNull(new ScopeData().ReadSingleFrameData(bad));
        }

        [Test]
        public void ConfigurationLoadsTheShippedScopeConfig()
        {
            // The singleton reads its configuration with XDG_CONFIG_HOME pointing at the scratch
            // folder set in OneTimeSetUp.
            IScopeConfiguration configuration = ScopeConfiguration.Instance;

            bool allInOne;
            int rows, columns;
            configuration.GetLayoutSettings(out allInOne, out rows, out columns);
            // The expected shipped layout is one all-in-one view of 1 row by 1 column, with the
            // grid shown.
            Assert.IsTrue(allInOne);
            Assert.AreEqual(1, rows);
            Assert.AreEqual(1, columns);
            Assert.IsTrue(configuration.GetDisplaySetting(DisplaySetting.DisplaySetting_Grid));
        }

        [Test]
        public void SimulatorIsNoModuleBeforeSettings()
        {
            // No ScopeSettings are assigned, and in that state IsModuleHardwareType must return
            // false.
            ScopeHardwareSimulator simulator = new ScopeHardwareSimulator();
            Assert.IsFalse(simulator.IsModuleHardwareType());
            simulator.StopUpdateThread();
        }

        [Test]
        public void SimulatorFindsTheSmallestScaleHoldingTheSignal()
        {
            ScopeSettings settings;
            ScopeHardwareSimulator simulator = RecordedSimulator(out settings);
            // Every scale is marked supported, so FindBestScale may choose from all of them.
            foreach (TraceScale scale in settings.Traces[0].Probe.Scales)
            {
                scale.IsSupported = true;
            }

            float min, max;
            TraceScale best = simulator.FindBestScale(new TraceId(1), out min, out max);

            // The peak is the larger magnitude of the two limits; for example, min -0.8 and max
            // 0.6 give a peak of 0.8.
            double peak = Math.Max(Math.Abs(min), Math.Abs(max));
            Assert.GreaterOrEqual(best.FullScaleValue, peak);
            // No scale that can hold the peak may be smaller than the one chosen, so the chosen
            // scale is the smallest that fits.
            foreach (TraceScale scale in settings.Traces[0].Probe.Scales)
            {
                if (scale.FullScaleValue >= peak)
                {
                    Assert.GreaterOrEqual(scale.FullScaleValue, best.FullScaleValue);
                }
            }
            simulator.StopUpdateThread();
        }

        [Test]
        public void SavingOverALargerFileWritesOnlyTheNewContent()
        {
            ScopeSettings settings;
            ScopeHardwareSimulator simulator = RecordedSimulator(out settings);
            ScopeData writer = new ScopeData();
            writer.ScopeDataPlayback = simulator;
            string file = Path.Combine(m_dir, "saved-twice.vss");
            string fresh = Path.Combine(m_dir, "saved-once.vss");
            // The all-frames file is written first to the same path that is overwritten next.
            Assert.IsTrue(writer.WriteAllFramesData(file, "2012", "Make", "Model", "all frames", settings));

            // The one-frame save over the existing file must match a fresh one-frame save byte for
            // byte; a tail left over from the larger file would make the byte arrays differ.
            Assert.IsTrue(writer.WriteSingleFrameData(file, "2012", "Make", "Model", "one frame", settings));
            Assert.IsTrue(writer.WriteSingleFrameData(fresh, "2012", "Make", "Model", "one frame", settings));

            Assert.AreEqual(File.ReadAllBytes(fresh), File.ReadAllBytes(file));
            simulator.StopUpdateThread();
        }

        [Test]
        public void FiringOrderWithoutSpacesGivesEachCylinderItsPosition()
        {
            Ignition ignition = new Ignition();
            // Each character is one cylinder: 1,5,3,6,2,4 sit at 0-based positions 0 to 5.
            ignition.FiringOrder = "153624";

            // Tracing the order, cylinder 5 is the second character, at index 1, and cylinder 4 is
            // the last, at index 5.
            Assert.AreEqual(1, ignition.GetFiringOrderCylinderIndex(5));
            Assert.AreEqual(5, ignition.GetFiringOrderCylinderIndex(4));
        }

        [Test]
        public void WasteSparkLeavesEnabledTracesOn()
        {
            ScopeSettings settings;
            ScopeHardwareSimulator simulator = RecordedSimulator(out settings, ScopeType.ScopeType_IgnitionScope);
            simulator.StopUpdateThread();
            // Both traces are enabled before the snapshot, so the previous and current settings
            // differ only in the ignition type set afterwards.
            settings.Traces[0].Enabled.Value = true;
            settings.Traces[1].Enabled.Value = true;
            // The copy constructor takes the "before" state that the change event compares
            // against.
            ScopeSettings previous = new ScopeSettings(settings);
            settings.Ignition.IgnitionType = Ignition.Type.WasteSpark;

            new ChangeTraceEnabled().IgnitionTypeChangeEvent(null, new ScopeSettingsChangeEventArgs(false, settings, previous));

            // After the switch to waste spark, trace 2 must still be enabled.
            Assert.IsTrue(settings.Traces[1].Enabled.Value);
        }

        /// <summary>
        /// Lab scope settings with traces 1 and 2 enabled, at a sweep with the given limits.
        /// </summary>
        private static ScopeSettings SettingsWithLimits(int maxFilters, int maxPeakDetects)
        {
            ScopeSettings settings;
            // Only the settings are kept; the simulator is discarded once its thread is stopped.
            RecordedSimulator(out settings).StopUpdateThread();
            // A 0.001 s sweep whose filter and peak-detect limits come from the caller.
            settings.Sweep = new Sweep(0.001) { MaxNumberOfFilters = maxFilters, MaxNumberOfPeakDetects = maxPeakDetects };
            settings.Traces[0].Enabled.Value = true;
            settings.Traces[1].Enabled.Value = true;
            return settings;
        }

        [Test]
        public void FilterTurnedOnPastItsLimitIsStoredDisabled()
        {
            // The limit is one filter, and trace 1 already uses it, so turning on trace 2 goes
            // past the limit.
            ScopeSettings settings = SettingsWithLimits(1, 4);
            settings.Traces[0].Filter.Value = TraceFilter.FilterStatus.On;
            // Modal OK dialogs are turned off so none can block the run; the finally block
            // restores this static flag even if Execute throws.
            ScopeMessageBox.DisplayModalOKDialogs = false;
            try
            {
                // The same settings object serves as both the new and the previous settings;
                // TraceId(2) is the trace being changed.
                new ChangeTraceFilter().Execute(new TraceFilter(TraceFilter.FilterStatus.On), new ScopeSettingsChangeEventArgs(false, settings, settings, new TraceId(2)));
            }
            finally
            {
                ScopeMessageBox.DisplayModalOKDialogs = true;
            }

            // Going past the limit must store Disabled, not On or Off.
            Assert.AreEqual(TraceFilter.FilterStatus.Disabled, settings.Traces[1].Filter.Value);
        }

        [Test]
        public void SweepBelowTheLimitsDisablesActiveFiltersAndPeakDetects()
        {
            // Limits of zero put any active filter or peak detect over the limit.
            ScopeSettings settings = SettingsWithLimits(0, 0);
            settings.Traces[0].Filter.Value = TraceFilter.FilterStatus.On;
            settings.Traces[1].PeakDetect.Value = TracePeakDetect.PeakDetectStatus.On;
            // One set of args, naming trace 1, goes to both commands; the peak-detect check on
            // trace 2 shows that a sweep change acts on traces other than the one named.
            ScopeSettingsChangeEventArgs args = new ScopeSettingsChangeEventArgs(false, settings, settings, new TraceId(1));

            new ChangeTraceFilter().OnSweepChangeEvent(null, args);
            new ChangeTracePeakDetect().OnSweepChangeEvent(null, args);

            Assert.AreEqual(TraceFilter.FilterStatus.Disabled, settings.Traces[0].Filter.Value);
            Assert.AreEqual(TracePeakDetect.PeakDetectStatus.Disabled, settings.Traces[1].PeakDetect.Value);
        }

        [Test]
        public void SimulatorSendsAWaveformWhenTheDelayedTriggerSearchPassesTheBufferEnd()
        {
            ScopeSettings settings;
            ScopeHardwareSimulator simulator = RecordedSimulator(out settings);
            // A level the 1 V peak of trace 1's sine never reaches, and half a sweep of delay,
            // searched from the last point of the buffer.
            settings.Triggers.SelectedTrigger.Level.Value = 1.5;
            // A delay of half the sweep duration, in seconds.
            settings.Triggers.SelectedTrigger.Delay.Value = settings.Sweep.Seconds / 2;
            // Size minus 1 is the last valid buffer index, so the delayed search begins at the
            // very end of the buffer.
            simulator.BufferPosition = new BufferPosition(simulator.BufferSize.Value - 1);
            WaveformUpdateEventArgs update = null;
            ManualResetEvent raised = new ManualResetEvent(false);
            // A waveform must still be delivered, with DisplayTriggerFound false because the level
            // is never crossed.
            simulator.OnUpdateWaveformValues += (sender, e) => { update = e; raised.Set(); };

            simulator.RequestUpdateWaveformValues();

            Assert.IsTrue(raised.WaitOne(5000), "no waveform");
            Assert.IsFalse(update.Waveforms.DisplayTriggerFound);
            simulator.StopUpdateThread();
        }

        [Test]
        public void PresetButtonWiderThanThePanelStaysInsideIt()
        {
            using (Panel panel = new Panel())
            {
                // The panel is 100 pixels wide, much narrower than the item's text.
                panel.Size = new System.Drawing.Size(100, 200);
                DortaTro.Interfaces.CommonControls.MockSingleItemCommand command = new DortaTro.Interfaces.CommonControls.MockSingleItemCommand(panel);

                command.SetItems(new[] { new DortaTro.Interfaces.CommonControls.SelectionItem("A preset name far wider than the panel", 1) });

                // The first control's Left must be smaller than the panel width, so the button
                // starts inside the panel.
                Assert.Less(panel.Controls[0].Left, panel.Width);
            }
        }

        [Test]
        public void TraceDialogOpensWhereLastClosedAndKeepsTheUsersMove()
        {
            ScopeSettings settings;
            RecordedSimulator(out settings).StopUpdateThread();
            // Stores a centre at 30% across and 30% down for the "TraceForm" key, which the form
            // reads when it opens.
            ScopeConfiguration.Instance.SetFormCenterLocationPercent("TraceForm", 30, 30);

            using (TraceForm form = new TraceForm(true, ScopeHardwareType.ScopeHardwareType_Simulator))
            {
                form.ColorSettings = new ColorSettingsFactory(ScopeHardwareType.ScopeHardwareType_Simulator).GetColorSettings(ColorScheme.DefaultStandard);
                form.ScopeSettings = settings;
                form.Show();
                // DoEvents lets the form handle the messages from Show, including its positioning,
                // before Left is checked.
                Application.DoEvents();
                // Expected Left is 30% of the screen width minus half the form width; for example,
                // a 1920-wide screen and a 400-wide form give 576 - 200 = 376.
                Assert.AreEqual((int)(30.0 * Screen.GetBounds(form).Width / 100 - form.Width / 2), form.Left, "opens at the stored centre");

                // The user drags the dialog; a later layout pass (new settings, a rebuilt page) keeps it there.
                form.Location = new System.Drawing.Point(40, 30);
                // Forces a layout pass, which must not move the form back to the stored centre.
                form.PerformLayout();
                Assert.AreEqual(new System.Drawing.Point(40, 30), form.Location);
            }
        }

        [Test]
        public void SuspendWhileTheCursorDialogIsOpenClosesIt()
        {
            ScopeSettings settings;
            RecordedSimulator(out settings).StopUpdateThread();

            using (SettingsToolStrip strip = new SettingsToolStrip())
            using (System.Windows.Forms.Timer suspend = new System.Windows.Forms.Timer())
            {
                // The settings are assigned before the dialog is shown.
                strip.ScopeSettings = settings;
                // As ScopeControl.HandlePowerMode does on suspend, while the dialog is shown.
                suspend.Interval = 200;
                // The timer stops itself first, so the removal runs only once, on the UI thread.
                suspend.Tick += (sender, e) => { suspend.Stop(); strip.RemoveModelessCursorForm(); };
                suspend.Start();

                // The test passes as long as showing the dialog while it gets removed throws
                // nothing.
                Assert.DoesNotThrow(() => strip.ShowModelessCursorForm());
            }
        }

        [Test]
        public void FrameFileWithALongDescriptionReadsBack()
        {
            ScopeSettings settings;
            ScopeHardwareSimulator simulator = RecordedSimulator(out settings);
            ScopeData writer = new ScopeData();
            writer.ScopeDataPlayback = simulator;
            string file = Path.Combine(m_dir, "long-description.vss");
            // 500 characters, as many as the description box takes; each '&' is saved as "&amp;".
            string description = string.Concat(System.Linq.Enumerable.Repeat("R&D ", 125));
            Assert.IsTrue(writer.WriteSingleFrameData(file, "2012", "Make", "Model", description, settings));

            ScopeData reader = new ScopeData();
            Assert.IsNotNull(reader.ReadSingleFrameData(file));
            // The header text read back must end with the vehicle block's closing tag followed by
            // "@@", so the long description did not cut the header short.
            StringAssert.EndsWith("</Vehicle>@@", reader.ReadHeader(file));
            simulator.StopUpdateThread();
        }

        [Test]
        public void RasterSpacingBarOfTraceTwoUsesItsOwnFullScale()
        {
            ScopeSettings settings;
            RecordedSimulator(out settings, ScopeType.ScopeType_IgnitionScope).StopUpdateThread();
            // A raster sweep, which is the setting this test checks the raster spacing bar under.
            settings.Sweep = new Sweep(Sweep.SweepType.Ignition_Raster_5ms);
            // Picks the first of trace 2's scales whose full scale differs from trace 1's, so a
            // bar computed from trace 1's scale would land somewhere else.
            foreach (TraceScale scale in settings.Traces[1].Probe.Scales)
            {
                if (scale.FullScaleValue != settings.Traces[0].Scale.FullScaleValue)
                {
                    settings.Traces[1].Scale = scale;
                    break;
                }
            }
            // Half of trace 2's own full scale puts its bar halfway up.
            settings.Traces[1].RasterSpacing.Value = settings.Traces[1].Scale.FullScaleValue / 2;

            using (TraceForm form = new TraceForm(true, ScopeHardwareType.ScopeHardwareType_Simulator))
            {
                form.ColorSettings = new ColorSettingsFactory(ScopeHardwareType.ScopeHardwareType_Simulator).GetColorSettings(ColorScheme.DefaultStandard);
                // A 400-pixel graph height is the base for the expected bar value.
                form.GraphSize = new System.Drawing.Size(400, 400);
                form.ScopeSettings = settings;

                // Half of trace 2's own full scale on a 400-pixel graph gives 200.
                Assert.AreEqual(200, ((PercentageScrollBar)form.Controls.Find("trace2RasterSpacingScrollBar", true)[0]).Value);
            }
        }

        /// <summary>
        /// Settings commands that only record the names of the calls made.
        /// </summary>
        private class SettingsCommandsRecorder : System.Runtime.Remoting.Proxies.RealProxy
        {
            /// <summary>
            /// Method names in the order the calls arrive.
            /// </summary>
            public readonly System.Collections.Generic.List<string> Calls = new System.Collections.Generic.List<string>();

            /// <summary>
            /// The proxy stands in for the settings command interface.
            /// </summary>
            public SettingsCommandsRecorder() : base(typeof(Dortatro.Scope.Business.Interfaces.IScopeBusinessSettingsCommands)) { }

            /// <summary>
            /// Records the method name and returns a message with a null return value and no out
            /// arguments, so the call completes without doing anything more.
            /// </summary>
            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                System.Runtime.Remoting.Messaging.IMethodCallMessage call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                Calls.Add(call.MethodName);
                return new System.Runtime.Remoting.Messaging.ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Test]
        public void IgnitionTriggerLevelBarRaisedWithItsUpArrowSendsTheLevel()
        {
            ScopeSettings settings;
            RecordedSimulator(out settings, ScopeType.ScopeType_IgnitionScope).StopUpdateThread();
            SettingsCommandsRecorder commands = new SettingsCommandsRecorder();

            using (TriggerFormIS form = new TriggerFormIS(true))
            {
                // The transparent proxy is cast to the interface, so every command the form sends
                // ends up in Invoke.
                form.SettingsCommands = (Dortatro.Scope.Business.Interfaces.IScopeBusinessSettingsCommands)commands.GetTransparentProxy();
                form.GraphSize = new System.Drawing.Size(400, 400);
                form.ScopeSettings = settings;
                // The level scroll bar is looked up by name; its ArrowUpArea gives the point
                // clicked below.
                PercentageScrollBar bar = (PercentageScrollBar)form.Controls.Find("levelScrollBar", true)[0];

                // The user clicks the bar's up arrow.
                typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(bar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, bar.ArrowUpArea.X + 1, bar.ArrowUpArea.Y + 1, 0) });

                // Clicking the up arrow must send SetTriggerLevel through the commands.
                Assert.Contains("SetTriggerLevel", commands.Calls);
            }
        }

        [Test]
        public void DeactivatingTheModuleKeepsTheCursorDialogOpen()
        {
            ScopeSettings settings;
            RecordedSimulator(out settings).StopUpdateThread();
            // Set inside the timer handler and checked only after the using block ends.
            bool shownAfterReactivation = false;

            using (SettingsToolStrip strip = new SettingsToolStrip())
            using (System.Windows.Forms.Timer host = new System.Windows.Forms.Timer())
            {
                strip.ScopeSettings = settings;
                // As ScopeControl.ScopeController_OnActivationStatusChange does while the dialog is shown.
                int tick = 0;
                // Two ticks 200 ms apart: the first deactivates the module, the second reactivates
                // it and checks the dialog.
                host.Interval = 200;
                host.Tick += (sender, e) =>
                {
                    // On the first tick only the deactivation runs, and the handler returns.
                    if (++tick == 1)
                    {
                        strip.ActivationStatusChange(false);
                        return;
                    }
                    // On the second tick the timer is stopped first, so the handler cannot run a
                    // third time.
                    host.Stop();
                    strip.ActivationStatusChange(true);
                    // Application.OpenForms lists every open form; the flag is set if any
                    // CursorForm among them is visible.
                    foreach (Form form in Application.OpenForms)
                    {
                        shownAfterReactivation |= form is Dortatro.Scope.Presentation.Scope.Cursor.CursorForm && form.Visible;
                    }
                    // Removes the dialog once the check is done.
                    strip.RemoveModelessCursorForm();
                };
                host.Start();

                // Opens the cursor dialog; the timer ticks above act on it while it is open.
                strip.ShowModelessCursorForm();
            }

            // True only if the cursor dialog was still open and visible after deactivation
            // followed by reactivation.
            Assert.IsTrue(shownAfterReactivation);
        }
    }
}
