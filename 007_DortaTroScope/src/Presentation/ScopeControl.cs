using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Dortatro.Scope.Presentation;
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Interfaces;
using Dortatro.Scope.Presentation.Interfaces;
using Dortatro.Scope.Presentation.Scope;
using Dortatro.Scope.Presentation.Scope.Sweep;
using Dortatro.Scope.Presentation.Scope.Trace;
using Dortatro.Scope.Presentation.Scope.Trigger;
using Dortatro.Scope.Presentation.Properties;
using DortaTro.Interfaces.Host;

namespace Dortatro.Scope.Presentation
{
    using global::TALTANOR.PrintService.Interface;
    using Microsoft.Win32;

    public class ScopeControl : UserControl,
                                IScopePresentation,
                                IScopePresentationCommands, IScopePresentationPlaybackCommands
    {

#region member_variables
        /// <summary>
        /// Vertical division count handed to frameControl, settingsToolStrip and the trace and
        /// scale dialogs. Nothing in this class assigns it after the initializer, so every consumer
        /// sees the same value.
        /// </summary>
        private int  numberOfVeriticalDivisions = 10;
        /// <summary>
        /// Default horizontal division count. The ScopeSettings setter replaces it on frameControl
        /// with the cylinder count for ignition parade sweeps and restores this value for every
        /// other sweep.
        /// </summary>
        private int numberOfHorizontalDivisions = NumberHorizontalDivisions;

        /// <summary>
        /// Timestamp of the newest playback status applied. UpdatePlaybackStatus discards any event
        /// stamped earlier, so a status delivered late by BeginInvoke cannot roll the tool strip
        /// back to an older state.
        /// </summary>
        private DateTime lastPlaybackStatusTimeStamp;

        // Business layer properties
        private IScopePresentationPlaybackCommands playbackCommands;
        /// <summary>
        /// Set only through the ScopeBusiness setter. Saving, zooming, the buffer-size properties
        /// and most dialogs dereference it directly. Only the record, play and request methods
        /// check it for null first.
        /// </summary>
        private IScopeBusiness scopeBusiness;

        // Model layer
        private ScopeSettings scopeSettings;

        // UI properties
        private ColorSettings colorSettings;
        /// <summary>
        /// Drawing order of the traces. UpdateScopeSettings updates it with the trace that caused a
        /// change before the new settings are applied, and the ScopeSettings setter hands the same
        /// instance to frameControl each time.
        /// </summary>
        private TraceZOrder traceZOrder = new TraceZOrder(new TraceList());
        /// <summary>
        /// Drawing order of the cursors. It is resynchronized with the cursors in every new
        /// ScopeSettings before frameControl receives it.
        /// </summary>
        private CursorZOrder cursorZOrder = new CursorZOrder();
        /// <summary>
        /// Buffer index the zoom window is centred on. RequestWaveform shifts it by the same
        /// distance as the playback position moves, UpdateWaveformData pulls it back into view, and
        /// Zoom replaces the whole object with the one it is given.
        /// </summary>
        private BufferPosition zoomFocusPosition = new BufferPosition(0);
        /// <summary>
        /// When true, the next ZoomOut or first opening of the zoom form skips stepping and goes
        /// straight to fully zoomed out, with the focus at half the buffer. UpdatePlaybackStatus
        /// sets it back to true on every status that reports recording.
        /// </summary>
        private bool forceFirstZoomToZoomOut = true;
        /// <summary>
        /// Follows the recording state. While true, a partial waveform update is merged into
        /// lastWaveforms. While false, each update replaces the displayed list outright.
        /// </summary>
        private bool mergePartialWaveforms = true;
        /// <summary>
        /// The waveform list currently displayed and the base that partial updates merge into. It
        /// is cleared when recording starts, when neither recording nor playing is possible, and by
        /// CleanupWaveForm.
        /// </summary>
        private WaveformList lastWaveforms = null;
        /// <summary>
        /// True when the selected trigger has a source other than None. The value is recomputed on
        /// each ScopeSettings assignment and passed to WaveformsUpdate when partial waveforms are
        /// merged.
        /// </summary>
        private bool isTriggered = false;
        /// <summary>
        /// Units used by setup-side views (the settings tool strip, trace and scale forms). They
        /// are read from configuration in the constructor and written back by the property setter.
        /// </summary>
        private ShowUnits showTraceScaleSetupAs;
        /// <summary>
        /// Units used by the plot itself, kept separately from the setup units and persisted under
        /// their own configuration key.
        /// </summary>
        private ShowUnits showTraceScaleDisplayAs;
        /// <summary>
        /// Starts as Unknown. The hardware switcher event and UpdateScopeSettings update it. It
        /// selects the color factory, the configuration file extension, whether the power-off
        /// button exists, and constructor arguments for several dialogs.
        /// </summary>
        private ScopeHardwareType hardwareType = ScopeHardwareType.ScopeHardwareType_Unknown;

        /// <summary>
        /// Persistent store for grid, layout, unit and save-directory settings, taken from
        /// ScopeConfiguration.Instance in the constructor.
        /// </summary>
        private IScopeConfiguration configuration;

        // UI components
        private DescriptionForm descriptionForm = null;
        /// <summary>
        /// The modeless zoom window. UpdateZoomFormVisibilityAndOwner switches its owner and
        /// visibility as activation changes, and ZoomForm_FormClosed resets it to null when the
        /// user closes it.
        /// </summary>
        private ZoomForm zoomForm = null;

        private const int ToolStripContainerVerticalSpace = 0;
        /// <summary>
        /// Height that BottomToolStripResize forces onto the bottom panel each time that panel
        /// resizes.
        /// </summary>
        private const int BottomToolStripPanelHeight = 54;

        /// <summary>
        /// Latest activation state from the controller. It decides whether the zoom form is shown
        /// owned by this control.
        /// </summary>
        private bool isActivated = false;
        /// <summary>
        /// Latest meter state. Only ManualSnapshot matters here: it keeps the zoom form visible
        /// while the control is not activated.
        /// </summary>
        private DortaTro.Interfaces.DaqDisplay.MeterState meterState;

        private const int NumberHorizontalDivisions = 10;
        /// <summary>
        /// Set by CleanupWaveForm when a waveform is already queued for the UI thread.
        /// UpdateWaveformData then skips exactly one delivery and clears the flag.
        /// </summary>
        private bool dropNextWaveform = false;
        /// <summary>
        /// Set on the worker thread just before a waveform is queued with BeginInvoke and cleared
        /// once the UI thread has handled it. CleanupWaveForm reads it to detect a queued waveform.
        /// </summary>
        private bool pendingWaveform = false;

        /// <summary>
        /// Selects the save directory key in configuration and is passed to frameControl for viewer
        /// restriction. Assigning ComponentTestScope also hides the detail panel.
        /// </summary>
        private ScopeInstanceType instanceType = ScopeInstanceType.ScopeInstanceType_Unknown;

        /// <summary>
        /// Chosen by each save entry point before SaveFile runs. SaveFile uses it to pick the
        /// dialog filter, default extension and business save method, and SaveScopeData uses it to
        /// decide whether a progress bar is shown.
        /// </summary>
        private DefaultExtType defaultExtType = DefaultExtType.vss;
        /// <summary>
        /// File name part of the last save target, filled by GetErrorSavedFileName and shown in the
        /// error and recovery messages.
        /// </summary>
        private string errorSavdFileName = string.Empty;
        /// <summary>
        /// Directory part of the last save target, split off by GetErrorSavedFileName.
        /// </summary>
        private string filePath = string.Empty;
        /// <summary>
        /// Copied from the latest accepted playback status.
        /// </summary>
        private bool isPlaying;
        /// <summary>
        /// Copied from the latest accepted playback status. It controls waveform padding, the zoom
        /// clamp, factory preset reloads and the preference form's recording flag.
        /// </summary>
        private bool isRecording;

        // UI Forms
        private PreferenceForm preferenceForm = null;
        /// <summary>
        /// Like the other dialog fields, this is created by its Show method, shown modally, then
        /// disposed and set to null. The null-and-Disposed checks elsewhere therefore reach a form
        /// only while its dialog is open.
        /// </summary>
        private TraceForm traceForm = null;
        private TraceProbeForm traceProbeForm = null;
        private TraceScaleForm traceScaleForm = null;
        private ManualThresholdForm manualThresholdForm = null;
        private SweepForm sweepForm = null;
        private ViewForm viewForm = null;
        /// <summary>
        /// Tab the view form was left on, recorded after the dialog closes.
        /// </summary>
        private ViewTabs viewTab = ViewTabs.Display;
        private TriggerFormLS triggerFormLS = null;
        private TriggerFormIS triggerFormIS = null;
        private SetupForm setupForm = null;
        /// <summary>
        /// Tab the setup form was left on, recorded after the dialog closes.
        /// </summary>
        private SetupTabs setupTab = SetupTabs.Units;
        /// <summary>
        /// Tab the trace form was left on, recorded after the dialog closes.
        /// </summary>
        private TraceTabs traceTabs = TraceTabs.Trace_1;
        private CylinderForm cylinderForm = null;
        private FiringOrderForm firingOrderForm = null;
        private AboutForm aboutBox = null;
        /// <summary>
        /// Progress box that exists only while a save runs.
        /// ScopeData_OnOnSaveAllFramesProgressPercent checks it for null, so progress that arrives
        /// outside a save is dropped.
        /// </summary>
        private ScopeMessageBox tempSaveFileMsgBox;
        /// <summary>
        /// Progress box that exists only while scopeBusiness.Zoom runs.
        /// ScopeHardware_OnZoomProgressPercent checks it for null before forwarding a percentage.
        /// </summary>
        private ScopeMessageBox tempZoomMsgBox;

        // Command Bar
        private ILegacyCommandManager cmdManager = null;
        /// <summary>
        /// Command bar context the buttons are added to and removed from. The breadcrumb trail also
        /// uses it, so it has to be set before UpdateLoadSettings builds the buttons.
        /// </summary>
        private int contextKey;

        /// <summary>
        /// Values match the trace form's tab indices, which ShowTracesForm casts straight into this
        /// enum.
        /// </summary>
        private enum TraceTabs
        {
            Trace_1 = 0,
            Trace_2,
            Trace_3,
            Trace_4
        }

        /// <summary>
        /// Values match the view form's tab indices, which are cast into this enum when the view
        /// dialog closes.
        /// </summary>
        private enum ViewTabs
        {
            Display = 0,
            Layout,
            Units
        }

        /// <summary>
        /// Values are cast to int and used as the setup form's selected tab index.
        /// </summary>
        public enum SetupTabs
        {
            Units = 0,
            Snapshot,
            Ignition
        }

        /// <summary>
        /// Member names double as file extensions, because SaveFile sets DefaultExt from
        /// ToString(). Renaming a member changes the extension written to disk.
        /// </summary>
        public enum DefaultExtType
        {
            v2c = 0,
            vsc,
            vss,
            vsm,
            vsp
        }

        /// <summary>
        /// Each command object is kept so its Executed handler can be detached and the command
        /// removed from the command bar later.
        /// </summary>
        private ILegacyCommand cmdConfiguration = null;
        private ILegacyCommand cmdDataDisplay = null;
        private ILegacyCommand cmdCursors = null;
        private ILegacyCommand cmdRefresh = null;
        private ILegacyCommand cmdFile = null;
        private ILegacyCommand cmdPrint = null;
        private ILegacyCommand cmdPowerOff = null;
        /// <summary>
        /// Image keys the command manager uses for the button icons.
        /// </summary>
        private const string ImageKeyConfigurationButton = "setup";
        private const string ImageKeyDataDisplayButton = "view_data";
        private const string ImageKeyCursorsButton = "cursors";
        private const string ImageKeyRefreshButton = "refresh";
        private const string ImageKeyFileButton = "file";
        private const string ImageKeyPrintButton = "print";
        private const string ImageKeyPowerOffButton = "power_off";
        /// <summary>
        /// Identifiers passed to AddCommand, one per button.
        /// </summary>
        private const string CommandIdConfigurationButton = "CommandIdConfigurationButton";
        private const string CommandIdDataDisplayButton = "CommandIdDataDisplayButton";
        private const string CommandIdCursorsButton = "CommandIdCursorsButton";
        private const string CommandIdRefreshButton = "CommandIdRefreshButton";
        private const string CommandIdFileButton = "CommandIdFileButton";
        private const string CommandIdPrintButton = "CommandIdPrintButton";
        private const string CommandIdPowerOffButton = "CommandIdPowerOffButton";

        // Print
        private Bitmap screenCapture = null;
        /// <summary>
        /// Set by PrintPage to the opposite of the entire-screen choice. It tells
        /// PrintDocument_PrintPage whether to frame the capture with a title and a vehicle header.
        /// </summary>
        private bool printHeaderFooter = false;
        /// <summary>
        /// May stay null. Both breadcrumb update methods do nothing when it is missing.
        /// </summary>
        BreadcrumbTrailManager breadcrumbTrailManager;
        /// <summary>
        /// Breadcrumb text compared against the preset node names and preset file extensions to
        /// decide whether a probe or sweep change should rewrite the trail.
        /// </summary>
        private string currentBreadcrumbTrail = string.Empty;

        // Designer components
        private IContainer components = null;
        /// <summary>
        /// Spacer in the top panel. SetToolStripFillSize gives it the width the four tool strips
        /// leave over.
        /// </summary>
        private ToolStrip toolStripFill;
        private ToolStripContainer toolStripContainer;
        private FrameControl frameControl;
        private SettingsToolStrip settingsToolStrip;
        private ViewToolStrip viewToolStrip;
        private Preferences preferences;
        private CommandToolStrip commandToolStrip;
        private PlaybackToolStrip playbackToolStrip;
#endregion member_variables

#region constructor

        /// <summary>
        /// Builds the child controls, reads persisted display, unit and layout settings into them,
        /// wires this control in as their command interface, computes the initial color settings
        /// and subscribes to plot-size, panel-resize and color-scheme events.
        /// </summary>
        public ScopeControl()
        {
            // Every later statement touches a child control, so the designer setup has to come
            // first.
            InitializeComponent();
            SetToolStripFillSize();

            toolStripContainer.BottomToolStripPanel.BackColor = Color.Black;

            // Command Bar service
            cmdManager = (ILegacyCommandManager) ServiceBroker.GetService(typeof(ILegacyCommandManager));

            // set the UI default values
            configuration = ScopeConfiguration.Instance;
            numberOfHorizontalDivisions = NumberHorizontalDivisions;

            // Configuration stores the unit choice as an int, so it is cast back to ShowUnits here
            // and cast to int again when the setter saves it.
            showTraceScaleSetupAs = (ShowUnits)configuration.GetDisplayUnitsSetting(DisplayUnitsSettings.DisplayUnitsSettings_Setup);
            settingsToolStrip.ShowTraceScaleSetupAs = showTraceScaleSetupAs;

            if (traceForm != null && ! traceForm.Disposed)
            {
                traceForm.ShowTraceScaleSetupAs = showTraceScaleSetupAs;
            }

            showTraceScaleDisplayAs = (ShowUnits)configuration.GetDisplayUnitsSetting(DisplayUnitsSettings.DisplayUnitsSettings_Display);
            frameControl.ShowTraceScaleDisplayAs = showTraceScaleDisplayAs;

            bool allInOne;
            int rows;
            int columns;
            // The persisted all-in-one flag and grid size are applied to the plot before anything
            // draws.
            configuration.GetLayoutSettings(out allInOne, out rows, out columns);
            frameControl.SetRowsColumns(allInOne, rows, columns);

            // The control is passed as both the presentation and the playback command interface.
            // Clicks in any child come back through this class's methods, which relay them to
            // scopeBusiness.
            frameControl.PlaybackCommands = this;
            playbackToolStrip.PlaybackCommands = this;
            settingsToolStrip.PlaybackCommands = this;
            settingsToolStrip.ScopePresentationCommands = this;
            commandToolStrip.PlaybackCommands = this;
            frameControl.ScopePresentationCommands = this;
            viewToolStrip.ScopePresentationCommands = this;
            preferences.ScopePresentationCommands = this;
            commandToolStrip.PresentationCommands = this;
            playbackToolStrip.ScopePresentationCommands = this;
            // Internal calls go through the same interface the children use, so for example
            // DataDisplayButtonExecuted and the zoom form behave the same way as a tool strip
            // button.
            playbackCommands = this;

            frameControl.NumberOfVerticalDivisions = numberOfVeriticalDivisions;
            settingsToolStrip.NumberOfVerticalDivisions = numberOfVeriticalDivisions;

            if (traceForm != null && !traceForm.Disposed)
            {
                traceForm.NumberOfVerticalDivisions = numberOfVeriticalDivisions;
            }

            frameControl.NumberOfHorizontalDivisions = numberOfHorizontalDivisions;

            // update the color settings to reflect the current invert color
            bool invert = frameControl.InvertColors;
            // HandleInvertColors fills colorSettings first, and UpdateColorScheme then rebuilds it
            // and pushes it to frameControl and settingsToolStrip. Refresh is false because the
            // control is not on screen yet.
            HandleInvertColors(invert);
            ColorScheme colorScheme = invert ? ColorScheme.DefaultInverse : ColorScheme.DefaultStandard;
            UpdateColorScheme(colorScheme, false);
            // Handed over after UpdateColorScheme because that method does not update
            // commandToolStrip.
            commandToolStrip.ColorSettings = colorSettings;
            commandToolStrip.ScopePresentationCommands = this;

            // handle the events for this view
            frameControl.OnPlotSizeEvent += new SizeEvent(FrameControlOnPlotSizeEvent);
            toolStripContainer.BottomToolStripPanel.Resize += new EventHandler(BottomToolStripResize);
            commandToolStrip.OnColorSchemeChangeEvent += new CommandToolStrip.ColorSchemeChangeEvent(OnChangeColorSchemeEventHandler);

            // Initialize last timestamp for playback status
            lastPlaybackStatusTimeStamp = DateTime.Now;
        }
#endregion constructor

#region Handle Events       
        /// <summary>
        /// Set by the host while the scope shuts down. While it is true, UpdatePlaybackStatus
        /// leaves the power-off command alone.
        /// </summary>
        public bool IsScopeClosing { get; set; }

        /// <summary>
        /// A scheme change coming from commandToolStrip is applied only while colors are not
        /// inverted. A change from any other sender, such as the view form, is always applied, and
        /// both paths refresh.
        /// </summary>
        protected void OnChangeColorSchemeEventHandler(object sender, ColorScheme colorScheme)
        {
            if (sender == commandToolStrip)
            {
                if (!frameControl.InvertColors)
                {
                    UpdateColorScheme(colorScheme, true);
                }
            }
            else
            {
                UpdateColorScheme(colorScheme, true);
            }
        }

        /// <summary>
        /// Reads the size from frameControl rather than the event arguments, then passes it on.
        /// </summary>
        protected void FrameControlOnPlotSizeEvent(Object graphControl, SizeEventArgs eventArgs)
        {
            Size size = frameControl.PlotSize;
            playbackToolStrip.GraphSize = size;
            if (traceForm != null && !traceForm.Disposed)
            {
                traceForm.GraphSize = size;
            }
        }

        /// <summary>
        /// Keeps the control pinned at the top-left of its parent. Resetting Location raises this
        /// event again with (0,0), which passes the check and ends the recursion. Printing relies
        /// on this origin.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            if ((this.Location.X != 0) || (this.Location.Y != 0))
            {
                this.Location = new Point(0, 0);
            }

            base.OnLocationChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The plot is sized to the content panel as measured before the container itself is
            // resized to the control, and the top spacer is then recomputed for the new width.
            base.OnSizeChanged(e);

            frameControl.Location = new Point(0, 0);
            frameControl.Size = new Size(toolStripContainer.ContentPanel.Size.Width, toolStripContainer.ContentPanel.Size.Height);
            toolStripContainer.Size = new Size(this.Width, this.Height);

            SetToolStripFillSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        //
        // update the color settings for all the related views
        //

        protected void UpdateColorScheme(ColorScheme colorScheme, bool refresh)
        {
            // sheet
            ColorSettingsFactory factory = new ColorSettingsFactory(hardwareType);
            // Color settings depend on both the scheme and hardwareType. The shared field is
            // replaced here, so dialogs opened later pick up the new colors; an open trace form
            // receives them right away.
            colorSettings = factory.GetColorSettings(colorScheme);
            frameControl.ColorSettings = colorSettings;
            settingsToolStrip.ColorSettings = colorSettings;

            // forms
            if (traceForm != null && !traceForm.Disposed)
            {
                traceForm.ColorSettings = colorSettings;
            }

            // Callers pass false while the control is being built and true when a visible change
            // must repaint at once.
            if (refresh)
            {
                Refresh();
            }
        }

        //
        // toolstrip fill
        //
       
        private void BottomToolStripResize(object sender, EventArgs e)
        {
            // The panel height is pinned on every resize. Setting the playback strip's minimum and
            // maximum to the panel size makes it fill the panel exactly.
            toolStripContainer.BottomToolStripPanel.Height = BottomToolStripPanelHeight;
            playbackToolStrip.MaximumSize = new Size(toolStripContainer.BottomToolStripPanel.Size.Width,
                                                     toolStripContainer.BottomToolStripPanel.Size.Height);
            playbackToolStrip.MinimumSize = new Size(toolStripContainer.BottomToolStripPanel.Size.Width,
                                                     toolStripContainer.BottomToolStripPanel.Size.Height);
        }
        #endregion handle events

#region ApplicationEventHandlers
#region IScopeBusinessEventHandlers
        public void ScopeBusiness_OnSaveConfiguration()
        {

            // OBDELIA_M2 saves configurations as v2c files. Every other hardware type, module or not,
            // saves them as vsc files.
            if (hardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2)
            {
                defaultExtType = DefaultExtType.v2c;
            }
            else if (IsModuleHardwareType())
            {
                defaultExtType = DefaultExtType.vsc;
            }
            else
            {
                defaultExtType = DefaultExtType.vsc;
            }
            // SaveFile reads defaultExtType to choose its filter and save method, so the type has
            // to be set before this call.
            SaveFile();
        }
        /// <summary>
        /// Asks for a description, shows a modeless saving box, runs the save through
        /// SaveWithRecovery, then reports either a recovery to a different name or a failure.
        /// Nothing happens when the description dialog is not confirmed with OK.
        /// </summary>
        void SaveScopeData(SaveWithRecoveryDelegate saveDelegate, string filename)
        {
            descriptionForm = new DescriptionForm();
            descriptionForm.ColorSettings = colorSettings;
            // Give the user a chance to enter a description.
            if (descriptionForm.ShowDialog() == DialogResult.OK)
            {
                // Don't display the save file name when the data saving takes place to not confuse the user.
                tempSaveFileMsgBox = new ScopeMessageBox();
                tempSaveFileMsgBox.StartPosition = FormStartPosition.CenterScreen;
                tempSaveFileMsgBox.ShowModeless(null, Dortatro.Scope.Presentation.Properties.Resources.SavingDataMessage, Dortatro.Scope.Presentation.Properties.Resources.SavingDataTitle, MessageBoxIcon.Asterisk);
                // Only multi-frame and snapshot saves get a progress bar. Their progress arrives
                // through ScopeData_OnOnSaveAllFramesProgressPercent while tempSaveFileMsgBox is
                // set.
                if (defaultExtType == DefaultExtType.vsm || defaultExtType == DefaultExtType.vsp)
                {
                    tempSaveFileMsgBox.ShowProgressBar();
                }
                // Repaints before the blocking save so the saving box and the control are drawn,
                // then switches to the wait cursor.
                this.Refresh();
                this.Cursor = Cursors.WaitCursor;

                Exception initialEx = null;
                try
                {
                    // The chosen directory is remembered for this instance type before the save is
                    // tried, so the next dialog opens there even if this save fails.
                    configuration.SetSaveDirectory(instanceType, Path.GetDirectoryName(filename));

                    // Returns the name that was actually written. initialEx carries the first
                    // failure, even when a later alternate name succeeded.
                    string actualFilename = SaveWithRecovery(saveDelegate, filename, descriptionForm.DescriptionText, out initialEx);
                    // A different name means the original failed and an alternate such as
                    // "name(1).ext" was written. The recovery message shows the first error and
                    // the new name.
                    if (actualFilename != filename)
                    {
                        // Saving was successful but with recovery as actual name is different than what user has selected.
                        GetErrorSavedFileName(actualFilename);
                        ShowSavingFileRecoveryMsgBox(ref tempSaveFileMsgBox, filename, initialEx.Message);
                    }
                }
                catch
                {
                    // Reached when all attempts fail. The message shows the original name and the
                    // first exception, not the last one.
                    GetErrorSavedFileName(filename);
                    ShowErrorSavingFileMsgBox(ref tempSaveFileMsgBox, initialEx);
                    tempSaveFileMsgBox.HideProgressBar();
                }
                this.Cursor = Cursors.Default;

                // The two message helpers take tempSaveFileMsgBox by ref and replace it, so this
                // Close acts on whichever box is current.
                descriptionForm = null;
                tempSaveFileMsgBox.Close();
                tempSaveFileMsgBox = null;
            }
        }

        /// <summary>
        /// An empty buffer means there is nothing to save. SaveNotAvailable explains why, and the
        /// dialog never opens. The multi-frame and snapshot handlers below follow the same pattern.
        /// </summary>
        public void ScopeBusiness_OnSaveSingleFrame()
        {
            defaultExtType = DefaultExtType.vss;

            if (scopeBusiness.BufferSize.Value == 0)
            {
                SaveNotAvailable();
                return;
            }

            SaveFile();
        }

        public void ScopeBusiness_OnSaveAllFrames()
        {
            defaultExtType = DefaultExtType.vsm;

            if (scopeBusiness.BufferSize.Value == 0)
            {
                SaveNotAvailable();
                return;
            }

            SaveFile();
        }


        public void ScopeBusiness_OnSaveSnapshot()
        {
            defaultExtType = DefaultExtType.vsp;

            if (scopeBusiness.BufferSize.Value == 0)
            {
                SaveNotAvailable();
                return;
            }

            SaveFile();
        }

        /// <summary>
        /// Chooses a warning text. An ignition scope always gets its own message. Otherwise, an
        /// empty buffer with an empty frame gives a no-data message that depends on the save type,
        /// and an empty buffer with a non-empty frame gives the no-communication message.
        /// </summary>
        public void SaveNotAvailable()
        {
            string info = string.Empty;

            if (scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope)
            {
                info = Dortatro.Scope.Presentation.Properties.Resources.IgnitionNoDataNoSave;
            }
            else
            {
                if (scopeBusiness.BufferSize.Value == 0 && scopeBusiness.FrameSize.Value == 0)
                {
                    // The three save handlers that call this set vss, vsm or vsp first. For v2c or
                    // vsc, info would stay empty.
                    switch (defaultExtType)
                    {
                        case DefaultExtType.vss:
                        case DefaultExtType.vsm:
                            info = Dortatro.Scope.Presentation.Properties.Resources.ScopeNoDataNoSave;
                            break;
                        case DefaultExtType.vsp:
                            info = Dortatro.Scope.Presentation.Properties.Resources.ScopeNoDataNoSnapshot;
                            break;
                    }
                }
                else
                {
                    info = Dortatro.Scope.Presentation.Properties.Resources.ScopeNoCommNoSave;
                }
            }

            ScopeMessageBox tipBox = new ScopeMessageBox();
            tipBox.StartPosition = FormStartPosition.CenterParent;
            tipBox.Show(null, info, Dortatro.Scope.Presentation.Properties.Resources.WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Prepares the save dialog from defaultExtType, tidies upper-case extensions in the start
        /// folder, and when the user confirms, hands the chosen path and the matching business save
        /// method to SaveScopeData.
        /// </summary>
        public void SaveFile()
        {
            string filename = string.Empty;
            // construct the filename
            SaveFileDialog dlg1 = new SaveFileDialog();
            // Starts in the folder last saved to for this instance type. RestoreDirectory puts the
            // process working directory back after the dialog closes.
            dlg1.InitialDirectory = configuration.GetSaveDirectory(instanceType);
            dlg1.FilterIndex = 1;
            dlg1.RestoreDirectory = true;

            switch (defaultExtType)
            {
                case DefaultExtType.v2c:
                    dlg1.Filter = Dortatro.Scope.Presentation.Properties.Resources.ScopeControl_SaveVerdictConfigFilter;
                    dlg1.DefaultExt = DefaultExtType.v2c.ToString();
                    break;
                case DefaultExtType.vsc:
                    dlg1.Filter = Dortatro.Scope.Presentation.Properties.Resources.ScopeControl_SaveVerusConfigFilter;
                    dlg1.DefaultExt = DefaultExtType.vsc.ToString();
                    break;
                case DefaultExtType.vss:
                    dlg1.Filter = Dortatro.Scope.Presentation.Properties.Resources.ScopeControl_SaveSingleFrameFilter;
                    dlg1.DefaultExt = DefaultExtType.vss.ToString();
                    break;
                case DefaultExtType.vsm:
                // A snapshot shares the multi-frame filter and default extension, so it is written
                // as a vsm file.
                case DefaultExtType.vsp:
                    dlg1.Filter = Dortatro.Scope.Presentation.Properties.Resources.ScopeControl_SaveAllFramesFilter;
                    dlg1.DefaultExt = DefaultExtType.vsm.ToString();
                    break;
            }
            // Renames files in the start folder whose extension is an all-upper-case form of one
            // of the four known types before the dialog lists the folder.
            ChangeFileExtToLowercase(dlg1.InitialDirectory);
            if (dlg1.ShowDialog() == DialogResult.OK)
            {
                filename = dlg1.FileName;
                // Each save type maps to one business method with the (file, description)
                // signature, so SaveScopeData and the retry logic stay the same for all of them.
                switch (defaultExtType)
                {
                    case DefaultExtType.v2c:
                    case DefaultExtType.vsc:
                        SaveScopeData(new SaveWithRecoveryDelegate(scopeBusiness.SaveConfiguration), filename);
                        break;
                    case DefaultExtType.vss:
                        SaveScopeData(new SaveWithRecoveryDelegate(scopeBusiness.SaveSingleFrame), filename);
                        break;
                    case DefaultExtType.vsm:
                         SaveScopeData(new SaveWithRecoveryDelegate(scopeBusiness.SaveAllFrames), filename);
                        break;
                    case DefaultExtType.vsp:
                        SaveScopeData(new SaveWithRecoveryDelegate(scopeBusiness.SaveSnapshot), filename);
                        break;
                }
            }
        }

        /// <summary>
        /// Common signature of the four business save methods, which lets SaveWithRecovery retry
        /// any of them.
        /// </summary>
        private delegate void SaveWithRecoveryDelegate(string file, string description);

        /// <summary>
        /// Tries the requested file and then up to three alternate names, four attempts in all. For
        /// example, a failure on run.vss tries run(1).vss, then run(2).vss, then run(3).vss. It
        /// returns the first name that saved; after four failures it throws the last exception and
        /// leaves the first one in initialEx.
        /// </summary>
        private string SaveWithRecovery(SaveWithRecoveryDelegate saveDelegate, string file, string description, out Exception initialEx)
        {
            initialEx = null;

            // First try the original file
            string attemptFile = file;
            int altNameCount = 0;

            const int MaxRetries = 3;
            Exception lastException = null;
            for (int i = 0; i < MaxRetries + 1; i++)
            {
                try
                {
                    // Reset at the start of every attempt so the check after the try reflects only
                    // this attempt.
                    lastException = null;

                    // Do the save on the file
                    saveDelegate(attemptFile, description);
                }
                catch (Exception ex)
                {
                    // Only the first failure is kept. It usually explains why the user's own file
                    // name could not be used, which is what the recovery and error messages show.
                    if (initialEx == null)
                    {
                        // Save off the initial exception for rethrow.
                        initialEx = ex;
                    }
                    
                    lastException = ex;
                    // The counter is shared across attempts, so numbers only grow and a name that
                    // exists on disk is skipped, never overwritten.
                    attemptFile = GetAlternateFilename(file, ref altNameCount);
                }

                if (lastException == null)
                {
                    break;
                }
            }

            if (lastException != null)
            {
                throw lastException;
            }

            // Equals the requested name unless a recovery happened, which is how SaveScopeData
            // tells the two cases apart.
            return attemptFile;
        }

        /// <summary>
        /// Builds "directory\name(n).ext" with n pre-incremented from altNameCount, and keeps going
        /// while that file exists. For example, with run.vsm and count 0, if run(1).vsm exists it
        /// returns run(2).vsm and leaves the count at 2, so the next call starts at 3.
        /// </summary>
        private string GetAlternateFilename(string basefile, ref int altNameCount)
        {
            string altFile = basefile;

            do 
            {
                altFile = string.Format("{0}({1}){2}", 
                    Path.Combine(Path.GetDirectoryName(basefile), Path.GetFileNameWithoutExtension(basefile)), 
                    ++altNameCount, 
                    Path.GetExtension(basefile));
            }
            while (File.Exists(altFile));

            return altFile;
        }

        public void ScopeBusiness_OnPrint()
        {
            Print();
        }

        public void ScopeBusiness_OnShowSetupUnits()
        {
            // The setup handlers below open the same setup dialog on different tabs by passing the
            // SetupTabs value as an int.
            ShowSetupForm((int)SetupTabs.Units);
        }

        public void ScopeBusiness_OnShowSetupSnapshot()
        {
            ShowSetupForm((int)SetupTabs.Snapshot);
        }

        public void ScopeBusiness_OnShowSetupIgnition()
        {
            ShowSetupForm((int)SetupTabs.Ignition);
        }
        public void ScopeBusiness_OnShowAbout()
        {
        }
#endregion IScopeBusinessEventHandlers

#region IScopeControllerEventHandlers
        /// <summary>
        /// The flag is stored before the zoom form is re-evaluated, because
        /// UpdateZoomFormVisibilityAndOwner reads it. The settings tool strip is told afterwards.
        /// </summary>
        public void ScopeController_OnActivationStatusChange(bool isActivated)
        {
            this.isActivated = isActivated;

            UpdateZoomFormVisibilityAndOwner();

            settingsToolStrip.ActivationStatusChange(isActivated);
        }

        public void MeterStateChanged(DortaTro.Interfaces.DaqDisplay.MeterState meterState)
        {
            // Only stored. It takes effect the next time activation changes and the zoom form is
            // re-evaluated.
            this.meterState = meterState;
        }
#endregion IScopeControllerEventHandlers

        /// <summary>
        /// The zoom form is visible when the control is activated or the meter is in manual
        /// snapshot; otherwise it is hidden. When activated, it is shown owned by this control and
        /// brought to the front. When not activated, it is detached from its owner and sent to the
        /// back.
        /// </summary>
        private void UpdateZoomFormVisibilityAndOwner()
        {
            if ((zoomForm != null) && (!zoomForm.Disposed))
            {
                // False exactly in manual snapshot, which keeps the zoom form on screen even when
                // the control loses activation.
                bool handleOwnershipForMeterState = (meterState != DortaTro.Interfaces.DaqDisplay.MeterState.MeterState_ManualSnapshot);

                if ((isActivated == true) ||
                    (handleOwnershipForMeterState == false))
                {
                    if (isActivated == false)
                    {
                        // Changing the owner of a visible form is done by hiding it, clearing
                        // Owner and showing it again unowned.
                        if (zoomForm.Owner != null)
                        {
                            zoomForm.Visible = false;
                            zoomForm.Owner = null;
                            zoomForm.Show();
                            zoomForm.SendToBack();
                        }
                        else
                        {
                            zoomForm.Visible = true;
                        }
                    }
                    else
                    {
                        // Re-showing with this control as owner keeps the form above the control
                        // while it is active.
                        if (zoomForm.Owner == null)
                        {
                            zoomForm.Visible = false;
                            zoomForm.Show(this);
                            zoomForm.BringToFront();
                        }
                        else
                        {
                            zoomForm.Visible = true;
                        }
                    }
                }
                else
                {
                    zoomForm.Visible = false;
                }
            }
        }

#region IScopeHardwareSwitcherEventHandlers
        /// <summary>
        /// Records the new hardware type and passes it to frameControl. Colors are rebuilt and
        /// repainted only when the type actually changed, because the color factory is keyed on
        /// hardware type.
        /// </summary>
        public void ScopeHardwareSwitcher_OnHardwareLayerChanged(Object scopeHardwareSwitcher, HardwareLayerChangedEventArgs eventArgs)
        {
            ScopeHardwareType prevHardwareType = hardwareType;
            hardwareType = eventArgs.HardwareType;

            if (frameControl != null)
            {
                frameControl.HardwareType = hardwareType;
                // Update the Color Scheme since hardware layer has changed
                if (hardwareType != prevHardwareType)
                {
                    ColorScheme colorScheme = frameControl.InvertColors ? ColorScheme.DefaultInverse : ColorScheme.DefaultStandard;
                    UpdateColorScheme(colorScheme, true);
                }
            }
        }

#endregion IScopeHardwareSwitcherEventHandlers
#endregion ApplicationEventHandlers

#region PublicInterfaces
#region IScopePresentation
        public Size PlotSize
        {
            get
            {
                return frameControl.PlotSize;
            }
        }

        /// <summary>
        /// A component test instance hides the detail panel as soon as the type is assigned. Other
        /// types leave the detail panel as it is.
        /// </summary>
        public ScopeInstanceType ScopeInstanceType
        {
            set
            {
                instanceType = value;
                if (instanceType == ScopeInstanceType.ScopeInstanceType_ComponentTestScope)
                {
                    DetailVisible = false;
                }
            }
        }

        public IScopePresentationCommands ScopePresentationCommands
        {
            get
            {
                return this;
            }
        }

        //
        // add the ScopeControl buttons to the CommandBar
        //

        private void AddScopeCommandBarButtons()
        {
            // remove handler before to avoid duplicates
            if (cmdConfiguration != null)
            {
                // The handler is detached from the old command object before a new one replaces
                // it, so a rebuild does not leave two subscriptions firing the same action.
                cmdConfiguration.Executed -= new EventHandler(ConfigurationButtonExecuted);
            }

            // Configuration button - Setup
            cmdConfiguration = cmdManager.AddCommand(contextKey, Dortatro.Scope.Presentation.Properties.Resources.SettingsToolStrip_ConfigurationButton, ImageKeyConfigurationButton, CommandType.Default, CommandPriority.PriorityNormal, false, CommandIdConfigurationButton);
            cmdConfiguration.Enabled = true;
            cmdConfiguration.Executed += new EventHandler(ConfigurationButtonExecuted);
  
            // Data Display button
            if (cmdDataDisplay != null)
            {
                // The old button is disabled and detached first. For a digital meter no
                // replacement is made, so the field keeps the old disabled command, which
                // ClearScopeCommandbarButton will still remove.
                cmdDataDisplay.Enabled = false;
                cmdDataDisplay.Executed -= new EventHandler(DataDisplayButtonExecuted);
            }

            // Digital meters get neither data display, cursors nor file buttons; all three follow
            // the same disable, detach and conditional re-add pattern.
            if (scopeSettings.ScopeType != ScopeType.ScopeType_DigitalMeter)
            {
                cmdDataDisplay = cmdManager.AddCommand(contextKey, Dortatro.Scope.Presentation.Properties.Resources.SettingsToolStrip_DataDisplayButton, ImageKeyDataDisplayButton, CommandType.Default, CommandPriority.PriorityNormal, false, CommandIdDataDisplayButton);
                cmdDataDisplay.Enabled = true;
                cmdDataDisplay.Executed += new EventHandler(DataDisplayButtonExecuted);
            }
            //Cursors button
            if (cmdCursors != null)
            {
                cmdCursors.Enabled = false;
                cmdCursors.Executed -= new EventHandler(CursorsButtonExecuted);
            }

            if (scopeSettings.ScopeType != ScopeType.ScopeType_DigitalMeter)
            {
                cmdCursors = cmdManager.AddCommand(contextKey, Dortatro.Scope.Presentation.Properties.Resources.SettingsToolStrip_CursorsButton, ImageKeyCursorsButton, CommandType.Default, CommandPriority.PriorityNormal, false, CommandIdCursorsButton);
                cmdCursors.Enabled = true;
                cmdCursors.Executed += new EventHandler(CursorsButtonExecuted);
            }

            //Refresh button
            if (cmdRefresh != null)
            {
                cmdRefresh.Executed -= new EventHandler(RefreshButtonExecuted);
            }

            cmdRefresh = cmdManager.AddCommand(contextKey, Dortatro.Scope.Presentation.Properties.Resources.ViewToolStrip_RefreshButton, ImageKeyRefreshButton, CommandType.Default, CommandPriority.PriorityNormal, false, CommandIdRefreshButton);
            cmdRefresh.Enabled = true;
            cmdRefresh.Executed += new EventHandler(RefreshButtonExecuted);

            //File button
            if (cmdFile != null)
            {
                cmdFile.Enabled = false;
                cmdFile.Executed -= new EventHandler(FileButtonExecuted);
            }
            if (scopeSettings.ScopeType != ScopeType.ScopeType_DigitalMeter)
            {
                cmdFile = cmdManager.AddCommand(contextKey, Dortatro.Scope.Presentation.Properties.Resources.CommandToolStrip_FileButtonText, ImageKeyFileButton, CommandType.Default, CommandPriority.PriorityNormal, false, CommandIdFileButton);
                cmdFile.Enabled = true;
                cmdFile.Executed += new EventHandler(FileButtonExecuted);
            }

            //Print button
            if (cmdPrint != null)
            {
                cmdPrint.Executed -= new EventHandler(PrintButtonExecuted);
            }

            cmdPrint = cmdManager.AddCommand(contextKey, Dortatro.Scope.Presentation.Properties.Resources.CommandToolStrip_PrintButtonText, ImageKeyPrintButton, CommandType.Default, CommandPriority.PriorityNormal, false, CommandIdPrintButton);
            cmdPrint.Enabled = true;
            cmdPrint.Executed += new EventHandler(PrintButtonExecuted);

            // Power off button
            if (IsModuleHardwareType())
            {
                if (cmdPowerOff != null)
                {
                    cmdPowerOff.Executed -= new EventHandler(PowerOffButtonExecuted);
                }
                cmdPowerOff = cmdManager.AddCommand(contextKey, Dortatro.Scope.Presentation.Properties.Resources.CommandToolStrip_PowerOffButtonText, ImageKeyPowerOffButton, CommandType.Default, CommandPriority.PriorityNormal, false, CommandIdPowerOffButton);
                cmdPowerOff.Executed += new EventHandler(PowerOffButtonExecuted);
            }

            // All additions become visible together in one commit for the context.
            cmdManager.CommitChange(contextKey);
        }

        private void ConfigurationButtonExecuted(Object sender, EventArgs e)
        {
            // Each button handler except print focuses the control first, then runs its action.
            Focus();
            ShowPreferenceForm();
        }

        /// <summary>
        /// Cycles the detail panel through three states on repeated clicks: hidden, shown normally,
        /// shown enlarged, then back to hidden with enlargement cleared.
        /// </summary>
        private void DataDisplayButtonExecuted(Object sender, EventArgs e)
        {
            Focus();

            if (playbackCommands != null)
            {
                if (DetailVisible == false)
                {
                    playbackCommands.EnlargeDetailControl(false);
                    DetailVisible = true;
                }
                else
                {
                    if (DetailVisible == true)
                    {
                        if (playbackCommands.IsDetailControlEnlarged() == false)
                        {
                            playbackCommands.EnlargeDetailControl(true);
                        }
                        else
                        {
                            DetailVisible = false;
                            playbackCommands.EnlargeDetailControl(false);
                        }
                    }
                }
            }
        }

        private void CursorsButtonExecuted(Object sender, EventArgs e)
        {
            Focus();
            // The cursor form is positioned against the plot, so the tool strip receives the
            // current plot size before the form opens.
            Size size = frameControl.PlotSize;
            settingsToolStrip.GraphSize = size;
            settingsToolStrip.ShowModelessCursorForm();
        }

        private void RefreshButtonExecuted(Object sender, EventArgs e)
        {
            Focus();
            // Resets the min and max values kept by the view tool strip for digital readings.
            viewToolStrip.ResetDigitalMinMax();
        }

        private void FileButtonExecuted(Object sender, EventArgs e)
        {
            Focus();
            commandToolStrip.ShowFileWindow();
        }

        private void PrintButtonExecuted(Object sender, EventArgs e)
        {
            Print();
        }

        private void PowerOffButtonExecuted(Object sender, EventArgs e)
        {
            Focus();
            // Hardware shutdown is left entirely to the business layer.
            scopeBusiness.PowerOff();
        }

        /// <summary>
        /// True only for M4, M5 and M6. These decide the power-off button, and here a configuration
        /// save still uses the vsc extension like any other non-OBDELIA_M2 type.
        /// </summary>
        private bool IsModuleHardwareType()
        {
            bool isModuleHardwareType = false;
            if ((hardwareType == ScopeHardwareType.ScopeHardwareType_M4) ||
                (hardwareType == ScopeHardwareType.ScopeHardwareType_M5) ||
                (hardwareType == ScopeHardwareType.ScopeHardwareType_M6))
            {
                isModuleHardwareType = true;
            }
            return isModuleHardwareType;
        }
#endregion IScopePresentation

#region IScopePresentationEvents
        /// <summary>
        /// These business-event entry points only forward. Each helper checks InvokeRequired
        /// itself, so they can be raised from any thread.
        /// </summary>
        public void ScopeBusiness_OnBusinessWaveformDataUpdate(Object scopeBusiness, WaveformUpdateEventArgs eventArgs)
        {
            UpdateWaveformData(eventArgs);
        }

        public void ScopeBusiness_OnBusinessDigitalDataUpdate(Object scopeBusiness, DigitalUpdateEventArgs eventArgs)
        {
            UpdateDigitalData(eventArgs);
        }

        public void ScopeBusiness_OnBusinessRpmDataUpdate(Object scopeBusiness, RpmUpdateEventArgs eventArgs)
        {
            UpdateRpmValues(eventArgs);
        }

        public void ScopeBusiness_OnBusinessIgnitionDigitalDataUpdate(Object scopeBusiness, IgnitionDigitalUpdateEventArgs eventArgs)
        {
            UpdateIgnitionDigitalData(eventArgs);
        }

        public void ScopeBusiness_OnLoadSettingsEvent(Object scopeBusiness, EventArgs eventArgs)
        {
            UpdateLoadSettings();
        }

        public void ScopeBusiness_OnScopeSettingsChangeEvent(Object scopeBusiness, ScopeSettingsChangeEventArgs eventArgs)
        {
            UpdateScopeSettings(eventArgs);
        }

        public void ScopeBusiness_OnPlaybackSatusUpdate(Object scopeBusiness, PlaybackStatusUpdateEventArgs eventArgs)
        {
            UpdatePlaybackStatus(eventArgs);
        }

        public void ScopeBusiness_OnUpdateBufferValues(object sender, UpdateBufferValuesEventArgs eventArgs)
        {
            UpdateBufferValues(eventArgs);
        }

        public void ScopeBusiness_OnManualThresholdData(object sender, ManualThresholdEventArgs eventArgs)
        {
            SetManualThresholdData(eventArgs);
        }

        public void ScopeBusiness_OnCleanupWaveForm(object sender, EventArgs eventArgs)
        {
            CleanupWaveForm(eventArgs);
        }

        /// <summary>
        /// Shows the about box modally with the data and current colors, then disposes it. There is
        /// no InvokeRequired check, so this runs on whatever thread raises the event.
        /// </summary>
        public void ScopeBusiness_OnAboutBoxDataComplete(AboutBoxEventArgs eventArgs)
        {
            aboutBox = new Dortatro.Scope.Presentation.AboutForm();
            aboutBox.Data = eventArgs.AboutData;
            aboutBox.ColorSettings = colorSettings;
            aboutBox.ShowDialog();
            aboutBox.Dispose();
            aboutBox = null;
        }

        /// <summary>
        /// A null value is ignored and the previous business object stays. Otherwise it is handed
        /// to frameControl, the tool strips and any dialog that is open at this moment.
        /// </summary>
        public IScopeBusiness ScopeBusiness
        {
            set
            {
                if (value != null)
                {
                    scopeBusiness = value;
                    frameControl.SettingsCommands = scopeBusiness;
                    settingsToolStrip.SettingsCommands = scopeBusiness;
                    viewToolStrip.SettingsCommands = scopeBusiness;
                    preferences.SettingsCommands = scopeBusiness;
                    commandToolStrip.SettingsCommands = scopeBusiness;

                    if (traceForm != null && !traceForm.Disposed)
                    {
                        traceForm.SettingsCommands = value;
                    }

                    if (sweepForm != null && !sweepForm.Disposed)
                    {
                        sweepForm.SettingsCommands = scopeBusiness;
                    }
                    if (viewForm != null && !viewForm.Disposed)
                    {
                        viewForm.SettingsCommands = scopeBusiness;
                    }
                    if (setupForm != null && !setupForm.Disposed)
                    {
                        setupForm.SettingsCommands = scopeBusiness;
                    }
                    if (triggerFormIS != null && !triggerFormIS.Disposed)
                    {
                        triggerFormIS.SettingsCommands = scopeBusiness;
                    }
                    if (triggerFormLS != null && !triggerFormLS.Disposed)
                    {
                        triggerFormLS.SettingsCommands = scopeBusiness;
                    }
                }
            }
        }

        /// <summary>
        /// A null value is ignored. Otherwise the trigger flag, horizontal divisions and cursor
        /// order are derived first, and then the settings go to frameControl, every tool strip and
        /// every open dialog.
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            set
            {
                if (value != null)
                {
                    scopeSettings = value;

                    // Drives how partial waveforms are merged in UpdateWaveformData.
                    isTriggered = !value.Triggers.SelectedTrigger.Source.IsNone();

                    if (scopeSettings.Sweep.IsIgnitionParadeSweep())
                    {
                        if (scopeSettings.Ignition != null)
                        {
                            // A parade sweep gets one division per cylinder, for example 6
                            // cylinders give 6 divisions. Without ignition data it falls back to
                            // the default 10.
                            frameControl.NumberOfHorizontalDivisions = (int)scopeSettings.Ignition.NumberOfCylinders;
                        }
                        else
                        {
                            frameControl.NumberOfHorizontalDivisions = numberOfHorizontalDivisions;
                        }
                    }
                    else
                    {
                        frameControl.NumberOfHorizontalDivisions = numberOfHorizontalDivisions;
                    }

                    // Cursor order is synchronized before frameControl receives both z-orders and
                    // the settings, so the plot never sees cursors that the order list does not
                    // know.
                    cursorZOrder.SynchronizeWithCursors(scopeSettings.Cursors);
                    frameControl.TraceZOrder = traceZOrder;
                    frameControl.CursorZOrder = cursorZOrder;
                    frameControl.ScopeSettings = value;
                    settingsToolStrip.ScopeSettings = value;
                    viewToolStrip.ScopeSettings = value;
                    preferences.ScopeSettings = value;
                    commandToolStrip.ScopeSettings = value;
                    playbackToolStrip.ScopeSettings = value;

                    // forms
                    if (zoomForm != null && !zoomForm.Disposed)
                    {
                        zoomForm.ScopeSettings = value;
                    }
                    if (traceForm != null && !traceForm.Disposed)
                    {
                        // Dialogs that lay out against the plot get the current plot size before
                        // their settings.
                        traceForm.GraphSize = frameControl.PlotSize;
                        traceForm.ScopeSettings = value;
                    }
                    if (traceProbeForm != null && !traceProbeForm.Disposed)
                    {
                        traceProbeForm.ScopeSettings = value;
                    }
                    if (traceScaleForm != null && !traceScaleForm.Disposed)
                    {
                        traceScaleForm.ScopeSettings = value;
                    }
                    if (sweepForm != null && !sweepForm.Disposed)
                    {
                        sweepForm.ScopeSettings = value;
                    }
                    if (viewForm != null && !viewForm.Disposed)
                    {
                        viewForm.ScopeSettings = value;
                    }
                    if (setupForm != null && !setupForm.Disposed)
                    {
                        setupForm.ScopeSettings = value;
                    }
                    if (triggerFormIS != null && !triggerFormIS.Disposed)
                    {
                        triggerFormIS.GraphSize = frameControl.PlotSize;
                        triggerFormIS.ScopeSettings = value;
                    }
                    if (triggerFormLS != null && !triggerFormLS.Disposed)
                    {
                        triggerFormLS.GraphSize = frameControl.PlotSize;
                        triggerFormLS.ScopeSettings = value;
                    }
                    if (cylinderForm != null && !cylinderForm.Disposed)
                    {
                        cylinderForm.ScopeSettings = value;
                    }
                    if (firingOrderForm != null && !firingOrderForm.Disposed)
                    {
                        firingOrderForm.ScopeSettings = value;
                    }
                }   
            }
        }

        public System.Windows.Forms.Control Control
        {
            get
            {
                return this;
            }
        }

        public int CommandBarContextKey
        {
            set
            {
                // Must be set before UpdateLoadSettings builds the command bar buttons, because
                // additions, removals, commits and breadcrumb steps all use this key.
                contextKey = value;
            }
        }

        public BreadcrumbTrailManager BreadcrumbTrailManager
        {
            set
            {
                breadcrumbTrailManager = value;
            }
        }

        public string CurrentBreadcrumbTrail
        {
            set
            {
                currentBreadcrumbTrail = value;
            }
        }
#endregion IScopePresentationEvents

#region IScopePresentationCommands
        /// <summary>
        /// On suspend, the two modeless windows, zoom and cursors, are closed. Every other power
        /// mode is ignored.
        /// </summary>
        public void HandlePowerMode(PowerModes mode)
        {
            if (mode == PowerModes.Suspend)
            {
                RemoveModelessZoomForm();
                settingsToolStrip.RemoveModelessCursorForm();
            }
        }
        public void Close()
        {
            // Closing the scope disposes the whole control, including any dialogs still held, in
            // Dispose.
            Dispose();
        }


        public void HideTopToolStripPanel()
        {
            toolStripContainer.TopToolStripPanel.Hide();
        }

        public bool Grid
        {
            get
            {
                return frameControl.Grid;
            }
            set
            {
                frameControl.Grid = value;
                // The grid choice is persisted as soon as it changes. RpmVisible and
                // DigitalISVisible below are not persisted.
                configuration.SetDisplaySetting(DisplaySetting.DisplaySetting_Grid, value);
            }
        }

        public bool RpmVisible
        {
            get
            {
                return frameControl.RpmVisible;
            }
            set
            {
                frameControl.RpmVisible = value;
            }
        }

        public bool DigitalISVisible
        {
            get
            {
                return frameControl.DigitalISVisible;
            }
            set
            {
                frameControl.DigitalISVisible = value;
                // Digital values for an ignition scope are shown in two places, so the plot and
                // the playback strip are kept in step.
                playbackToolStrip.DigitalISVisible = value;
            }
        }

        public bool InvertColors
        {
            get
            {
                return frameControl.InvertColors;
            }
            // Only the shared colorSettings field is rebuilt here, not pushed. Child views receive
            // the new colors from the next UpdateColorScheme call or when a dialog opens and
            // copies the field.
            set
            {
                frameControl.InvertColors = value;
                HandleInvertColors(frameControl.InvertColors);
            }
        }

        public bool DetailVisible
        {
            get
            {
                return frameControl.DetailVisible;
            }
            set
            {
                frameControl.DetailVisible = value;  
            }
        }

        public bool AllInOne
        {
            get
            {
                return frameControl.AllInOne;
            }
        }

        public int Rows
        {
            get
            {
                return frameControl.Rows;
            }
        }

        public int Columns
        {
            get
            {
                return frameControl.Columns;
            }
        }

        /// <summary>
        /// Applies the layout to the plot and persists it so the constructor restores it next time.
        /// </summary>
        public void SetRowsColumns(bool allInOne, int rows, int columns)
        {
            frameControl.SetRowsColumns(allInOne, rows, columns);
            configuration.SetLayoutSettings(allInOne, rows, columns);
        }

        public ShowUnits ShowTraceScaleSetupAs
        {
            get
            {
                return showTraceScaleSetupAs;
            }
            // Updates the field, the settings tool strip and an open trace form, then persists the
            // choice as an int.
            set
            {
                showTraceScaleSetupAs = value;
                settingsToolStrip.ShowTraceScaleSetupAs = value;

                if (traceForm != null && !traceForm.Disposed)
                {
                    traceForm.ShowTraceScaleSetupAs = value;
                }

                configuration.SetDisplayUnitsSetting(DisplayUnitsSettings.DisplayUnitsSettings_Setup, (int)value);
            }
        }

        public ShowUnits ShowTraceScaleDisplayAs
        {
            get
            {
                return showTraceScaleDisplayAs;
            }
            set
            {
                showTraceScaleDisplayAs = value;
                frameControl.ShowTraceScaleDisplayAs = value;
                configuration.SetDisplayUnitsSetting(DisplayUnitsSettings.DisplayUnitsSettings_Display, (int)value);
            }
        }

        /// <summary>
        /// Closing raises FormClosed, whose handler also resets the field. It is set to null here
        /// as well so the field is cleared right away.
        /// </summary>
        public void RemoveModelessZoomForm()
        {
            if ((zoomForm != null) && (!zoomForm.Disposed))
            {
                zoomForm.Close();
                zoomForm = null;
            }
        }

        /// <summary>
        /// Runs only while the configuration command exists and is enabled, which marks a built
        /// button set. It removes every command still held and commits once, so
        /// AddScopeCommandBarButtons can start clean.
        /// </summary>
        public void ClearScopeCommandbarButton()
        {
            if (cmdManager != null && cmdConfiguration != null && cmdConfiguration.Enabled == true)
            {
                cmdConfiguration.Enabled = false;
                if (cmdConfiguration != null)
                {
                    cmdManager.RemoveCommand(contextKey, cmdConfiguration);
                    cmdConfiguration = null;
                }
                if (cmdDataDisplay != null)
                {
                    cmdManager.RemoveCommand(contextKey, cmdDataDisplay);
                    cmdDataDisplay = null;
                }
                if (cmdCursors != null)
                {
                    cmdManager.RemoveCommand(contextKey, cmdCursors);
                    cmdCursors = null;
                }
                if (cmdRefresh != null)
                {
                    cmdManager.RemoveCommand(contextKey, cmdRefresh);
                    cmdRefresh = null;
                }
                if (cmdFile != null)
                {
                    cmdManager.RemoveCommand(contextKey, cmdFile);
                    cmdFile = null;
                }
                if (cmdPrint != null)
                {
                    cmdManager.RemoveCommand(contextKey, cmdPrint);
                    cmdPrint = null;
                }
                if (cmdPowerOff != null)
                {
                    cmdManager.RemoveCommand(contextKey, cmdPowerOff);
                    cmdPowerOff = null;
                }
                cmdManager.CommitChange(contextKey);
            }
        }

        /// <summary>
        /// Creates the zoom form only when none is alive; otherwise it brings a visible one to the
        /// front. The first opening after a recording starts forces a zoom-out centred on half the
        /// buffer, for example buffer 1000 gives focus 500.
        /// </summary>
        public void ShowModelessZoomForm(Control parent)
        {
            if ((playbackCommands != null) && ((zoomForm == null) || (zoomForm.Disposed)))
            {
                zoomForm = new ZoomForm(playbackCommands.BufferSize, playbackCommands.FrameSize);
                zoomForm.FormClosed += new FormClosedEventHandler(ZoomForm_FormClosed);
                zoomForm.ColorSettings = colorSettings;
                zoomForm.ScopeSettings = scopeSettings;
                zoomForm.PlaybackCommands = playbackCommands;
                if (forceFirstZoomToZoomOut == true)
                {
                    forceFirstZoomToZoomOut = false;
                    zoomFocusPosition.Value = scopeBusiness.BufferSize.Value / 2;
                    ZoomFactor zoomFactor = new ZoomFactor();
                    zoomFactor.Value = ZoomFactor.Zoom.Out;
                    playbackCommands.Zoom(zoomFactor, zoomFocusPosition);
                }
                // Owned by this control when activated, so it stays in front. Otherwise shown
                // without an owner, matching UpdateZoomFormVisibilityAndOwner.
                if (isActivated == true)
                {
                    zoomForm.Show(this);
                }
                else
                {
                    zoomForm.Owner = null;
                    zoomForm.Show();
                }
            }
            else
            {
                if ((zoomForm != null) && (!zoomForm.Disposed) && (zoomForm.Visible == true))
                {
                    zoomForm.BringToFront();
                }
            }
        }

        /// <summary>
        /// Returns true when the dialog ends with Cancel. The trace form is recreated for each
        /// call, receives the current business object, units, divisions, plot size, colors and
        /// settings, and is disposed afterwards.
        /// </summary>
        public bool ShowTracesForm(int traceTabId, bool showExit)
        {
            bool cancel = false; // There was an edit made and then cancelled. This is used in breadcrumb - so that we don't redo the breadcrumb where there were no changes at all.
            if (traceForm == null || traceForm.Disposed)
            {
                traceForm = new TraceForm(showExit, hardwareType);
                traceForm.ScopePresentationCommands = this;
            }
            traceForm.SettingsCommands = scopeBusiness;
            traceForm.ShowTraceScaleSetupAs = showTraceScaleSetupAs;
            traceForm.NumberOfVerticalDivisions = numberOfVeriticalDivisions;
            traceForm.GraphSize = frameControl.PlotSize;
            traceForm.ColorSettings = colorSettings;
            traceForm.ScopeSettings = scopeSettings;

            // Note: You have to set color settings before ScopeSettings.

            traceForm.ColorSettings = colorSettings;
            traceForm.SelectedIndex = traceTabId;
            traceForm.ShowDialog(this);
            if (traceForm.DialogResult.Equals(System.Windows.Forms.DialogResult.Cancel))
            {
                cancel = true;
            }
            // The tab the user left open is remembered before the form is disposed.
            traceTabs = (TraceTabs)traceForm.SelectedIndex;

            traceForm.Dispose();
            traceForm = null;
            return cancel;
        }

        public void ShowPreferenceForm()
        {
            if ((preferenceForm == null) || (preferenceForm.Disposed))
            {
                preferenceForm = new PreferenceForm(hardwareType, scopeBusiness);
            }
            preferenceForm.IsRecording = isRecording;
            preferenceForm.ScopePresentationCommands = this;
            preferenceForm.SettingsCommands = scopeBusiness;
            preferenceForm.ColorSettings = colorSettings;
            preferenceForm.ScopeSettings = scopeSettings;
            preferenceForm.ShowDialog(this);
            preferenceForm.Dispose();
            preferenceForm = null;
        }

        /// <summary>
        /// Returns true on Cancel. The probe is captured before the dialog so a change can be
        /// detected afterwards.
        /// </summary>
        public bool ShowTraceProbeForm(TraceId id, bool showExit)
        {
            bool cancel = false;
            if (traceProbeForm == null || traceProbeForm.Disposed)
            {
                traceProbeForm = new TraceProbeForm(showExit);
            }
            traceProbeForm.Id = id;
            traceProbeForm.SettingsCommands = scopeBusiness;
            traceProbeForm.ColorSettings = colorSettings;
            traceProbeForm.ScopeSettings = scopeSettings;

            // start the form at the vertical top of the main window
            traceProbeForm.Location = new Point(Location.X + Width, Location.Y);
            string currentProbe = traceProbeForm.SelectedProbe;

            traceProbeForm.ShowDialog(this);
            if (traceProbeForm.DialogResult.Equals(System.Windows.Forms.DialogResult.Cancel))
            {
                cancel = true;
            }
            // Update the breadcrumb for trace x
            if (((id.Value == new TraceId(1).Value) && traceProbeForm.SelectedProbe != currentProbe) ||
                ((String.Compare(scopeBusiness.CurrentSelectedProbe, "Ohms", StringComparison.OrdinalIgnoreCase) == 0) && (id.Value == new TraceId(4).Value) && traceProbeForm.SelectedProbe != currentProbe))
            {
                if (!IsCurrentBreadcrumbTrailTwoOrFourChannel() && !IsCurrentBreadcrumbTrailPresetFile())
                {
                    if (scopeSettings.ScopeType == ScopeType.ScopeType_LabScope || scopeSettings.ScopeType == ScopeType.ScopeType_GraphingMeter)
                    {
                        UpdateLabScopeOrGraphingMultimeterBreadcrumb();
                    }
                }
            }

            traceProbeForm.Dispose();
            traceProbeForm = null;
            return cancel;
        }

        /// <summary>
        /// Returns true on Cancel. A digital meter always shows the scale dialog in full-scale
        /// units, whatever the user's setup unit choice.
        /// </summary>
        public bool ShowTraceScaleForm(TraceId id, bool showExit)
        {
            bool cancel = false;
            if (traceScaleForm == null || traceScaleForm.Disposed)
            {
                traceScaleForm = new TraceScaleForm(showExit);
            }
            traceScaleForm.Id = id;
            traceScaleForm.SettingsCommands = scopeBusiness;
            traceScaleForm.ShowTraceScaleSetupAs = showTraceScaleSetupAs;

            // Full scale restriction on multipurpose meter mode
            if (scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter)
            {
                traceScaleForm.ShowTraceScaleSetupAs = ShowUnits.FullScale;
            }

            traceScaleForm.NumberOfVerticalDivisions = numberOfVeriticalDivisions;
            traceScaleForm.ColorSettings = colorSettings;
            traceScaleForm.ScopeSettings = scopeSettings;

            // start the form at the vertical top of the main window
            traceScaleForm.Location = new Point(Location.X + Width, Location.Y);

            traceScaleForm.ShowDialog(this);

            if (traceScaleForm.DialogResult.Equals(System.Windows.Forms.DialogResult.Cancel))
            {
                cancel = true;
            }

            traceScaleForm.Dispose();
            traceScaleForm = null;
            return cancel;
        }

        /// <summary>
        /// Returns false without showing anything when settings or traces are missing. The form is
        /// kept in the field while the dialog runs so DisplayManualThresholdData can reach it.
        /// </summary>
        public bool ShowTraceManualThresholdForm(TraceId id, bool showExit)
        {
            bool cancel = false;
            if (scopeSettings != null && scopeSettings.Traces != null)
            {
                Trace trace = scopeSettings.Traces[id];

                manualThresholdForm = new ManualThresholdForm(showExit);
                manualThresholdForm.ColorSettings = colorSettings;
                manualThresholdForm.SettingsCommands = scopeBusiness;
                manualThresholdForm.TraceId = id;

                // An injector pulse-width probe edits the second threshold and has no slope. Every
                // other probe edits the first threshold together with its slope.
                if (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH)
                {
                    manualThresholdForm.Threshold = new ThresholdValue(trace.ThresholdValue2);
                }
                else
                {
                    manualThresholdForm.Threshold = new ThresholdValue(trace.ThresholdValue1);
                    manualThresholdForm.Slope = new ThresholdSlope(trace.ThresholdSlope);
                }

                manualThresholdForm.ShowDialog(this);
                if (manualThresholdForm.DialogResult.Equals(System.Windows.Forms.DialogResult.Cancel))
                {
                    cancel = true;
                }

                manualThresholdForm.Dispose();
                manualThresholdForm = null;
            }
            return cancel;
        }
        /// <summary>
        /// Acts only when the current preset came from the factory menu and recording is on. After
        /// reloading, the breadcrumb is rewritten under the same trail and scope-type rules as a
        /// probe change.
        /// </summary>
        public void ReloadFactoryDefaultSettings()
        {
            if (scopeBusiness.IsFactoryMenuPreset && isRecording)
            {
                scopeBusiness.ReloadPresetMenuSettings();
                if (!IsCurrentBreadcrumbTrailTwoOrFourChannel() && !IsCurrentBreadcrumbTrailPresetFile())
                {
                    if (scopeSettings.ScopeType == ScopeType.ScopeType_LabScope || scopeSettings.ScopeType == ScopeType.ScopeType_GraphingMeter)
                    {
                        UpdateLabScopeOrGraphingMultimeterBreadcrumb();
                    }
                }

            }
        }

        /// <summary>
        /// Returns true on Cancel. For an ignition scope, a change of sweep rewrites the
        /// breadcrumb. That happens before disposal because UpdateIgnitionScopeBreadcrumb reads the
        /// form's selection.
        /// </summary>
        public bool ShowSweepForm(bool showExit)
        {
            bool cancel = false;
            if (sweepForm == null || sweepForm.Disposed)
            {
                sweepForm = new SweepForm(showExit);
            }
            sweepForm.SettingsCommands = scopeBusiness;
            sweepForm.ColorSettings = colorSettings;
            sweepForm.ScopeSettings = scopeSettings;
            string currentSelectedSweep = sweepForm.SelectedSweep;
            sweepForm.ShowDialog(this);

            if (sweepForm.DialogResult == DialogResult.Cancel)
            {
                cancel = true;
            }

            if (scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope &&
                sweepForm.SelectedSweep != currentSelectedSweep)
            {
                UpdateIgnitionScopeBreadcrumb();
            }

            sweepForm.Dispose();
            sweepForm = null;
            return cancel;
        }

        /// <summary>
        /// Ignition sweeps use the IS trigger dialog; every other sweep uses the LS dialog, which
        /// also needs the playback commands. Either way the form is disposed afterwards and true is
        /// returned on Cancel.
        /// </summary>
        public bool ShowTriggerForm(bool showExit)
        {
            bool cancel = false;
            if (scopeSettings.Sweep.IsIgnitionSweep())
            {
                if (triggerFormIS == null || triggerFormIS.Disposed)
                {
                    triggerFormIS = new TriggerFormIS(showExit);
                }
                triggerFormIS.SettingsCommands = scopeBusiness;
                triggerFormIS.GraphSize = frameControl.PlotSize;
                triggerFormIS.ColorSettings = colorSettings;
                triggerFormIS.ScopeSettings = scopeSettings;

                triggerFormIS.ShowDialog(this);
                if (triggerFormIS.DialogResult.Equals(System.Windows.Forms.DialogResult.Cancel))
                {
                    cancel = true;
                }

                triggerFormIS.Dispose();
                triggerFormIS = null;
            }
            else
            {
                if (triggerFormLS == null || triggerFormLS.Disposed)
                {
                    triggerFormLS = new TriggerFormLS(showExit);
                }
                triggerFormLS.SettingsCommands = scopeBusiness;
                triggerFormLS.PlaybackCommands = playbackCommands;
                triggerFormLS.GraphSize = frameControl.PlotSize;
                triggerFormLS.ColorSettings = colorSettings;
                triggerFormLS.ScopeSettings = scopeSettings;

                triggerFormLS.ShowDialog(this);
                if (triggerFormLS.DialogResult.Equals(System.Windows.Forms.DialogResult.Cancel))
                {
                    cancel = true;
                }

                triggerFormLS.Dispose();
                triggerFormLS = null;
            }

            return cancel;
        }
        /// <summary>
        /// Returns true on Cancel. The trace count defaults to 4 when settings are missing. The
        /// color scheme event is subscribed only while the dialog is open, so scheme changes made
        /// inside it are applied immediately.
        /// </summary>
        public bool ShowViewForm(int viewTabId)
        {
            bool cancel = false;
            if (viewForm == null || viewForm.Disposed)
            {
                int traceCount = 4;
                if (scopeSettings != null && scopeSettings.Traces != null)
                {
                    traceCount = scopeSettings.Traces.Count;
                }
                
                viewForm = new ViewForm(traceCount,hardwareType);
            }

            viewForm.SettingsCommands = scopeBusiness;
            viewForm.ColorSettings = colorSettings;
            viewForm.ScopeSettings = scopeSettings;
            viewForm.ScopePresentationCommands = this;
            viewForm.OnColorSchemeChangeEvent += new ViewForm.ColorSchemeChangeEvent(OnChangeColorSchemeEventHandler);

            viewForm.SelectedIndex = viewTabId;
            viewForm.ShowDialog(this);
            if (viewForm.DialogResult.Equals(System.Windows.Forms.DialogResult.Cancel))
            {
                cancel = true;
            }
            viewTab = (ViewTabs)viewForm.SelectedIndex;
            viewForm.OnColorSchemeChangeEvent -= new ViewForm.ColorSchemeChangeEvent(OnChangeColorSchemeEventHandler);

            viewForm.Dispose();
            viewForm = null;
            return cancel;
        }
        /// <summary>
        /// Returns true on Cancel. When the plot is not showing RPM, the form is told to request
        /// RPM updates itself. While it is open, UpdateRpmValues forwards RPM data to it as well.
        /// </summary>
        public bool ShowSetupForm(int setupTabId)
        {
            bool cancel = false;
            if (setupForm == null || setupForm.Disposed)
            {
                setupForm = new SetupForm(hardwareType);
            }
            setupForm.SettingsCommands = scopeBusiness;
            setupForm.ColorSettings = colorSettings;
            setupForm.ScopeSettings = scopeSettings;
            setupForm.PlaybackCommands = playbackCommands;
            setupForm.PresentationCommands = this;

            if (!RpmVisible)
            {
                setupForm.FormMustRequestRpmUpdates = true;
            }
            else
            {
                setupForm.FormMustRequestRpmUpdates = false;
            }
            // Note: You have to set color settings before ScopeSettings.

            setupForm.SelectedIndex = setupTabId;
            setupForm.ShowDialog(this);
            if (setupForm.DialogResult.Equals(System.Windows.Forms.DialogResult.Cancel))
            {
                cancel = true;
            }
            setupTab = (SetupTabs)setupForm.SelectedIndex;

            setupForm.Dispose();
            setupForm = null;
            return cancel;
        }

        /// <summary>
        /// The ignition and trigger cylinder dialogs share one field with different display modes.
        /// Because the form is disposed after each use, a new form with the right mode is built
        /// every time.
        /// </summary>
        public bool ShowIgnitionCylinderForm(bool showExit)
        {
            bool cancel = false;
            if (cylinderForm == null || cylinderForm.Disposed)
            {
                cylinderForm = new CylinderForm(CylinderForm.DisplayCylinder.DisplayCylinder_IgnitionCylinder, showExit);
            }
            cylinderForm.SettingsCommands = scopeBusiness;
            cylinderForm.ColorSettings = colorSettings;
            cylinderForm.ScopeSettings = scopeSettings;

            cylinderForm.ShowDialog(this);
            if (cylinderForm.DialogResult == DialogResult.Cancel)
            {
                cancel = true;
            }

            cylinderForm.Dispose();
            cylinderForm = null;
            return cancel;
        }

        public bool ShowTriggerCylinderForm(bool showExit)
        {
            bool cancel = false;
            if (cylinderForm == null || cylinderForm.Disposed)
            {
                cylinderForm = new CylinderForm(CylinderForm.DisplayCylinder.DisplayCylinder_TriggerCylinder, showExit);
            }
            cylinderForm.SettingsCommands = scopeBusiness;
            cylinderForm.ColorSettings = colorSettings;
            cylinderForm.ScopeSettings = scopeSettings;

            cylinderForm.ShowDialog(this);
            if (cylinderForm.DialogResult == DialogResult.Cancel)
            {
                cancel = true;
            }

            cylinderForm.Dispose();
            cylinderForm = null;
            return cancel;
        }

        /// <summary>
        /// Returns true on Cancel, following the same create, fill, show and dispose pattern as the
        /// other dialogs.
        /// </summary>
        public bool ShowFiringOrderForm(bool showExit)
        {
            bool cancel = false;
            if (firingOrderForm == null || firingOrderForm.Disposed)
            {
                firingOrderForm = new FiringOrderForm(showExit);
            }
            firingOrderForm.SettingsCommands = scopeBusiness;
            firingOrderForm.ColorSettings = colorSettings;
            firingOrderForm.ScopeSettings = scopeSettings;

            firingOrderForm.ShowDialog(this);
            if (firingOrderForm.DialogResult == DialogResult.Cancel)
            {
                cancel = true;
            }

            firingOrderForm.Dispose();
            firingOrderForm = null;
            return cancel;
        }

        /// <summary>
        /// Does nothing unless the manual threshold dialog is currently open.
        /// </summary>
        public void DisplayManualThresholdData(ManualThresholdEventArgs eventArgs)
        {
            if (manualThresholdForm != null)
            {
                manualThresholdForm.MinimumThreshold = eventArgs.Min;
                manualThresholdForm.MaximumThreshold = eventArgs.Max;
                manualThresholdForm.DisplayData();
            }
        }
        public void ZoomLinePosition(bool drag, int position)
        {
            frameControl.ZoomLinePosition(drag, position);
        }

        public void CursorLinePosition(bool drag, CursorId id, int position)
        {
            frameControl.CursorLinePosition(drag, id, position);
        }
#endregion IScopePresentationCommands
#region Print
        /// <summary>
        /// Captures the whole primary screen before the question box appears, so the box is not in
        /// the image. Yes prints the scope area only with title and header framing, No prints the
        /// full screen, and Cancel prints nothing.
        /// </summary>
        public void Print()
        {
            Bitmap bitmap;
            bitmap = CaptureScopeImageFromEntireScreen();

            ScopeMessageBox screenMsgBox = new ScopeMessageBox();
            screenMsgBox.Show(null, Dortatro.Scope.Presentation.Properties.Resources.ScopeControl_ReducePrinterInkInquiry, null, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            DialogResult pressResult = screenMsgBox.DialogResult;
            if (pressResult != DialogResult.Cancel)
            {
                bool entireScreen = (pressResult == DialogResult.No);
                PrintPage(entireScreen, bitmap);
            }
        }
#endregion Print

        public void UpdateTouchButtonImage()
        {
            playbackToolStrip.SetTouchButtonToUp();
        }

        /// <summary>
        /// Recording and playback commands are ignored until a business object has been set.
        /// </summary>
        public void StartRecording()
        {
            if (scopeBusiness != null)
            {
                scopeBusiness.StartRecording();
            }
        }

        public void StopRecording()
        {
            if (scopeBusiness != null)
            {
                scopeBusiness.StopRecording();
            }
        }

        public void StartPlaying()
        {
            if (scopeBusiness != null)
            {
                scopeBusiness.StartPlaying();
            }
        }

        public void StopPlaying()
        {
            if (scopeBusiness != null)
            {
                scopeBusiness.StopPlaying();
            }
        }

        public void StartManualSnapshot()
        {
            if (scopeBusiness != null)
            {
                scopeBusiness.StartManualSnapshot();
            }
        }
#endregion PublicInterfaces

#region IScopePresentationPlaybackCommands
        public BufferPosition BufferSize
        {
            get
            {
                return scopeBusiness.BufferSize;
            }
        }

        public BufferPosition FrameSize
        {
            get
            {
                return scopeBusiness.FrameSize;
            }
        }

        /// <summary>
        /// Width of the zoomed window in buffer points, computed by the current zoom factor from
        /// the frame and buffer sizes.
        /// </summary>
        public BufferPosition ZoomFrameSize
        {
            get
            {
                return scopeSettings.ZoomFactor.ZoomFrameSize(FrameSize, BufferSize);
            }
        }

        public BufferPosition CurrentBufferPosition
        {
            get
            {
                return scopeBusiness.CurrentBufferPosition;
            }
        }

        public BufferPosition ZoomFocusPosition
        {
            get
            {
                return zoomFocusPosition;
            }
            // Besides storing the focus, the playback tool strip's time display is refreshed with
            // the new focus position.
            set
            {
                zoomFocusPosition = value;
                playbackToolStrip.UpdateTimeDisplay(BufferSize.Value, BufferSize.Value, zoomFocusPosition.Value);
            }
        }

        /// <summary>
        /// Moves the zoom focus by the same distance as the playback position. For example, current
        /// 100, requested 250 and focus 150 give focus 300. A focus beyond the buffer size is
        /// pulled back to size minus 1, for example 999 for a buffer of 1000.
        /// </summary>
        public void RequestWaveform(BufferPosition bufferPosition)
        {
            if (scopeBusiness != null)
            {
                uint prevBufferPosition = CurrentBufferPosition.Value;
                uint nextBufferPosition = bufferPosition.Value;
                uint bufferSize = BufferSize.Value;

                if (prevBufferPosition > nextBufferPosition)
                {
                    // The focus object is changed in place, so every holder of the same
                    // BufferPosition sees the new value.
                    zoomFocusPosition.Value -= (prevBufferPosition - nextBufferPosition);
                }
                else
                {
                    zoomFocusPosition.Value += (nextBufferPosition - prevBufferPosition);
                }

                if (zoomFocusPosition.Value > bufferSize)
                {
                    zoomFocusPosition.Value = bufferSize - 1;
                }
                scopeBusiness.RequestWaveform(bufferPosition);
            }
        }

        public void RequestWaveformUpdate()
        {
            if (scopeBusiness != null)
            {
                scopeBusiness.RequestWaveformUpdate();
            }
        }

        public void RequestDigitalUpdate()
        {
            if (scopeBusiness != null)
            {
                scopeBusiness.RequestDigitalUpdate();
            }
        }

        public void RequestRpmUpdate()
        {
            if (scopeBusiness != null)
            {
                scopeBusiness.RequestRpmUpdate();
            }
        }

        public void RequestBufferUpdate()
        {
            if (scopeBusiness != null)
            {
                scopeBusiness.RequestBufferUpdate();
            }
        }

        public void EnlargeDetailControl(bool isEnlarged)
        {
            frameControl.EnlargeDetailControl(isEnlarged);
        }

        public bool IsDetailControlEnlarged()
        {
            return frameControl.IsDetailControlEnlarged();
        }

        public void ZoomIn()
        {
            // Works on a copy of the current factor, so the settings are not changed until the
            // business layer applies the zoom.
            ZoomFactor desiredZoomFactor = new ZoomFactor(scopeSettings.ZoomFactor);
            desiredZoomFactor.ZoomIn(scopeBusiness.FrameSize, scopeBusiness.BufferSize);
            Zoom(desiredZoomFactor, zoomFocusPosition);
        }

        public void ZoomOut()
        {
            ZoomFactor desiredZoomFactor = new ZoomFactor(scopeSettings.ZoomFactor);

            // The first zoom-out after a recording goes straight to fully out and centres the
            // focus on half the buffer. Later zoom-outs step one level.
            if (forceFirstZoomToZoomOut == true)
            {
                forceFirstZoomToZoomOut = false;
                zoomFocusPosition.Value = scopeBusiness.BufferSize.Value / 2;
                desiredZoomFactor.Value = ZoomFactor.Zoom.Out;
            }
            else
            {
                desiredZoomFactor.ZoomOut(scopeBusiness.FrameSize, scopeBusiness.BufferSize);
            }

            Zoom(desiredZoomFactor, zoomFocusPosition);
        }

        /// <summary>
        /// Converts the factor into a window width and a start index, stores the focus, and runs
        /// the business zoom under a modeless progress box. For example, frame 1000 at compression
        /// 0.25 gives a 250-point window; focus 600 starts it at 475, while focus 100 starts it at
        /// 0.
        /// </summary>
        public void Zoom(ZoomFactor zoomFactor, BufferPosition zoomFocusPosition)
        {
            double compression = zoomFactor.Compression(scopeBusiness.FrameSize, scopeBusiness.BufferSize);
            uint zoomFrameSize = (uint) (scopeBusiness.FrameSize.Value * compression);
            uint startPosition = 0;

            // This condition reads the focus parameter. When zoomed fully out, or
            // when the focus is within half a frame of the start, the window starts at 0, which
            // avoids an unsigned underflow.
            if ((zoomFactor.Value != ZoomFactor.Zoom.Out) &&
                (zoomFocusPosition.Value > (zoomFrameSize / 2)))
            {
                startPosition = zoomFocusPosition.Value - (zoomFrameSize / 2);
            }

            // The new focus is stored after the start position has been computed.
            this.zoomFocusPosition = zoomFocusPosition;

            // Invoke tasks related to Zoom
            tempZoomMsgBox = new ScopeMessageBox();
            tempZoomMsgBox.StartPosition = FormStartPosition.CenterScreen;
            // The progress box stays up while scopeBusiness.Zoom blocks.
            // ScopeHardware_OnZoomProgressPercent updates its bar during that time.
            tempZoomMsgBox.ShowModeless(null, Dortatro.Scope.Presentation.Properties.Resources.ZoomingDataMessage, Dortatro.Scope.Presentation.Properties.Resources.ZoomingDataTitle, MessageBoxIcon.Asterisk);
            tempZoomMsgBox.ShowProgressBar();

            scopeBusiness.Zoom(zoomFactor, new BufferPosition(startPosition));
            tempZoomMsgBox.Close();
            tempZoomMsgBox = null;
            Focus();
        }

        public Boolean IsRecording
        {
            get
            {
                return isRecording;
            }
        }

        public Boolean IsPlaying
        {
            get
            {
                return isPlaying;
            }
        }
#endregion IScopePresentationPlaybackCommands

#region Printing
        /// <summary>
        /// Stores the framing choice, crops the capture when only the scope area is wanted, and
        /// sends the bitmap to the print service. If no print service is registered, nothing is
        /// printed and screenCapture stays assigned.
        /// </summary>
        private void PrintPage(bool entireScreen, Bitmap bitmap)
        {
            printHeaderFooter = !entireScreen;
            screenCapture = CaptureScopeImageFromScreen(entireScreen, bitmap);

            //
            // send to printer service
            //

            IPrintService printService = ServiceBroker.GetService(typeof(IPrintService)) as IPrintService;
            if (printService != null)
            {
                printService.PrintBmp(screenCapture);

                // delete the temporary screen shot
                screenCapture.Dispose();
                screenCapture = null;
            }
        }

        /// <summary>
        /// Filter index 1 saves JPEG, 2 saves BMP and 3 saves GIF. The empty file name check is
        /// what skips saving when the dialog yields no name.
        /// </summary>
        private void SaveImage(Image imageToSave)
        {
            SaveFileDialog saveImageFileDialog = new SaveFileDialog();
            saveImageFileDialog.Filter = @"Jpeg Image|*.jpg|Bitmap Image|*.bmp|Gif Image|*.gif";
            saveImageFileDialog.Title = Dortatro.Scope.Presentation.Properties.Resources.SaveImageTitle;
            saveImageFileDialog.ShowDialog();

            //If the file name is not an empty string open it for saving.
            if (saveImageFileDialog.FileName != "")
            {
                using (FileStream fileStream = (FileStream)saveImageFileDialog.OpenFile())
                {
                    switch (saveImageFileDialog.FilterIndex)
                    {
                        case 1:
                            imageToSave.Save(fileStream, ImageFormat.Jpeg);
                            break;

                        case 2:
                            imageToSave.Save(fileStream, ImageFormat.Bmp);

                            break;

                        case 3:
                            imageToSave.Save(fileStream, ImageFormat.Gif);

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Draws one page. When framing is on, the capture is shrunk inside a white bitmap with a
        /// centred title at the top and the vehicle year, make and model, or a no-vehicle text,
        /// near the bottom. The capture is disposed afterwards.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            using (Bitmap printBitmap = new Bitmap(screenCapture.Width, screenCapture.Height))
            {
                if (printHeaderFooter)
                {
                    string year;
                    string make;
                    string model;
                    string titleString = Dortatro.Scope.Common.Library.BreadcrumbTrailManager.GetTrailString(Properties.Resources.FormTitle_LabScope, '►');
                    scopeBusiness.GetVehicleInfo(out year, out make, out model);

                    //'No Active Vehicle' string
                    string headerString = Dortatro.Scope.Presentation.Properties.Resources.NoActiveVehicle;
                    // Null vehicle fields count as empty. Only when all three are empty does the
                    // no-vehicle text remain.
                    year = year == null ? string.Empty : year;
                    model = model == null ? string.Empty : model;
                    make = make == null ? string.Empty : make;
                    if (!(string.IsNullOrEmpty(year) && string.IsNullOrEmpty(model) && string.IsNullOrEmpty(make)))
                    {
                        headerString = string.Format("{0} {1} {2} ", year, make, model);
                    }

                    using (Graphics g = Graphics.FromImage(printBitmap))
                    {
                        using (System.Drawing.Font drawFont = new System.Drawing.Font("Arial", 12, FontStyle.Bold))
                        {
                            float height = drawFont.GetHeight(g);
                            // Each ratio is three line heights over the capture size, so the
                            // inflate below removes three line heights from every side. For
                            // example, line height 19 on a width of 1000 leaves an image 886 wide.
                            float percentWidth = (height * 3) / screenCapture.Width;
                            float percentHeight = (height * 3) / screenCapture.Height;

                            Rectangle scaledRect = new Rectangle(0, 0, screenCapture.Width, screenCapture.Height);
                            scaledRect.Inflate((int)(-screenCapture.Width * percentWidth), (int)(-screenCapture.Height * percentHeight));
                            g.Clear(Color.White);
                            g.DrawImage(screenCapture, scaledRect);

                            SizeF titleSize = g.MeasureString(titleString, drawFont);
                            SizeF headerSize = g.MeasureString(headerString, drawFont);
                            float center = printBitmap.Width * .5f;

                            PointF titlePoint = new PointF(center - (titleSize.Width * .5f), 0);
                            PointF headerPoint = new PointF(center - headerSize.Width * .5f, screenCapture.Height - height);

                            g.DrawString(titleString, drawFont, Brushes.Black, titlePoint);
                            g.DrawString(headerString, drawFont, Brushes.Black, headerPoint);
                        }
                    }
                    SendImageToPrinter(e, printBitmap);
                }
                else
                {
                    SendImageToPrinter(e, screenCapture);
                }
            }

            e.HasMorePages = false;

            screenCapture.Dispose();
            screenCapture = null;
        }

        /// <summary>
        /// Converts pixel size to hundredths of an inch using the bitmap's DPI, the unit of
        /// MarginBounds. For example, 1920x1080 at 96 DPI becomes 2000x1125; with margins 650x900
        /// the width ratio 3.08 wins, giving about 650x365. The image is left-aligned and
        /// vertically centred, and shrunk but never enlarged.
        /// </summary>
        private void SendImageToPrinter(PrintPageEventArgs e, Bitmap bitmap)
        {
            float bitmapWidthMilli = (bitmap.Width * 100) / bitmap.HorizontalResolution;
            float bitmapHeightMilli = (bitmap.Height * 100) / bitmap.VerticalResolution;

            float widthPercent = bitmapWidthMilli / e.MarginBounds.Width;
            float heightPercent = bitmapHeightMilli / e.MarginBounds.Height;

            // Scaling applies only when one side overflows the margins. Dividing both sides by the
            // larger ratio keeps the aspect ratio.
            if ((widthPercent > 1) | (heightPercent > 1))
            {
                // Fit by the larger dimension
                if (widthPercent > heightPercent)
                {
                    bitmapWidthMilli /= widthPercent;
                    bitmapHeightMilli /= widthPercent;
                }
                else
                {
                    bitmapWidthMilli /= heightPercent;
                    bitmapHeightMilli /= heightPercent;
                }
            }
            float x = e.MarginBounds.Left;
            float y = e.MarginBounds.Top + ((e.MarginBounds.Height / 2) - (bitmapHeightMilli / 2));
            e.Graphics.DrawImage(bitmap, x, y, bitmapWidthMilli, bitmapHeightMilli);
        }

        /// <summary>
        /// Copies the whole primary screen. When the plot is in standard colors, the inverse scheme
        /// is applied and repainted for the capture and the standard scheme restored afterwards;
        /// frameControl.InvertColors itself is not changed.
        /// </summary>
        private Bitmap CaptureScopeImageFromEntireScreen()
        {
            Focus();

            Point p = Screen.PrimaryScreen.Bounds.Location;
            Size s = Screen.PrimaryScreen.Bounds.Size;

            Bitmap bitmap = new Bitmap(s.Width, s.Height);

            // Capture the screen from invert color mode to standard color mode.
            bool isInvertColor = frameControl.InvertColors;
            if (isInvertColor == false)
            {
                UpdateColorScheme(ColorScheme.DefaultInverse, true);
            }
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.CopyFromScreen(p.X, p.Y, 0, 0, s, CopyPixelOperation.SourceCopy);
            }
            if (isInvertColor == false)
            {
                UpdateColorScheme(ColorScheme.DefaultStandard, true);
            }

            return bitmap;
        }

        /// <summary>
        /// Returns the full-screen bitmap untouched, or a clone of just the control's area after
        /// disposing the full one. Location is pinned to (0,0), so PointToScreen(Location) gives
        /// the control's on-screen origin.
        /// </summary>
        private Bitmap CaptureScopeImageFromScreen(bool entireScreen, Bitmap bitmap)
        {
            Focus();

            if (entireScreen)
            {
                return bitmap;
            }
            else // Scope window only
            {
                Point scopeScreenLocPt = PointToScreen(Location);
                Size scopeScreenSize = Size;
                Rectangle scopeScreenRect = new Rectangle(scopeScreenLocPt, scopeScreenSize);

                Bitmap scopeScreenBitmap = bitmap.Clone(scopeScreenRect, PixelFormat.Undefined);
                bitmap.Dispose();

                return scopeScreenBitmap;
            }
        }

#endregion Printing

#region SetManualThresholdDataHelperMethods
        /// <summary>
        /// Threshold data uses the blocking Invoke, so the raising thread waits until the tool
        /// strip has shown it. The other update helpers queue with BeginInvoke and return at once.
        /// </summary>
        private delegate void SetThresholdDataCallback(ManualThresholdEventArgs eventArgs);

        private void SetManualThresholdData(ManualThresholdEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                SetThresholdDataCallback d = new SetThresholdDataCallback(SetManualThresholdData);
                Invoke(d, new object[] { eventArgs });
            }
            else
            {
                try
                {
                    if (settingsToolStrip != null)
                    {
                        settingsToolStrip.DisplayManualThresholdData(eventArgs);
                    }
                }
                catch (Exception exception)
                {
                    // Exceptions on the UI side are logged and not rethrown, so one bad update
                    // does not break later events. The other helpers do the same.
                    Logging.Error("Error Message: ", exception);
                }
            }
        }
#endregion SetManualThresholdDataHelperMethods

#region UpdateBufferValuesHelperMethods
        private delegate void UpdateBufferValuesCallback(UpdateBufferValuesEventArgs eventArgs);

        /// <summary>
        /// Pushes buffer size, maximum size and position to the playback strip from the UI thread.
        /// </summary>
        protected void UpdateBufferValues(UpdateBufferValuesEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                UpdateBufferValuesCallback d = new UpdateBufferValuesCallback(UpdateBufferValues);
                if (d != null)
                {
                    BeginInvoke(d, new object[] { eventArgs });
                }
            }
            else
            {
                try
                {
                    playbackToolStrip.SetBufferSettings(eventArgs.BufferSize.Value, eventArgs.BufferMaxSize.Value, eventArgs.BufferPosition.Value);
                }
                catch (Exception exception)
                {
                    Logging.Error("Error Message: ", exception);
                }
            }
        }
#endregion UpdateBufferValuesHelperMethods

#region UpdateRpmValuesHelperMethods
        private delegate void UpdateRpmValuesCallback(RpmUpdateEventArgs eventArgs);

        /// <summary>
        /// RPM values go to the plot and, while the setup dialog is open, to that dialog too.
        /// </summary>
        protected void UpdateRpmValues(RpmUpdateEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                UpdateRpmValuesCallback d = new UpdateRpmValuesCallback(UpdateRpmValues);
                if (d != null)
                {
                    BeginInvoke(d, new object[] { eventArgs });
                }
            }
            else
            {
                try
                {
                    frameControl.RpmDataUpdate = eventArgs.RpmValueList;
                    if (setupForm != null)
                    {
                        setupForm.RpmDataUpdate = eventArgs.RpmValueList;
                    }
                }
                catch (Exception exception)
                {
                    Logging.Error("Error Message: ", exception);
                }
            }
        }
#endregion UpdateRpmValuesHelperMethods

#region UpdatePlaybackStatusHelperMethods
        private delegate void UpdatePlaybackStatusCallback(PlaybackStatusUpdateEventArgs eventArgs);

        /// <summary>
        /// Applies the newest playback status: it stores the playing and recording flags, updates
        /// the playback buttons, resets zoom and merge state when recording, clears waveforms when
        /// there is nothing to show, toggles cursor readouts, reports hardware flags and enables
        /// power-off, then repaints.
        /// </summary>
        protected void UpdatePlaybackStatus(PlaybackStatusUpdateEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                UpdatePlaybackStatusCallback d = new UpdatePlaybackStatusCallback(UpdatePlaybackStatus);
                if (d != null)
                {
                    BeginInvoke(d, new object[] { eventArgs });
                }
            }
            else
            {
                try
                {
                    // BeginInvoke can deliver statuses out of order. An older timestamp is
                    // dropped, while an equal one is still applied.
                    if (lastPlaybackStatusTimeStamp > eventArgs.TimeStamp)
                    {
                        // Ignore older playback status
                        return;
                    }
                    lastPlaybackStatusTimeStamp = eventArgs.TimeStamp;

                    isPlaying = eventArgs.CurrentlyPlaying;
                    isRecording = eventArgs.CurrentlyRecording;

                    playbackToolStrip.SetPlaybackStatus(eventArgs.CanRecord, eventArgs.CurrentlyRecording,
                                                        eventArgs.CanPlay, eventArgs.CurrentlyPlaying);
                    // Each recording state re-arms the forced first zoom-out and turns on merging
                    // of partial waveforms.
                    if (eventArgs.CurrentlyRecording)
                    {
                        forceFirstZoomToZoomOut = true;
                    }
                    if (eventArgs.CurrentlyRecording)
                    {
                        mergePartialWaveforms = true;
                    }
                    else
                    {
                        mergePartialWaveforms = false;
                    }
                    // Recording starts from an empty plot, so stale frames are not merged with new
                    // ones.
                    if (eventArgs.CurrentlyRecording)
                    {
                        lastWaveforms = null;
                        frameControl.Waveforms = lastWaveforms;
                    }
                    // With neither recording nor playing possible, the waveforms and the digital
                    // values are both cleared.
                    if (!eventArgs.CanRecord && !eventArgs.CanPlay)
                    {
                        lastWaveforms = null;
                        DigitalValueList digitalValueList = null;

                        frameControl.Waveforms = lastWaveforms;
                        frameControl.DigitalDataUpdate = digitalValueList;
                    }
                    // Not recording, not playing and unable to play means no buffer is available,
                    // so the plot is emptied.
                    if (!(eventArgs.CurrentlyRecording || eventArgs.CurrentlyPlaying || eventArgs.CanPlay))
                    {
                        lastWaveforms = null;
                        frameControl.Waveforms = lastWaveforms;
                    }
                    // Cursor readouts are hidden while data is moving and shown again when it
                    // stops.
                    if (eventArgs.CurrentlyRecording || eventArgs.CurrentlyPlaying)
                    {
                        settingsToolStrip.DisplayCursorData = false;
                        frameControl.DisplayCursorData = false;
                    }
                    else
                    {
                        settingsToolStrip.DisplayCursorData = true;
                        frameControl.DisplayCursorData = true;
                    }

                    frameControl.IsViewerRestricted(instanceType, eventArgs.IsViewerRestricted);
                    frameControl.IsHardwareFound(eventArgs.IsHardwareFound);
                    frameControl.IsDownloadNeeded(eventArgs.IsDownloadNeeded);
                   
                    // On the OBDELIA_M2 hardware type, the reported peripheral state is shown. Module
                    // hardware is always shown as open. Other hardware types leave the state
                    // unchanged.
                    if (scopeSettings != null)
                    {
                        if (scopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2)
                        {
                            frameControl.PeripheralCommState(eventArgs.PeripheralCommState);
                        }
                        else if (scopeSettings.IsModuleHardwareType())
                        {
                            frameControl.PeripheralCommState(DortaTro.Interfaces.PeripheralManager.PeripheralCommunicationState.Communication_Ok);
                        }
                    }
                    // Skipped while closing, since it would change and commit command bar state
                    // during shutdown.
                    if(!IsScopeClosing)
                    {
                        EnableDisablePowerOffButton(eventArgs.CanRecord);
                    }
                    Refresh();
                }
                catch (Exception exception)
                {
                    Logging.Error("Error Message: ", exception);
                }
            }
        }
#endregion UpdatePlaybackStatusHelperMethods

#region UpdateDigitalDataHelperMethods
        private delegate void UpdateDigitalDataCallback(DigitalUpdateEventArgs eventArgs);

        /// <summary>
        /// Digital readings replace the plot's digital data without merging.
        /// </summary>
        protected void UpdateDigitalData(DigitalUpdateEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                UpdateDigitalDataCallback d = new UpdateDigitalDataCallback(UpdateDigitalData);
                if (d != null)
                {
                    BeginInvoke(d, new object[] { eventArgs });
                }
            }
            else
            {
                try
                {
                    frameControl.DigitalDataUpdate = eventArgs.DigitalValueList;
                }
                catch (Exception exception)
                {
                    Logging.Error("Error Message: ", exception);
                }
            }
        }
#endregion UpdateDigitalDataHelperMethods

#region ScopeSettingsHelperMethods
        private delegate void UpdateIgnitionDigitalDataCallback(IgnitionDigitalUpdateEventArgs eventArgs);

        /// <summary>
        /// Ignition digital readings replace the plot's ignition digital data without merging.
        /// </summary>
        protected void UpdateIgnitionDigitalData(IgnitionDigitalUpdateEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                UpdateIgnitionDigitalDataCallback d = new UpdateIgnitionDigitalDataCallback(UpdateIgnitionDigitalData);
                if (d != null)
                {
                    BeginInvoke(d, new object[] { eventArgs });
                }
            }
            else
            {
                try
                {
                    frameControl.IgnitionDigitalDataUpdate = eventArgs.IgnitionDigitalValueList;
                }
                catch (Exception exception)
                {
                    Logging.Error("Error Message: ", exception);
                }
            }
        }

        private delegate void UpdateScopeSettingsCallback(ScopeSettingsChangeEventArgs eventArgs);

        private delegate void UpdateLoadSettingsCallback();
#endregion ScopeSettingsHelperMethods

#region UpdateLoadSettingsHelperMethods
        /// <summary>
        /// Rebuilds the command bar buttons for the newly loaded settings: the old set is removed
        /// first, then the set matching the scope type and hardware is added, and focus moves to
        /// the playback strip. Unlike the other helpers it has no try/catch.
        /// </summary>
        protected void UpdateLoadSettings()
        {
            if (InvokeRequired)
            {
                UpdateLoadSettingsCallback d = new UpdateLoadSettingsCallback(UpdateLoadSettings);
                if (d != null)
                {
                    BeginInvoke(d);
                }
            }
            else
            {
                ClearScopeCommandbarButton();

                AddScopeCommandBarButtons();
                
                //Focus to the playback toolstrip when playback settings changed.
                playbackToolStrip.Focus();
            }
        }
        /// <summary>
        /// The trace order is updated from the new settings before they are assigned, so
        /// frameControl receives a matching order. The hardware type is then read back from the
        /// assigned settings.
        /// </summary>
        protected void UpdateScopeSettings(ScopeSettingsChangeEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                UpdateScopeSettingsCallback d = new UpdateScopeSettingsCallback(UpdateScopeSettings);
                if (d != null)
                {
                    BeginInvoke(d, new object[] { eventArgs });
                }
            }
            else
            {
                try
                {
                    traceZOrder.Update(eventArgs.NewScopeSettings.Traces, eventArgs.TraceIdThatCausedChange);

                    ScopeSettings = eventArgs.NewScopeSettings;

                    // Check if Hardware layer has changed. Since Hardware switching code has been removed, this code 
                    // is included to retain the Layer switch behavoiur in case a need arises
                    ScopeHardwareType updatedHardwareType = scopeSettings.ScopeHardwareType;
                    // Colors are rebuilt only on an actual hardware change, with the current
                    // invert state choosing the scheme.
                    if (hardwareType != updatedHardwareType)
                    {
                        hardwareType = updatedHardwareType;
						
                        // Update the Color Scheme since hardware layer has changed
                        ColorScheme colorScheme = frameControl.InvertColors ? ColorScheme.DefaultInverse : ColorScheme.DefaultStandard;
                        UpdateColorScheme(colorScheme, true);
                    }
                }
                catch (Exception exception)
                {
                    Logging.Error("Error Message: ", exception);
                }
            }
        }
#endregion ScopeSettingsHelperMethods

#region UpdateWaveformDataHelperMethods

        private delegate void UpdateWaveformDataCallback(WaveformUpdateEventArgs eventArgs);

        /// <summary>
        /// Shows a waveform update. The list is replaced when there is no base, the update is full
        /// or null, the base is an ignition waveform or merging is off; otherwise it is merged into
        /// lastWaveforms. Outside recording, each waveform is fitted to its points-per-sweep, and
        /// the result goes to the plot and settings tool strip.
        /// </summary>
        protected void UpdateWaveformData(WaveformUpdateEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                UpdateWaveformDataCallback d = new UpdateWaveformDataCallback(UpdateWaveformData);
                if (d != null)
                {
                    // Marked on the worker thread before queuing, so a cleanup that runs first on
                    // the UI thread knows this delivery is coming.
                    pendingWaveform = true;
                    BeginInvoke(d, new object[] { eventArgs });
                }
            }
            else
            {
                try
                {
                    // When cleanup flagged a queued waveform, that one delivery is skipped so it
                    // cannot redraw data that was just cleared.
                    if (dropNextWaveform == false)
                    {
                        WaveformList mergedWaveforms = lastWaveforms;

                        if (eventArgs.Waveforms == null || eventArgs.Waveforms.IsFullWaveform() || mergedWaveforms == null ||
                            mergedWaveforms.IsIgnitionWaveform || mergePartialWaveforms == false)
                        {
                            if (eventArgs.Waveforms != null)
                            {
                                // Ignition waveforms are rearranged using the current settings
                                // before they are displayed.
                                if(eventArgs.Waveforms.IsIgnitionWaveform)
                                eventArgs.Waveforms.ReorganizeIgnitionWaveform(scopeSettings);
                            }

                            mergedWaveforms = eventArgs.Waveforms;

                            if (!IsRecording && mergedWaveforms != null)
                            {
                                foreach (Waveform waveform in mergedWaveforms)
                                {
                                    // A short waveform is padded with NaN up to its
                                    // points-per-sweep. For example, 800 points with 1000 per
                                    // sweep get 200 NaN entries at the end.
                                    if (waveform.Points.LongLength < waveform.NumberPointsPerSweep.Value)
                                    {
                                        //pad with zeros
                                        float[] padded = new float[waveform.NumberPointsPerSweep.Value];
                                        Array.Copy(waveform.Points, 0, padded, 0, waveform.Points.Length);
                                        for (uint i = (uint) waveform.Points.Length;
                                             i < waveform.NumberPointsPerSweep.Value;
                                             ++i)
                                        {
                                            padded[i] = float.NaN;
                                        }
                                        waveform.Points = padded;
                                    }
                                    else if (waveform.Points.LongLength > waveform.NumberPointsPerSweep.Value)
                                    {
                                        //strim to number of points per sweep
                                        float[] points = new float[waveform.NumberPointsPerSweep.Value];
                                        // A long waveform keeps only its first points-per-sweep
                                        // values.
                                        Array.Copy(waveform.Points, 0, points, 0, waveform.NumberPointsPerSweep.Value);
                                        waveform.Points = points;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Merging changes the previous list in place, so mergedWaveforms and
                            // lastWaveforms remain the same object.
                            mergedWaveforms.WaveformsUpdate(eventArgs.Waveforms, isTriggered);
                        }

                        // Handle zoom when playing
                        if (scopeSettings.ZoomFactor.Value != 0 && IsRecording == false)
                        {
                            if (ZoomFocusPosition.Value < CurrentBufferPosition.Value ||
                                ZoomFocusPosition.Value > CurrentBufferPosition.Value + ZoomFrameSize.Value)
                            {
                                // clamp the zoom focus position to the middle of the zoom frame
                                ZoomFocusPosition = new Dortatro.Scope.Common.Library.BufferPosition(CurrentBufferPosition.Value + ZoomFrameSize.Value / 2);
                            }
                        }

                        frameControl.Waveforms = mergedWaveforms;

                        if (null != eventArgs.Waveforms)
                        {
                            // The trigger indicator follows the incoming update. A null update
                            // turns it off.
                            frameControl.DisplayTriggerFound = eventArgs.Waveforms.DisplayTriggerFound;
                        }
                        else
                        {
                            //Got null waveforms. Scope just started to connect with M3. So Trigger found should display false.
                            frameControl.DisplayTriggerFound = false;
                        }

                        if (settingsToolStrip != null)
                        {
                            settingsToolStrip.Waveforms = mergedWaveforms;
                        }

                        lastWaveforms = mergedWaveforms;


                    }
                    // Both flags are cleared even when the delivery was dropped, so only one
                    // waveform is ever skipped.
                    pendingWaveform = false;
                    dropNextWaveform = false;
                }
                catch (Exception exception)
                {
                    Logging.Error("Error Message: ", exception);
                }
            }
        }
#endregion UpdateWaveformDataHelperMethods

  #region CleanupWaveFormHelperMethods

        private delegate void CleanupWaveFormCallback(EventArgs eventArgs);

        protected void CleanupWaveForm(EventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                CleanupWaveFormCallback d = new CleanupWaveFormCallback(CleanupWaveForm);
                if (d != null)
                {
                    BeginInvoke(d, new object[] { eventArgs });
                }
            }
            else
            {
                try
                {
                    // Avoid a race condition with the last waveform - a waveform has already
                    // been delivered and is pending implementation after the tget on the other
                    // thread has emptied out the queued waveforms and returned null.
                    if (pendingWaveform == true)
                    {
                        dropNextWaveform = true;
                    }

                    // The plot, the trigger indicator, the settings tool strip and the merge base
                    // are all cleared, so the next update starts a fresh list.
                    WaveformList mergedWaveforms = null;

                    frameControl.Waveforms = mergedWaveforms;
                    frameControl.DisplayTriggerFound = false;

                    if (settingsToolStrip != null)
                    {
                        settingsToolStrip.Waveforms = mergedWaveforms;
                    }

                    lastWaveforms = mergedWaveforms;
                }
                catch (Exception exception)
                {
                    Logging.Error("Error Message: ", exception);
                }
            }
        }
#endregion CleanupWaveFormHelperMethods

#region InvertColors
        /// <summary>
        /// Rebuilds only the shared colorSettings field for the given invert state; nothing is
        /// pushed to child controls or repainted here.
        /// </summary>
        protected void HandleInvertColors(bool invert)
        {
            ColorScheme colorScheme = invert ? ColorScheme.DefaultInverse : ColorScheme.DefaultStandard;
            ColorSettingsFactory factory = new ColorSettingsFactory(hardwareType);
            colorSettings = factory.GetColorSettings(colorScheme);
        }
#endregion InvertColors

#region File Save
        /// <summary>
        /// Returns at once when the directory does not exist. Of the files with a vsm, vss, vsc or
        /// v2c extension in any case, only those whose extension is entirely upper case are renamed
        /// to lower case; mixed case such as ".Vss" and vsp files are left alone.
        /// </summary>
        protected void ChangeFileExtToLowercase(string filePath)
        {
            // Check if the directory exists.
            DirectoryInfo dir = new DirectoryInfo(filePath);
            if (!dir.Exists)
            {
                return;
            }

            List<FileInfo> fileInfoList = new List<FileInfo>();
            fileInfoList.AddRange(dir.GetFiles());

            List<FileInfo> fileInfoToSave =
                fileInfoList.FindAll(f => f.Extension.ToLower() == ".vsm" || f.Extension.ToLower() == ".vss" ||
                                          f.Extension.ToLower() == ".vsc" || f.Extension.ToLower() == ".v2c");

            foreach (FileInfo fileInfo in fileInfoToSave)
            {
                if (fileInfo.Extension == ".VSM" || fileInfo.Extension == ".VSS" || fileInfo.Extension == ".VSC" ||
                    fileInfo.Extension == ".V2C")
                {
                    int lastIndex = fileInfo.FullName.LastIndexOf('.');
                    // The name is cut at the last dot and the lower-cased extension appended, for
                    // example RUN.VSS becomes RUN.vss.
                    string fileNameInLowercase = fileInfo.FullName.Substring(0, lastIndex) + fileInfo.Extension.ToLower();
                    fileInfo.MoveTo(fileNameInLowercase);
                }
            }
        }

        /// <summary>
        /// Splits at the last backslash. For example, C:\data\run(1).vss gives the name run(1).vss
        /// and the directory C:\data.
        /// </summary>
        private void GetErrorSavedFileName(string filePath)
        {
            int index = filePath.LastIndexOf('\\');
            errorSavdFileName = filePath.Substring(index + 1);
            this.filePath = filePath.Substring(0, index);
        }

        /// <summary>
        /// Replaces the caller's progress box through the ref parameter with an error box. The
        /// exception message is added on a new line only when one is available.
        /// </summary>
        private void ShowErrorSavingFileMsgBox(ref ScopeMessageBox msgBox, Exception ex)
        {
            msgBox.Close();
            msgBox = null;

            Refresh();

            msgBox = new ScopeMessageBox();
            msgBox.StartPosition = FormStartPosition.CenterScreen;
            msgBox.Show(null, Dortatro.Scope.Presentation.Properties.Resources.SavingErrorMessage + ": " + errorSavdFileName
                + ((ex != null)?string.Format("\n {0}", ex.Message):string.Empty), Dortatro.Scope.Presentation.Properties.Resources.SavingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Replaces the caller's progress box with a warning whose format arguments are the
        /// original file name, the first error message and the name actually written.
        /// </summary>
        private void ShowSavingFileRecoveryMsgBox(ref ScopeMessageBox msgBox, string originalFileName, string error)
        {
            msgBox.Close();
            msgBox = null;

            Refresh();

            msgBox = new ScopeMessageBox();
            msgBox.StartPosition = FormStartPosition.CenterScreen;
            msgBox.Show(null, String.Format(Dortatro.Scope.Presentation.Properties.Resources.SavingRecoveryMessage, Path.GetFileName(originalFileName), error, errorSavdFileName),
                Dortatro.Scope.Presentation.Properties.Resources.SavingRecoveryCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Deletes the first file in filePath whose name matches errorSavdFileName, ignoring case.
        /// Any exception, such as a missing directory, is swallowed.
        /// </summary>
        private void DeleteErrorFile()
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(filePath);

                // File in the input directory.
                foreach (FileInfo fInfo in dir.GetFiles())
                {
                    if (fInfo.Name.ToLower() == errorSavdFileName.ToLower())
                    {
                        fInfo.Delete();
                        break;
                    }
                }
            }

            catch
            {
            }
        }

        /// <summary>
        /// The power-off button follows the CanRecord flag of each playback status, with a commit
        /// each time. Without a power-off command this does nothing.
        /// </summary>
        private void EnableDisablePowerOffButton(bool isHardwareOpen)
        {
            if(cmdPowerOff!=null)
            {
                cmdPowerOff.Enabled = isHardwareOpen;
                cmdManager.CommitChange(contextKey);
            }
            
        }

#endregion File Save

#region Breadcrumb
        /// <summary>
        /// True when the trail is exactly one of the 2-channel, 4-channel, quad or single graphing
        /// meter preset nodes. Probe changes do not rewrite those trails.
        /// </summary>
        private bool IsCurrentBreadcrumbTrailTwoOrFourChannel()
        {
            if ((currentBreadcrumbTrail == Properties.Resources.PresetControl_2ChannelNode) || (currentBreadcrumbTrail == Properties.Resources.PresetControl_4ChannelNode) || (currentBreadcrumbTrail == Properties.Resources.PresetControl_QuadGraphingMeterNode) || (currentBreadcrumbTrail == Properties.Resources.PresetControl_SingleGraphingMeterNode))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks at the text after the last dot. A dot at position 0 does not count. For example,
        /// engine.lsc gives .lsc, so the trail is treated as a preset file. The accepted extensions
        /// are vsc, lsc, isc, mmc and v2c in any case.
        /// </summary>
        private bool IsCurrentBreadcrumbTrailPresetFile()
        {
            bool isPresetCurrentBreadcrumbTrail = false;
            int lastIndex = currentBreadcrumbTrail.LastIndexOf(".");
            if (lastIndex > 0)
            {
                string extension = currentBreadcrumbTrail.Substring(lastIndex, currentBreadcrumbTrail.Length - lastIndex);
                if ((extension.ToLower() == ".vsc") || (extension.ToLower() == ".lsc") || (extension.ToLower() == ".isc") || (extension.ToLower() == ".mmc") || (extension.ToLower() == ".v2c"))
                {
                    isPresetCurrentBreadcrumbTrail = true;
                }
            }
            return isPresetCurrentBreadcrumbTrail;
        }

        /// <summary>
        /// Replaces the last breadcrumb step with a node matching the probe. The Ohms node is used
        /// when the business selected probe is Ohms and the fourth trace carries an Ohms probe;
        /// otherwise the first trace's probe name picks the node. An unmatched name leaves the
        /// trail one step shorter.
        /// </summary>
        private void UpdateLabScopeOrGraphingMultimeterBreadcrumb()
        {
            if (breadcrumbTrailManager != null)
{
                if (String.Compare(scopeBusiness.CurrentSelectedProbe, "Ohms", StringComparison.OrdinalIgnoreCase) == 0 &&
                    scopeSettings.Traces[3].Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS)
                {
                    breadcrumbTrailManager.StepBack(contextKey);
                    breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_OhmsNode);
                }
                else
                {
                    string selectedProbeBreadCrumb = scopeSettings.Traces[0].Probe.Name;
                    breadcrumbTrailManager.StepBack(contextKey);

                    if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeVoltsDC)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_VoltsDCNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeVacuum)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_100PsiVacuumNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbePressure100)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_100PsiPressureNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbePressure500)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_500PsiPressureNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbePressure5000)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_5000PsiPressureNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeLowAmps20)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_LowAmps20Node);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeLowAmps40)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_LowAmps40Node);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeLowAmps60)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_LowAmps60Node);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeIgnition)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_IgnitionScopeNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeMT5030Vacuum)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_MT5030VacuumNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeMT5030Pressure)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_MT5030PressureNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeEEDM506DTemperature)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_EEDM506DTemperatureNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeMCDwell60)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_McDwell60Node);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeMCDwell90)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_McDwell90Node);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeInjectorPulseWidth)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_InjectionPulseWidthNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbePulseWidth)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_PulseWidthNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeDutyCycle)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_DutyCycleNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeFrequency)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_FrequencyNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeVoltsACRms)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_VoltsACRmsNode);
                    }
                    else if (selectedProbeBreadCrumb == Dortatro.Scope.Common.Library.Properties.Resources.TraceProbeVoltsDCAvg)
                    {
                        breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_VoltsDCAvgNode);
                    }
                }

            }
        }

        /// <summary>
        /// Replaces the last breadcrumb step with the first node name contained in the selected
        /// sweep, checked in order parade, cylinder, raster, superimposed, falling back to
        /// single-cylinder ignition. It reads sweepForm, so it must run while that form still
        /// exists.
        /// </summary>
        private void UpdateIgnitionScopeBreadcrumb()
        {
            if (breadcrumbTrailManager != null)
            {
                breadcrumbTrailManager.StepBack(contextKey);

                if( sweepForm.SelectedSweep.Contains(Properties.Resources.PresetControl_ParadeNode))
                {
                    breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_ParadeNode);
                }
                else if (sweepForm.SelectedSweep.Contains(Properties.Resources.PresetControl_CylinderNode))
                {
                    breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_CylinderNode);
                }
                else if (sweepForm.SelectedSweep.Contains(Properties.Resources.PresetControl_RasterNode))
                {
                    breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_RasterNode);
                }
                else if (sweepForm.SelectedSweep.Contains(Properties.Resources.PresetControl_SuperimposedNode))
                {
                    breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_SuperimposedNode);
                }
                else
                {
                    breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.PresetControl_SingleCylinderIgnitionNode);
                }

            }
        }
#endregion Breadcrumb

        /// <summary>
        /// The spacer takes the top panel width minus the four tool strips and 20 pixels. With the
        /// designer sizes, 925 - (4 × 225 + 20) leaves 5 pixels.
        /// </summary>
        private void SetToolStripFillSize()
        {
            int width = preferences.Width + viewToolStrip.Width + settingsToolStrip.Width + commandToolStrip.Width;
            toolStripFill.Size = new Size(toolStripContainer.TopToolStripPanel.Width - (width + 20),
                                                                                                  preferences.Height);
        }
#region Form
        /// <summary>
        /// Detaches itself before calling Close so this handler does not run again, then clears the
        /// field so ShowModelessZoomForm will build a new form.
        /// </summary>
        void ZoomForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (zoomForm != null)
            {
                zoomForm.FormClosed -= new FormClosedEventHandler(ZoomForm_FormClosed);
                zoomForm.Close();
                zoomForm = null;
            }
        }
#endregion
        #region progress bar update interfaces

        /// <summary>
        /// Progress from a multi-frame or snapshot save is forwarded only while the saving box
        /// exists.
        /// </summary>
        public void ScopeData_OnOnSaveAllFramesProgressPercent(int percent)
        {
            if (tempSaveFileMsgBox != null)
            {
                tempSaveFileMsgBox.SetProgressPercent(percent);
            }
        }

        public void ScopeHardware_OnZoomProgressPercent(int percent)
        {
            if (tempZoomMsgBox != null)
            {
                tempZoomMsgBox.SetProgressPercent(percent);
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// Besides the designer components, disposes any trace probe, trace scale, sweep, trigger
        /// or manual threshold dialog that is still alive and not already disposing, and
        /// unsubscribes from commandToolStrip's scheme event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (traceProbeForm != null && !traceProbeForm.Disposed && !traceProbeForm.Disposing)
                {
                    traceProbeForm.Dispose();
                }
                if (traceScaleForm != null && !traceScaleForm.Disposed && !traceScaleForm.Disposing)
                {
                    traceScaleForm.Dispose();
                }
                if (sweepForm != null && !sweepForm.Disposed && !sweepForm.Disposing)
                {
                    sweepForm.Dispose();
                }
                if (triggerFormLS != null && !triggerFormLS.Disposed && !triggerFormLS.Disposing)
                {
                    triggerFormLS.Dispose();
                }
                if (triggerFormIS != null && !triggerFormIS.Disposed && !triggerFormIS.Disposing)
                {
                    triggerFormIS.Dispose();
                }
                if (manualThresholdForm != null && !manualThresholdForm.Disposed && !manualThresholdForm.Disposing)
                {
                    manualThresholdForm.Dispose();
                }
                commandToolStrip.OnColorSchemeChangeEvent -= new CommandToolStrip.ColorSchemeChangeEvent(OnChangeColorSchemeEventHandler);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the spacer and four tool strips in the top panel, frameControl
        /// filling the content panel, and the playback strip in the bottom panel, all on black
        /// backgrounds, with layout suspended until everything is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.playbackToolStrip = new PlaybackToolStrip();
            this.settingsToolStrip = new SettingsToolStrip();
            this.viewToolStrip = new ViewToolStrip();
            this.preferences = new Preferences();
            this.commandToolStrip = new CommandToolStrip();
            this.frameControl = new FrameControl();
            this.toolStripFill = new System.Windows.Forms.ToolStrip();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.SuspendLayout();
            // toolStripContainer
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(902, 520);
            this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(925, 545);
            this.toolStripContainer.TabIndex = 0;
            this.toolStripContainer.Text = "toolStripContainer";
            this.toolStripContainer.ContentPanel.BackColor = System.Drawing.Color.Black;
            // commandToolStrip
            this.commandToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.commandToolStrip.Name = "commandToolStrip";
            this.commandToolStrip.Size = new System.Drawing.Size(225, 25);
            this.commandToolStrip.TabIndex = 4;
            this.commandToolStrip.Text = "commandToolStrip";
            this.commandToolStrip.AutoSize = true;
            this.commandToolStrip.BackColor = System.Drawing.Color.Black;
            // preferences
            this.preferences.Dock = System.Windows.Forms.DockStyle.Left;
            this.preferences.Name = "preferences";
            this.preferences.Size = new System.Drawing.Size(225, 25);
            this.preferences.TabIndex = 1;
            this.preferences.Text = "preferences";
            this.preferences.AutoSize = true;
            this.preferences.BackColor = System.Drawing.Color.Black;
            this.preferences.Anchor = System.Windows.Forms.AnchorStyles.Left;
            // viewToolStrip
            this.viewToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.viewToolStrip.Name = "viewToolStrip";
            this.viewToolStrip.Size = new System.Drawing.Size(225, 25);
            this.viewToolStrip.TabIndex = 3;
            this.viewToolStrip.Text = "viewToolStrip";
            this.viewToolStrip.AutoSize = true;
            this.viewToolStrip.BackColor = System.Drawing.Color.Black;
            // settingsToolStrip
            this.settingsToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingsToolStrip.Name = "settingsToolStrip";
            this.settingsToolStrip.Size = new System.Drawing.Size(225, 25);
            this.settingsToolStrip.TabIndex = 2;
            this.settingsToolStrip.Text = "settingsToolStrip";
            this.settingsToolStrip.AutoSize = true;
            this.settingsToolStrip.BackColor = System.Drawing.Color.Black;
            // playbackToolStrip
            this.playbackToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.playbackToolStrip.Location = new System.Drawing.Point(0, 0);
            this.playbackToolStrip.Name = "playbackToolStrip";
            this.playbackToolStrip.Size = new System.Drawing.Size(500, 105);
            this.playbackToolStrip.TabIndex = 5;
            this.playbackToolStrip.Text = "playbackToolStrip";
            this.playbackToolStrip.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // toolStripFill
            this.toolStripFill.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripFill.Name = " toolStripFill";
            this.toolStripFill.Size = new System.Drawing.Size(345, 25);
            this.toolStripFill.TabIndex = 6;
            this.toolStripFill.Text = " toolStripFill";
            this.toolStripFill.AutoSize = false;
            this.toolStripFill.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            // frameControl
            this.frameControl.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.frameControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameControl.Location = new System.Drawing.Point(0, 0);
            this.frameControl.Name = "frameControl";
            this.frameControl.Size = new System.Drawing.Size(902, 373);
            this.frameControl.TabIndex = 6;
            // toolStripContainer panels
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripFill);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.commandToolStrip);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.viewToolStrip);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.settingsToolStrip);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.preferences);
            this.toolStripContainer.TopToolStripPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStripContainer.TopToolStripPanel.Size = new System.Drawing.Size(925, 30);
            this.toolStripContainer.TopToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer.TopToolStripPanel.AutoSize = true;
            this.toolStripContainer.ContentPanel.Controls.Add(this.frameControl);
            this.toolStripContainer.BottomToolStripPanel.Controls.Add(this.playbackToolStrip);
            this.toolStripContainer.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(0);
            // ScopeControl
            this.BackColor = System.Drawing.Color.Black;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer);
            this.Name = "ScopeControl";
            this.Size = new System.Drawing.Size(902, 545);
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.ContentPanel.PerformLayout();
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
