/*
 * Coordinates a scope instrument between a hardware plugin (IScopeHardware), a file data plugin
 * (IScopeData) and a UI that listens to its events. Every settings edit follows the same path.
 * StartChange clones the current ScopeSettings, a Change* object's Execute edits the clone, and
 * EndChange raises OnScopeSettingsChangeEvent and then commits the clone. On failure, AbortChange
 * rebroadcasts the previous settings instead. Recording and playback move through PlaybackState
 * while openStatus records whether this instance holds the hardware. Background update threads are
 * signalled only while recording or playing, and most live data events are forwarded only while
 * Open. Initialize builds the menus that LoadSettings and DestroyMenus later touch.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Timers;
using Microsoft.Win32;
using DortaTro.Interfaces.SystemSettings;
using DortaTro.Interfaces.VehicleIdentification;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Exceptions;
using Dortatro.Scope.Common.Library.Interfaces;
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Hardware.Interface;
using Dortatro.Scope.Hardware.Business;
using Dortatro.Scope.Data.Interfaces;
using DortaTro.Interfaces.PeripheralManager;

namespace Dortatro.Scope.Business
{
    public class ScopeBusiness : IScopeBusiness, IScopeBusinessSettingsCommands, IScopeBusinessPlaybackCommands, IScopeBusinessDataUpdate, IScopeBusinessViewer, IScopeBusinessFileCommands
    {
        /// <summary>
        /// Static, so it is shared by every ScopeBusiness in the process. Each SendPlaybackStatus
        /// therefore reports the last peripheral state received by any instance, not only by this
        /// one. ScopeHardware_PeripheralCommState is the only writer in this class.
        /// </summary>
        private static PeripheralCommunicationState peripheralCommState = PeripheralCommunicationState.Communication_Ok;

        // Settings backup and restore events
        private IBackupRestore backupRestore;
        /// <summary>
        /// Set by the backup-restore RestoreComplete event and never cleared in this class. Once
        /// true, Stop skips writing the factory preset file, so a restored preset is not
        /// overwritten by the settings of the session that is ending.
        /// </summary>
        private bool scopeSettingsRestoreComplete;

        // Define Interface Independent Plugins
        private IScopeHardware scopeHardware;
        /// <summary>
        /// Data layer for files and playback. BufferSize, FrameSize, CurrentBufferPosition,
        /// StartPlaying, StopPlaying and RequestWaveform fall back to it whenever scopeHardware is
        /// null, which is how a viewer with no hardware plugin works.
        /// </summary>
        private IScopeData scopeData;

        // The overall settings object for the scope
        private ScopeSettings scopeSettings;

        // Define Trace Changes
        private ChangeTraceEnabled changeTraceEnabled;
        private ChangeTraceInverted changeTraceInverted;
        private ChangeTraceCoupling changeTraceCoupling;
        private ChangeTraceFilter changeTraceFilter;
        private ChangeTracePeakDetect changeTracePeakDetect;
        private ChangeTraceProbe changeTraceProbe;
        private ChangeTraceScale changeTraceScale;
        private ChangeTracePosition changeTracePosition;
        private ChangeTraceRasterSpacing changeTraceRasterSpacing;
        private ChangeTraceThreshold changeTraceThreshold;

        // Define Sweep Changes
        private ChangeSweep changeSweep;

        // Define Triggers Changes
        private ChangeTriggerSource changeTriggerSource;
        private ChangeTriggerMode changeTriggerMode;
        private ChangeTriggerLevel changeTriggerLevel;
        private ChangeTriggerDelay changeTriggerDelay;
        private ChangeTriggerSlope changeTriggerSlope;
        private ChangeTriggerCylinderNumber changeTriggerCylinderNumber;

        // Define Cursors Changes
        private ChangeCursorEnabled changeCursorEnabled;
        private ChangeCursorPosition changeCursorPosition;

        // Define Ignition Changes
        private ChangeIgnitionType changeIgnitionType;
        private ChangeIgnitionNumberOfCylinders changeIgnitionNumberOfCylinders;
        private ChangeIgnitionFiringOrder changeIgnitionFiringOrder;
        private ChangeIgnitionPolarity changeIgnitionPolarity;
        private ChangeIgnitionNumberOneTrigger changeIgnitionNumberOneTrigger;
        private ChangeIgnitionRPMFactor changeIgnitionRPMFactor;
        private ChangeIgnitionEngineStroke changeIgnitionEngineStroke;

        // Define Metric Unit Changes
        private ChangePressureUnits changePressureUnits;
        private ChangeVacuumUnits changeVacuumUnits;
        private ChangeTemperatureUnits changeTemperatureUnits;

        // Defaults to Stop
        private PlaybackState playbackState = PlaybackState.Stopped;

        // Defaults to false
        private bool hardwareHasData;

        // Various helper threads
        private WaveformUpdateThread waveformUpdateThread;
        private DigitalUpdateThread digitalUpdateThread;
        private RpmUpdateThread rpmUpdateThread;
        private BufferUpdateThread bufferUpdateThread;
        private PlayUpdateThread playUpdateThread;

        // Snapshot Percentage After
        private SnapshotPercentAfter snapshotPercentAfter;

        // Snapshot Message Box
        private SnapshotMessageBox snapshotMsgBox;

        // Scope instance type
        private ScopeInstanceType instanceType;

        // Members for the Menus
        private MenuStrip scopeMenuStrip;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem saveMultimeterMenuItem;
        private ToolStripMenuItem saveConfigMenuItem;
        private ToolStripMenuItem saveSingleFrameMenuItem;
        private ToolStripMenuItem saveAllFramesMenuItem;
        private ToolStripMenuItem printMenuItem;
        private ToolStripMenuItem setupMenuItem;
        private ToolStripMenuItem unitSetupMenuItem;
        private ToolStripMenuItem snapShotMenuItem;
        private ToolStripMenuItem ignitionSystemMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem scopeAboutMenuItem;

        /// <summary>
        /// This instance's view of the shared hardware. Open means this instance opened it and may
        /// record, play and receive data. InUse means hardware is present but not opened by this
        /// instance. OpenNoComm means it was Open but the link dropped. NoHardware means no
        /// hardware layer has been seen. DownloadNeeded only affects the flags SendPlaybackStatus
        /// reports.
        /// </summary>
        private OpenStatus openStatus = OpenStatus.NoHardware;

        /// <summary>
        /// Window length for the RPM history; GetRpmMinMax drops the oldest entry once the queue
        /// holds this many.
        /// </summary>
        private const int QueueSize = 10;
        /// <summary>
        /// Rolling RPM history behind the Min and Max attached to each RPM update. It is emptied at
        /// the start of recording and of playing, so readings from an earlier session do not widen
        /// the range.
        /// </summary>
        private Queue<int> rpmHistoryQueue = new Queue<int>(QueueSize);

        // Helper members
        private ConfigurationSettings configSettings;

        // Enables the simulator
        private bool simulator;

        // Sets the default file.
        private bool useDefaultFilename;

        // Set the factory menu preset settings.
        private object[] factoryMenuPresetSettings;
        
        // Auto scaler
        private AutoScaler autoScaler = new AutoScaler();

        // Component test scope settings
        private Dictionary<string, string> ctmSettings;

        /// <summary>
        /// Builds one Change* object per kind of edit and the five update threads, then wires the
        /// cascade between the Change objects. When one Change object raises its event, the
        /// subscribed handlers of the others run in the order of the += lines below. This lets a
        /// single edit adjust dependent settings on the same clone before EndChange publishes it.
        /// Finally it registers for backup-restore completion if that service is registered.
        /// </summary>
        public ScopeBusiness()
        {
            //Create the Settings Change Objects
            this.changeTraceEnabled = new ChangeTraceEnabled();
            this.changeTraceInverted = new ChangeTraceInverted();
            this.changeTraceCoupling = new ChangeTraceCoupling();
            this.changeTraceFilter = new ChangeTraceFilter();
            this.changeTracePeakDetect = new ChangeTracePeakDetect();
            this.changeTraceProbe = new ChangeTraceProbe();
            this.changeTraceScale = new ChangeTraceScale();
            this.changeTracePosition = new ChangeTracePosition();
            this.changeTraceRasterSpacing = new ChangeTraceRasterSpacing();
            this.changeTraceThreshold = new ChangeTraceThreshold();
            this.changeSweep = new ChangeSweep();
            this.changeTriggerSource = new ChangeTriggerSource();
            this.changeTriggerMode = new ChangeTriggerMode();
            this.changeTriggerLevel = new ChangeTriggerLevel();
            this.changeTriggerDelay = new ChangeTriggerDelay();
            this.changeTriggerSlope = new ChangeTriggerSlope();
            this.changeTriggerCylinderNumber = new ChangeTriggerCylinderNumber();
            this.changeCursorEnabled = new ChangeCursorEnabled();
            this.changeCursorPosition = new ChangeCursorPosition();
            this.changeIgnitionType = new ChangeIgnitionType();
            this.changeIgnitionNumberOfCylinders = new ChangeIgnitionNumberOfCylinders();
            this.changeIgnitionFiringOrder = new ChangeIgnitionFiringOrder();
            this.changeIgnitionPolarity = new ChangeIgnitionPolarity();
            this.changeIgnitionNumberOneTrigger = new ChangeIgnitionNumberOneTrigger();
            this.changeIgnitionRPMFactor = new ChangeIgnitionRPMFactor();
            this.changeIgnitionEngineStroke = new ChangeIgnitionEngineStroke();
            this.changePressureUnits = new ChangePressureUnits();
            this.changeVacuumUnits = new ChangeVacuumUnits();
            this.changeTemperatureUnits = new ChangeTemperatureUnits();

            //Create the playback threads
            this.waveformUpdateThread = new WaveformUpdateThread();
            this.digitalUpdateThread = new DigitalUpdateThread();
            this.rpmUpdateThread = new RpmUpdateThread();
            this.bufferUpdateThread = new BufferUpdateThread();
            this.playUpdateThread = new PlayUpdateThread();

            // Set the playback commands interface
            this.playUpdateThread.PlaybackCommands = this;

            // A default only; Initialize replaces it with the snapshot setting stored in
            // ScopeConfiguration.
            this.snapshotPercentAfter = SnapshotPercentAfter.Percent_50;

            // Specify event listeners
            this.changeTraceEnabled.OnTraceEnabledChangeEvent += this.changeTriggerSource.TraceEnabledChangeEvent;
            // Trace inversion notifies the trigger level handler, so a level stored for the trace
            // can follow the flipped sign within the same change.
            this.changeTraceInverted.OnTraceInvertChangeEvent += this.changeTriggerLevel.TraceInvertChangeEvent;
            this.changeTracePeakDetect.OnTracePeakDetectChangeEvent += this.changeTraceFilter.TracePeakDetectChangeEvent;
            this.changeTraceFilter.OnTraceFilterChangeEvent += this.changeTracePeakDetect.TraceFilterChangeEvent;
            // A probe change fans out to six dependents: scale, inverted, peak detect, threshold,
            // coupling and enabled. Each of them reacts inside the same change before anything is
            // published. The scale change this can raise then reaches position and raster spacing
            // through the next two links.
            this.changeTraceProbe.OnTraceProbeChangeEvent += this.changeTraceScale.TraceProbeChangeEvent;
            this.changeTraceProbe.OnTraceProbeChangeEvent += this.changeTraceInverted.TraceProbeChangeEvent;
            this.changeTraceProbe.OnTraceProbeChangeEvent += this.changeTracePeakDetect.TraceProbeChangeEvent;
            this.changeTraceProbe.OnTraceProbeChangeEvent += this.changeTraceThreshold.TraceProbeChangeEvent;
            this.changeTraceProbe.OnTraceProbeChangeEvent += this.changeTraceCoupling.TraceProbeChangeEvent;
            this.changeTraceProbe.OnTraceProbeChangeEvent += this.changeTraceEnabled.TraceProbeChangeEvent;
            // A scale change reaches position and raster spacing, which are expressed relative to
            // the full-scale range.
            this.changeTraceScale.OnTraceScaleChangeEvent += this.changeTracePosition.TraceScaleChangeEvent;
            this.changeTraceScale.OnTraceScaleChangeEvent += this.changeTraceRasterSpacing.TraceScaleChangeEvent;
            // A sweep change has the widest reach: probe, scale, enabled, inverted, filter, peak
            // detect, trigger source, trigger delay and cursor position, in this order.
            this.changeSweep.OnSweepChangeEvent += this.changeTraceProbe.SweepChangeEvent;
            this.changeSweep.OnSweepChangeEvent += this.changeTraceScale.SweepChangeEvent;
            this.changeSweep.OnSweepChangeEvent += this.changeTraceEnabled.SweepChangeEvent;
            this.changeSweep.OnSweepChangeEvent += this.changeTraceInverted.SweepChangeEvent;
            this.changeSweep.OnSweepChangeEvent += this.changeTraceFilter.SweepChangeEvent;
            this.changeSweep.OnSweepChangeEvent += this.changeTracePeakDetect.SweepChangeEvent;
            this.changeSweep.OnSweepChangeEvent += this.changeTriggerSource.SweepChangeEvent;
            this.changeSweep.OnSweepChangeEvent += this.changeTriggerDelay.SweepChangeEvent;
            this.changeSweep.OnSweepChangeEvent += this.changeCursorPosition.SweepChangeEvent;
            // An ignition type change reaches cylinder count, number-one trigger, trace enable,
            // inversion and position. A cylinder count change it causes then continues through the
            // links that follow.
            this.changeIgnitionType.OnIgnitionTypeChangeEvent += this.changeIgnitionNumberOfCylinders.IgnitionTypeChangeEvent;
            this.changeIgnitionType.OnIgnitionTypeChangeEvent += this.changeIgnitionNumberOneTrigger.IgnitionTypeChangeEvent;
            this.changeIgnitionType.OnIgnitionTypeChangeEvent += this.changeTraceEnabled.IgnitionTypeChangeEvent;
            this.changeIgnitionType.OnIgnitionTypeChangeEvent += this.changeTraceInverted.IgnitionTypeChangeEvent;
            this.changeIgnitionType.OnIgnitionTypeChangeEvent += this.changeTracePosition.IgnitionTypeChangeEvent;
            // The cylinder count drives firing order, polarity, the trigger cylinder number, the
            // sweep and cursor positions. Because the sweep is among them, a cylinder change can
            // set off the whole sweep cascade as well.
            this.changeIgnitionNumberOfCylinders.OnIgnitionNumberOfCylindersChangeEvent += this.changeIgnitionFiringOrder.IgnitionNumberOfCylindersChangeEvent;
            this.changeIgnitionNumberOfCylinders.OnIgnitionNumberOfCylindersChangeEvent += this.changeIgnitionPolarity.IgnitionNumberOfCylindersChangeEvent;
            this.changeIgnitionNumberOfCylinders.OnIgnitionNumberOfCylindersChangeEvent += this.changeTriggerCylinderNumber.IgnitionNumberOfCylindersChangeEvent;
            this.changeIgnitionNumberOfCylinders.OnIgnitionNumberOfCylindersChangeEvent += this.changeSweep.IgnitionNumberOfCylindersChangeEvent;
            this.changeIgnitionNumberOfCylinders.OnIgnitionNumberOfCylindersChangeEvent += this.changeCursorPosition.IgnitionNumberOfCylindersChangeEvent;
            // Unit preference changes go only to the probe object, which holds the unit-dependent
            // probe data.
            this.changePressureUnits.OnPressureUnitsChangeEvent += this.changeTraceProbe.PressureUnitsChangeEvent;
            this.changeVacuumUnits.OnVacuumUnitsChangeEvent += this.changeTraceProbe.VacuumUnitsChangeEvent;
            this.changeTemperatureUnits.OnTemperatureUnitsChangeEvent += this.changeTraceProbe.TemperatureUnitsChangeEvent;

            // Register for restore complete events
            this.backupRestore = (IBackupRestore)ServiceBroker.GetService(typeof(IBackupRestore));
            // GetService may give null when no backup service is registered. In that case
            // scopeSettingsRestoreComplete stays false and the restore check in Stop never blocks
            // a preset save.
            if (this.backupRestore != null)
            {
                this.backupRestore.RestoreComplete += ScopeSettingsRestoreComplete;
            }
        }

        #region ScopeBusiness Implementation

        #region IScopeBusiness implementation

        public event ScopeSettingsChangeEvent OnScopeSettingsChangeEvent;
        public event LoadSettingsEvent OnLoadSettingsEvent;

        #endregion

        #region IScopeBusinessUserActions implementation

        public event SaveConfiguration OnSaveConfiguration;
        public event SaveSingleFrame OnSaveSingleFrame;
        public event SaveAllFrames OnSaveAllFrames;
        public event SaveSnapshot OnSaveSnapshot;
        public event Print OnPrint;
        public event ShowSetupUnits OnShowSetupUnits;
        public event ShowSetupSnapshot OnShowSetupSnapshot;
        public event ShowSetupIgnition OnShowSetupIgnition;
        public event ShowAbout OnShowAbout;
        public event CleanupWaveForm OnCleanupWaveForm;
        public event ManualThresholdData OnManualThresholdData;

        #endregion

        #region IScopeBusinessSettingsCommands implementation

        /// <summary>
        /// Write-only. It picks the branches in SendPlaybackStatus, GetVehicleInfo, Start and Stop,
        /// and the open/close hardware handlers compare it with the type of the instance that
        /// raised the event. It also names this instance to the hardware in Open and Close.
        /// </summary>
        public ScopeInstanceType ScopeInstanceType
        {
            set
            {
                this.instanceType = value;
            }
        }

        /// <summary>
        /// Plain field access that raises no event. Callers that need listeners informed go through
        /// UpdateSettings, EndChange or LoadSettings, which raise the event and then assign through
        /// this property.
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            get
            {
                return this.scopeSettings;
            }

            set
            {
                this.scopeSettings = value;
            }
        }

        /// <summary>
        /// Null until Initialize runs CreateMenus. After DestroyMenus it still returns the disposed
        /// strip.
        /// </summary>
        public MenuStrip Menu
        {
            get
            {
                return this.scopeMenuStrip;
            }
        }

        /// <summary>
        /// Runs when the hardware plugin is switched. NoHardware or Unknown types drop this
        /// instance to NoHardware. Any other type sets InUse, since this instance has not yet
        /// opened the new device. Settings built for a different hardware type are rebuilt for the
        /// same ScopeType from the new hardware. The type check compares against
        /// this.scopeHardware, so the ScopeHardware property must already point at the new plugin.
        /// The playback status is sent on both branches.
        /// </summary>
        public void ScopeHardwareSwitcher_OnHardwareLayerChanged(object scopeController, HardwareLayerChangedEventArgs eventArgs)
        {
            if (eventArgs != null)
            {
                // A null eventArgs is ignored entirely; no status is sent.
                if (eventArgs.HardwareType == ScopeHardwareType.ScopeHardwareType_NoHardware || eventArgs.HardwareType == ScopeHardwareType.ScopeHardwareType_Unknown)
                {
                    // No hardware
                    this.openStatus = OpenStatus.NoHardware;

                    // Sent the playback status
                    this.SendPlaybackStatus();
                }
                else
                {
                    // Use the hardware handle since it is the logical truth
                    this.openStatus = OpenStatus.InUse;

                    // Since the hardware as been switched, then create and assign default settings from hardware
                    if (this.ScopeSettings != null && this.ScopeSettings.ScopeHardwareType != this.scopeHardware.ScopeHardwareType)
                    {
                        // Create the new scope settings
                        this.ScopeSettings = this.CreateScopeSettings(this.ScopeSettings.ScopeType);

                        // If we're using the DTC Scope, we need to force component settings, these will be
                        // overwritten if Factory Presets or a component test config file passed into the scope
                        if (this.instanceType == ScopeInstanceType.ScopeInstanceType_ComponentTestScope)
                        {
                            // A component test scope reapplies the last dictionary stored by
                            // LoadSettings(Dictionary) on top of the fresh defaults. If none has
                            // been stored yet, ctmSettings is null here.
                            this.LoadSettings(this.ctmSettings);
                        }
                    }

                    // Sent the playback status
                    this.SendPlaybackStatus();
                }
            }
        }

        /// <summary>
        /// Acts only on Suspend, and only while this instance holds the hardware. StopRecording and
        /// StopPlaying each return early unless in their own state, so calling both stops whichever
        /// one is running. Resume and other power modes are ignored, so nothing is restarted here.
        /// </summary>
        public void HandlePowerMode(PowerModes mode)
        {
            if (mode == PowerModes.Suspend)
            {
                // InUse, OpenNoComm and NoHardware instances leave their state alone on suspend.
                if (this.openStatus == OpenStatus.Open && this.scopeHardware != null)
                {
                    this.StopRecording();
                    this.StopPlaying();
                }
            }
        }

        /// <summary>
        /// Create the menu bar based on the current instance type.
        /// </summary>
        protected void CreateMenus()
        {
            // Main Menu
            this.scopeMenuStrip = new MenuStrip();
            // Each item's Name must match a case label in ToolStripMenuItem_Click, which
            // dispatches on Name and throws for any other value. Renaming an item here without
            // changing the switch makes that item throw when clicked.
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMultimeterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSingleFrameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAllFramesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unitSetupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.snapShotMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ignitionSystemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scopeAboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // Layout is suspended while the item tree is built and resumed once at the end, so the
            // strip lays itself out a single time.
            this.scopeMenuStrip.SuspendLayout();
            this.scopeMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.fileMenuItem,
                this.setupMenuItem,
                this.helpMenuItem});
            this.scopeMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.scopeMenuStrip.Name = "m_scopeMenuStrip";
            this.scopeMenuStrip.Size = new System.Drawing.Size(800, 24);
            this.scopeMenuStrip.TabIndex = 1;
            // AllowMerge lets a hosting form merge this strip into its own menu through the
            // standard ToolStrip merge.
            this.scopeMenuStrip.AllowMerge = true;
            this.scopeMenuStrip.Dock = System.Windows.Forms.DockStyle.Top;

            // File Menu
            this.fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.saveMultimeterMenuItem,
                new ToolStripSeparator(),
                this.printMenuItem});
            this.fileMenuItem.Name = "m_fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(40, 20);
            this.fileMenuItem.Text = Dortatro.Scope.Business.Properties.Resources.ScopeModule_FileMenuItem;
            // File and Setup start disabled. Start enables both for a Labscope instance, and Stop
            // disables them again. Help is never disabled here.
            this.fileMenuItem.Enabled = false;

            // Save Sub menu
            this.saveMultimeterMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.saveConfigMenuItem,
                this.saveSingleFrameMenuItem,
                this.saveAllFramesMenuItem});
            this.saveMultimeterMenuItem.Name = "m_saveMultimeterMenuItem";
            this.saveMultimeterMenuItem.Size = new System.Drawing.Size(40, 20);
            this.saveMultimeterMenuItem.Text = Dortatro.Scope.Business.Properties.Resources.ScopeModule_SaveMultimeterMenuItem;

            // Save Configuration
            this.saveConfigMenuItem.Name = "m_saveConfigMenuItem";
            this.saveConfigMenuItem.Size = new System.Drawing.Size(156, 22);
            this.saveConfigMenuItem.Text = Dortatro.Scope.Business.Properties.Resources.ScopeModule_SaveConfigurationMenuItem;
            // Every item shares ToolStripMenuItem_Click. DestroyMenus removes each handler with a
            // new delegate, which works because delegate removal matches on target and method
            // rather than on the delegate instance.
            this.saveConfigMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);

            // Save Single Frame
            this.saveSingleFrameMenuItem.Name = "m_saveSingleFrameMenuItem";
            this.saveSingleFrameMenuItem.Size = new System.Drawing.Size(156, 22);
            this.saveSingleFrameMenuItem.Text = Dortatro.Scope.Business.Properties.Resources.ScopeModule_SaveSingleFrameMenuItem;
            this.saveSingleFrameMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);

            // Save All Frames
            this.saveAllFramesMenuItem.Name = "m_saveAllFramesMenuItem";
            this.saveAllFramesMenuItem.Size = new System.Drawing.Size(156, 22);
            this.saveAllFramesMenuItem.Text = Dortatro.Scope.Business.Properties.Resources.ScopeModule_SaveAllFramesMenuItem;
            this.saveAllFramesMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);

            // Print menu
            this.printMenuItem.Name = "m_printMenuItem";
            this.printMenuItem.Size = new System.Drawing.Size(156, 22);
            this.printMenuItem.Text = Dortatro.Scope.Business.Properties.Resources.ScopeModule_PrintMenuItem;
            this.printMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);

            // Setup Menu
            this.setupMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.unitSetupMenuItem,
                new ToolStripSeparator(),
                this.snapShotMenuItem,
                this.ignitionSystemMenuItem});
            this.setupMenuItem.Name = "m_setupMenuItem";
            this.setupMenuItem.Size = new System.Drawing.Size(40, 20);
            this.setupMenuItem.Text = Dortatro.Scope.Business.Properties.Resources.ScopeModule_SetupMenuItem;
            this.setupMenuItem.Enabled = false;

            // Unit Setup menu
            this.unitSetupMenuItem.Name = "m_unitSetupMenuItem";
            this.unitSetupMenuItem.Size = new System.Drawing.Size(156, 22);
            this.unitSetupMenuItem.Text = Dortatro.Scope.Business.Properties.Resources.ScopeModule_UnitSetupMenuItem;
            this.unitSetupMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);

            // Snapshot menu
            this.snapShotMenuItem.Name = "m_snapShotMenuItem";
            this.snapShotMenuItem.Size = new System.Drawing.Size(156, 22);
            this.snapShotMenuItem.Text = Dortatro.Scope.Business.Properties.Resources.ScopeModule_SnapshotMenuItem;
            this.snapShotMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);

            // Ignition System
            this.ignitionSystemMenuItem.Name = "m_ignitionSystemMenuItem";
            this.ignitionSystemMenuItem.Size = new System.Drawing.Size(156, 22);
            this.ignitionSystemMenuItem.Text = Dortatro.Scope.Business.Properties.Resources.ScopeModule_IgnitionSystemMenuItem;
            // Start later adds this item to Setup or removes it, depending on whether the hardware
            // is a module type. Its place in the drop-down can therefore change after
            // construction.
            this.ignitionSystemMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);

            // Help menu
            this.helpMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.scopeAboutMenuItem,
                new ToolStripSeparator()});
            this.helpMenuItem.Name = "m_helpMenuItem";
            this.helpMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpMenuItem.Text = Dortatro.Scope.Business.Properties.Resources.ScopeModule_HelpMenuItem;

            // Scope About
            this.scopeAboutMenuItem.Name = "m_scopeAboutMenuItem";
            this.scopeAboutMenuItem.Size = new System.Drawing.Size(156, 22);
            this.scopeAboutMenuItem.Text = Dortatro.Scope.Business.Properties.Resources.ScopeModule_ScopeAboutMenuItem;
            this.scopeAboutMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            this.scopeMenuStrip.ResumeLayout(false);
            this.scopeMenuStrip.PerformLayout();
        }

        /// <summary>
        /// Destory the menu bar.
        /// </summary>
        protected void DestroyMenus()
        {
            // Unregister events
            this.saveConfigMenuItem.Click -= new System.EventHandler(this.ToolStripMenuItem_Click);
            this.saveSingleFrameMenuItem.Click -= new System.EventHandler(this.ToolStripMenuItem_Click);
            this.saveAllFramesMenuItem.Click -= new System.EventHandler(this.ToolStripMenuItem_Click);
            this.printMenuItem.Click -= new System.EventHandler(this.ToolStripMenuItem_Click);
            this.unitSetupMenuItem.Click -= new System.EventHandler(this.ToolStripMenuItem_Click);
            this.snapShotMenuItem.Click -= new System.EventHandler(this.ToolStripMenuItem_Click);
            this.ignitionSystemMenuItem.Click -= new System.EventHandler(this.ToolStripMenuItem_Click);
            this.scopeAboutMenuItem.Click -= new System.EventHandler(this.ToolStripMenuItem_Click);
            // Also detaches the restore handler attached in the constructor, so Close ends both
            // the menu and the restore registrations.
            if (this.backupRestore != null)
            {
                this.backupRestore.RestoreComplete -= ScopeSettingsRestoreComplete;
            }
            // After disposal the Menu property still returns this strip; CreateMenus must run
            // again before the menus are used.
            this.scopeMenuStrip.Dispose();          
        }

        /// <summary>
        /// Event handler for menu items.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Assumes the sender is a ToolStripMenuItem; only the items built in CreateMenus are
            // wired to this handler.
            string name = ((ToolStripMenuItem)sender).Name;

            // Most cases only raise the matching UI event when it has a subscriber. The About case
            // first gathers version data and hands it over before asking for the box.
            switch (name)
            {
                case "m_saveConfigMenuItem":
                    if (this.OnSaveConfiguration != null)
                        this.OnSaveConfiguration();
                    break;
                case "m_saveSingleFrameMenuItem":
                    if (this.OnSaveSingleFrame != null)
                        this.OnSaveSingleFrame();
                    break;
                case "m_saveAllFramesMenuItem":
                    if (this.OnSaveAllFrames != null)
                        this.OnSaveAllFrames();
                    break;
                case "m_printMenuItem":
                    if (this.OnPrint != null)
                        this.OnPrint();
                    break;
                case "m_unitSetupMenuItem":
                    if (this.OnShowSetupUnits != null)
                        this.OnShowSetupUnits();
                    break;
                case "m_snapShotMenuItem":
                    if (this.OnShowSetupSnapshot != null)
                        this.OnShowSetupSnapshot();
                    break;
                case "m_ignitionSystemMenuItem":
                    if (this.OnShowSetupIgnition != null)
                        this.OnShowSetupIgnition();
                    break;
                case "m_scopeAboutMenuItem":
                    // These three locals are reused for each DLL in the loop and for nothing else.
                    string fileLocation = string.Empty;
                    string originalFileName = string.Empty;
                    string version = string.Empty;
                    AboutBoxEventArgs aboutBoxEventArgs = new AboutBoxEventArgs();

                    // Lists every DLL in the folder of the executing assembly. The folder is the
                    // assembly location cut before its last backslash.
                    fileLocation = Assembly.GetExecutingAssembly().Location;
                    DirectoryInfo directory = new DirectoryInfo(fileLocation.Substring(0, fileLocation.LastIndexOf('\\')));
                    FileInfo[] files = directory.GetFiles("*.dll");
                    for (int i = 0; i < files.Length; ++i)
                    {
                        // Each DLL contributes its OriginalFilename and ProductVersion from its
                        // version resource. Either value may be null for a file that has no
                        // version resource.
                        System.Diagnostics.FileVersionInfo fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(files[i].FullName);
                        originalFileName = fileVersion.OriginalFilename;
                        version = fileVersion.ProductVersion;
                        aboutBoxEventArgs.AddVersion(new AboutBoxEventArgs.Versions(originalFileName, version));
                    }

                    // Firmware entries are appended after the DLL list and depend on the hardware
                    // type. The M4 and M5 types add two entries and M6 adds three; any other type
                    // adds none.
                    if (this.ScopeHardware.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4 || this.ScopeHardware.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5)
                    {
                        aboutBoxEventArgs.AddVersion(new AboutBoxEventArgs.Versions("Modis.tek", this.scopeHardware.FirmwareVersion));
                        aboutBoxEventArgs.AddVersion(new AboutBoxEventArgs.Versions("EzScope.hex", this.scopeHardware.EZFirmwareVersion));
                    }
                    else if (this.ScopeHardware.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6)
                    {
                        aboutBoxEventArgs.AddVersion(new AboutBoxEventArgs.Versions("Modis3.tek", this.scopeHardware.FirmwareVersion));
                        aboutBoxEventArgs.AddVersion(new AboutBoxEventArgs.Versions("EzScope.hex", this.scopeHardware.EZFirmwareVersion));
                        aboutBoxEventArgs.AddVersion(new AboutBoxEventArgs.Versions("M4pFPGA.bpf", this.scopeHardware.M4pFPGAFirmwareVersion));
                    }

                    // OnAboutBoxDataComplete gets the collected versions before OnShowAbout asks
                    // the UI to show the box, so the data is already in place when the box opens.
                    if (this.OnAboutBoxDataComplete != null)
                    {
                        this.OnAboutBoxDataComplete(aboutBoxEventArgs);
                    }

                    if (this.OnShowAbout != null)
                        this.OnShowAbout();
                    break;
                default:
                    // Reached only when a wired item's Name matches no case, for example after a
                    // rename in CreateMenus.
                    throw new Exception("Invalid ToolStripMenuItem Name");
            }
        }

        #endregion

        #region IScopeBusinessOpen implementation

        /// <summary>
        /// Must run before any method that touches the menu fields, such as LoadSettings(object[])
        /// and DestroyMenus, because only CreateMenus assigns them.
        /// </summary>
        public void Initialize()
        {
            // Create the menus
            this.CreateMenus();

            // Load the snapshot settings from the configuration manager
            this.snapshotPercentAfter = ScopeConfiguration.Instance.GetSnapshotSetting();
        }

        /// <summary>
        /// Closes the hardware without powering it off, unhooks the cross-links listed below and
        /// destroys the menus. Any exception is logged and swallowed, so a failure partway leaves
        /// the later steps undone.
        /// </summary>
        public void Close()
        {
            // CloseHardware runs first, so recording or playback is stopped while the Change links
            // and menus still exist.
            try
            {
                // Close the hardware
                this.CloseHardware(false);

                //Cleanup event handlers
                this.changeTraceEnabled.OnTraceEnabledChangeEvent -= this.changeTriggerSource.TraceEnabledChangeEvent;
                this.changeTraceInverted.OnTraceInvertChangeEvent -= this.changeTriggerLevel.TraceInvertChangeEvent;
                this.changeTracePeakDetect.OnTracePeakDetectChangeEvent -= this.changeTraceFilter.TracePeakDetectChangeEvent;
                this.changeTraceFilter.OnTraceFilterChangeEvent -= this.changeTracePeakDetect.TraceFilterChangeEvent;
                this.changeTraceProbe.OnTraceProbeChangeEvent -= this.changeTraceScale.TraceProbeChangeEvent;
                this.changeTraceScale.OnTraceScaleChangeEvent -= this.changeTracePosition.TraceScaleChangeEvent;
                this.changeSweep.OnSweepChangeEvent -= this.changeTriggerDelay.SweepChangeEvent;
                this.changeSweep.OnSweepChangeEvent -= this.changeCursorPosition.SweepChangeEvent;
                this.changeSweep.OnSweepChangeEvent -= this.changeTraceFilter.SweepChangeEvent;
                this.changeSweep.OnSweepChangeEvent -= this.changeTracePeakDetect.SweepChangeEvent;
                this.changeIgnitionType.OnIgnitionTypeChangeEvent -= this.changeIgnitionNumberOfCylinders.IgnitionTypeChangeEvent;
                this.changeIgnitionType.OnIgnitionTypeChangeEvent -= this.changeIgnitionNumberOneTrigger.IgnitionTypeChangeEvent;
                this.changeIgnitionNumberOfCylinders.OnIgnitionNumberOfCylindersChangeEvent -= this.changeIgnitionFiringOrder.IgnitionNumberOfCylindersChangeEvent;
                this.changeIgnitionNumberOfCylinders.OnIgnitionNumberOfCylindersChangeEvent -= this.changeIgnitionPolarity.IgnitionNumberOfCylindersChangeEvent;
                this.changePressureUnits.OnPressureUnitsChangeEvent -= this.changeTraceProbe.PressureUnitsChangeEvent;
                this.changeVacuumUnits.OnVacuumUnitsChangeEvent -= this.changeTraceProbe.VacuumUnitsChangeEvent;
                this.changeTemperatureUnits.OnTemperatureUnitsChangeEvent -= this.changeTraceProbe.TemperatureUnitsChangeEvent;

                // Destory the menus
                this.DestroyMenus();
            }
            catch(Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// The same hardware shutdown as Close, but with powerOff true. Events and menus stay in
        /// place.
        /// </summary>
        public void PowerOff()
        {
            this.CloseHardware(true);
        }

        /// <summary>
        /// Empty: activation changes neither recording nor hardware state; Start and Stop do that.
        /// </summary>
        public void Activate()
        {
        }

        public void Deactivate()
        {
        }

        #endregion

        #region IScopeBusinessOpenEventHandler implementation

        /// <summary>
        /// Raised when any instance opens the shared hardware. If the opener has this instance's
        /// type, this instance becomes Open. Otherwise it sees InUse, unless no hardware is
        /// present. In every non-null case hardwareHasData is cleared, so Clear stays disabled
        /// until a later StopRecording finds data.
        /// </summary>
        public void ScopeHardware_OnOpenHardware(object scopeHardware, ScopeInstanceEventArgs eventArgs)
        {
            if (eventArgs != null)
            {
                // Check for communications
                if (eventArgs.ScopeInstanceType == this.instanceType)
                {
                    this.openStatus = OpenStatus.Open;
                }
                else
                {
                    if (this.openStatus != OpenStatus.NoHardware)
                    {
                        this.openStatus = OpenStatus.InUse;
                    }
                }

                this.hardwareHasData = false;
                this.SendPlaybackStatus();
            }
        }

        /// <summary>
        /// Mirror of the open handler. When this instance's type closes, its status drops to InUse.
        /// When another type closes, this instance returns to Open unless no hardware is present.
        /// For example, a component test scope closing while a Labscope instance sits in InUse
        /// moves the Labscope to Open.
        /// </summary>
        public void ScopeHardware_OnCloseHardware(object scopeHardware, ScopeInstanceEventArgs eventArgs)
        {
            if (eventArgs != null)
            {
                // Check for communications
                if (eventArgs.ScopeInstanceType == this.instanceType)
                {
                    // We closed the hardware 
                    this.openStatus = OpenStatus.InUse;
                }
                else
                {
                    if (this.openStatus != OpenStatus.NoHardware)
                    {
                        this.openStatus = OpenStatus.Open;
                    }
                }

                this.hardwareHasData = false;
                this.SendPlaybackStatus();
            }
        }

        #endregion

        #region IScopeBusinessPlaybackEventHandler implementation

        /// <summary>
        /// Scope recording events handlers.
        /// </summary>
        /// <param name="scopeHardware">The hardware layer calling this function.</param>
        /// <param name="eventArgs">Extra data.</param>
        public void ScopeHardware_OnStartRecording(object scopeHardware, EventArgs eventArgs)
        {
            // Only matters when this instance does not hold the hardware. A recording started by
            // another instance forces this one to Stopped with no data. An Open instance already
            // set its own state in StartRecording.
            if (this.openStatus != OpenStatus.Open)
            {
                this.playbackState = PlaybackState.Stopped;
                this.hardwareHasData = false;
                this.SendPlaybackStatus();
            }

            // The waveform cleanup event is raised whether or not this instance is Open.
            if (null != this.OnCleanupWaveForm)
            {
                this.OnCleanupWaveForm(this, new EventArgs());
            }
        }

        /// <summary>
        /// Scope recording events handlers.
        /// </summary>
        /// <param name="scopeHardware">The hardware layer calling this function.</param>
        /// <param name="eventArgs">Extra data.</param>
        public void ScopeHardware_OnStopRecording(object scopeHardware, EventArgs eventArgs)
        {
            // The same reset as the start-recording handler, for instances that are not Open. An
            // Open instance keeps the state StopRecording set, including hardwareHasData.
            if (this.openStatus != OpenStatus.Open)
            {
                this.playbackState = PlaybackState.Stopped;
                this.hardwareHasData = false;
                this.SendPlaybackStatus();
            }
        }

        /// <summary>
        /// Scope playing events handlers.
        /// </summary>
        /// <param name="scopeHardware">The hardware layer calling this function.</param>
        /// <param name="eventArgs">Extra data.</param>
        public void ScopeHardware_OnStartPlaying(object scopeHardware, EventArgs eventArgs)
        {
            // Playing events from the hardware reset a non-Open instance to Stopped. Buffered data
            // is kept, unlike the recording handlers.
            if (this.openStatus != OpenStatus.Open)
            {
                this.playbackState = PlaybackState.Stopped;
                this.SendPlaybackStatus();
            }
        }

        /// <summary>
        /// Scope playing events handlers.
        /// </summary>
        /// <param name="scopeHardware">The hardware layer calling this function.</param>
        /// <param name="eventArgs">Extra data.</param>
        public void ScopeHardware_OnStopPlaying(object scopeHardware, EventArgs eventArgs)
        {
            // Same as the start-playing handler: a non-Open instance is put into Stopped and the
            // status is resent.
            if (this.openStatus != OpenStatus.Open)
            {
                this.playbackState = PlaybackState.Stopped;
                this.SendPlaybackStatus();
            }
        }

        /// <summary>
        /// Scope playing events handlers for data.
        /// </summary>
        /// <param name="scopeData">The data layer calling this function.</param>
        /// <param name="eventArgs">Extra data.</param>
        public void ScopeData_OnStartPlaying(object scopeData, EventArgs eventArgs)
        {
            // Don't inform bussiness layer then hardware isn't playing.
        }

        /// <summary>
        /// Scope playing events handlers for data.
        /// </summary>
        /// <param name="scopeData">The data layer calling this function.</param>
        /// <param name="eventArgs">Extra data.</param>
        public void ScopeData_OnStopPlaying(object scopeData, EventArgs eventArgs)
        {
            // Don't inform bussiness layer then hardware isn't playing.
        }

        /// <summary>
        /// Scope recording events handlers.
        /// </summary>
        /// <param name="scopeHardware">The hardware layer calling this function.</param>
        /// <param name="eventArgs">Extra data.</param>
        public void ScopeHardware_OnStartManualSnapshot(object scopeHardware, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Scope recording events handlers.
        /// </summary>
        /// <param name="scopeHardware">The hardware layer calling this function.</param>
        /// <param name="eventArgs">Extra data.</param>
        public void ScopeHardware_OnEndManualSnapshot(object scopeHardware, EventArgs eventArgs)
        {
            // Stops recording. That sets Stopped, records whether the buffer has data and requests
            // the frame at the current position. Stopped is also what lets StartManualSnapshot
            // call StartRecording again after the user saves.
            this.StopRecording();

            // snapshotMsgBox is non-null only while StartManualSnapshot is showing its boxes. An
            // end event outside that window touches no dialog.
            if (this.snapshotMsgBox != null)
            {
                if (this.snapshotMsgBox.Visible)
                {
                    this.snapshotMsgBox.SnapshotComplete();
                }
            }
        }

        /// <summary>
        /// Scope recording events handlers.
        /// </summary>
        /// <param name="scopeHardware">The hardware layer calling this function.</param>
        /// <param name="eventArgs">Extra data.</param>
        public void ScopeHardware_OnAbortManualSnapshot(object scopeHardware, EventArgs eventArgs)
        {
            // No hardware abort call is made here; stopping recording is the whole effect.
            this.StopRecording();
        }

        /// <summary>
        /// Manual threshold readings are forwarded only while this instance holds the hardware.
        /// </summary>
        public void ScopeHardware_OnManualThresholdData(object sender, ManualThresholdEventArgs eventArgs)
        {
            if (this.openStatus == OpenStatus.Open && this.OnManualThresholdData != null)
            {
                this.OnManualThresholdData(this, eventArgs);
            }
        }
        #endregion

        #region IScopeBusinessSettingsEventHandler implementation

        /// <summary>
        /// Writes the calibration flag into the settings carried by the event, which need not be
        /// this.scopeSettings. eventArgs must be non-null, because its ScopeSettings and TraceId
        /// are used without a check.
        /// </summary>
        public void ScopeHardware_OnProbeCalibrationUpdate(object scopeHardware, ProbeCalibrationUpdateEventArgs eventArgs)
        {
            eventArgs.ScopeSettings.Traces[eventArgs.TraceId].Calibrated = eventArgs.Calibrated;

            // Send the notification
            if (this.OnScopeSettingsChangeEvent != null)
            {
                // Those settings go out as both new and previous, so listeners refresh rather than
                // see an edit. The first flag is true whenever this instance is not Open.
                ScopeSettingsChangeEventArgs args = new ScopeSettingsChangeEventArgs((this.openStatus != OpenStatus.Open), eventArgs.ScopeSettings, eventArgs.ScopeSettings);
                this.OnScopeSettingsChangeEvent(this, args);
            }
        }

        /// <summary>
        /// A finished download leads straight into recording. StartRecording does nothing unless
        /// the state is Stopped and a hardware plugin is set.
        /// </summary>
        public void ScopeHardware_OnDownloadCompleted(object scopeHardware, EventArgs eventArgs)
        {
            this.StartRecording();
        }

        /// <summary>
        /// Copies the zoom factor to the play thread when there are no previous settings to
        /// compare, or when the zoom value changed. eventArgs and its NewScopeSettings must be
        /// non-null.
        /// </summary>
        public void ScopeBusiness_OnScopeSettingsChangeEvent(object scopeBusiness, ScopeSettingsChangeEventArgs eventArgs)
        {
            if (eventArgs.PreviousScopeSettings == null || eventArgs.NewScopeSettings.ZoomFactor.Value != eventArgs.PreviousScopeSettings.ZoomFactor.Value)
            {
                if (this.playUpdateThread != null)
                {
                    // Set the zoom factor for playback
                    this.playUpdateThread.ZoomFactor = eventArgs.NewScopeSettings.ZoomFactor;
                }
            }
        }

        /// <summary>
        /// Tracks link transitions. The new state is stored for SendPlaybackStatus before
        /// openStatus is examined, so any status sent below already carries it.
        /// </summary>
        public void ScopeHardware_PeripheralCommState(object sender, PeripheralCommunicationEventArgs eventArgs)
        {
            peripheralCommState = eventArgs.PeripheralCommState;
            // When the link is good, OpenNoComm goes back to Open and NoHardware becomes InUse. An
            // InUse instance on the OBDELIA_M2 hardware type only resends its status.
            if (eventArgs.PeripheralCommState == PeripheralCommunicationState.Communication_Ok)
            {
                if (this.openStatus == OpenStatus.OpenNoComm)
                {
                    // We communicated to a scope already in use
                    this.openStatus = OpenStatus.Open;
                    this.SendPlaybackStatus();
                }
                else if (this.openStatus == OpenStatus.NoHardware)
                {
                    // We communicated to a scope already in use
                    this.openStatus = OpenStatus.InUse;
                    this.SendPlaybackStatus();
                }
                else if (this.scopeSettings != null && this.scopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2 && this.openStatus == OpenStatus.InUse)
                {
                    this.SendPlaybackStatus();
                }
            }
            else
            {
                // When the link fails, an Open instance drops to OpenNoComm. Playback is stopped
                // and its data dropped; otherwise only the status is resent, and a recording in
                // progress is not stopped here.
                if (this.openStatus == OpenStatus.Open)
                {
                    // We don't communicated to the scope that we were using
                    this.openStatus = OpenStatus.OpenNoComm;

                    // Stop the background thread we can't do anything if we don't have communications
                    if (playbackState == PlaybackState.Playing)
                    {
                        this.hardwareHasData = false;
                        // openStatus is already OpenNoComm at this point, so StopPlaying takes one
                        // of its OpenNoComm branches instead of calling the hardware.
                        this.StopPlaying();
                    }
                    else
                        this.SendPlaybackStatus();
                }
                else if (this.scopeSettings != null && this.scopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2 && this.openStatus == OpenStatus.InUse)
                {
                    this.SendPlaybackStatus();
                }
            }
        }
        #endregion

        #region IScopeBusinessDataUpdate implementation

        /// <summary>
        /// Receives the button and presence flags built by SendPlaybackStatus. Without a
        /// subscriber, SendPlaybackStatus does nothing at all.
        /// </summary>
        public event PlaybackStatusUpdate OnPlaybackStatusUpdate;

        public event AboutBoxDataComplete OnAboutBoxDataComplete;

        /// <summary>
        /// Send the playback status.
        /// </summary>
        protected void SendPlaybackStatus()
        {
            // With no status listener the method returns without anything, including the
            // attribute-visibility settings broadcast at the end.
            if (this.OnPlaybackStatusUpdate != null)
            {
                bool openSuccessful = false;
                bool recorderButtonUp = false;
                bool playPauseButtonUp = false;
                bool adapterIsPresent = false;
                bool dataReadyForClear = false;
                bool hardwareIsPresent = false;
                bool isDownloadNeeded = false;

                // Flags are chosen by instance type. An instance type with no case here sends
                // every flag false.
                switch (this.instanceType)
                {
                    case ScopeInstanceType.ScopeInstanceType_ScopeDataViewer:
                        if (this.ScopeSettings != null)
                        {
                            // A viewer offers Clear once the file holds more than it shows. An
                            // ignition sweep needs more than one buffer entry; other sweeps need
                            // more than one frame. For example, a buffer of 2000 with a frame of
                            // 1000 gives true, while 1000 and 1000 give false.
                            if (ScopeSettings.Sweep.IsIgnitionSweep())
                            {
                                dataReadyForClear = (this.scopeData.BufferSize.Value > 1);
                            }
                            else
                            {
                                dataReadyForClear = (this.scopeData.BufferSize.Value > this.scopeData.FrameSize.Value);
                            }
                        }
                        else
                        {
                            dataReadyForClear = false;
                        }
                        playPauseButtonUp = (this.playbackState == PlaybackState.Playing);
                        // A viewer always reports hardware as present and never reports an adapter
                        // or a successful open.
                        hardwareIsPresent = true;
                        break;
                    case ScopeInstanceType.ScopeInstanceType_Labscope:
                    case ScopeInstanceType.ScopeInstanceType_ComponentTestScope:
                        // Live instances derive their flags from openStatus. Only Open reports
                        // data ready for Clear and a recorder or play button state.
                        switch (this.openStatus)
                        {
                            case OpenStatus.Open:
                                openSuccessful = true;
                                recorderButtonUp = (this.playbackState == PlaybackState.Recording);
                                dataReadyForClear = this.hardwareHasData;
                                playPauseButtonUp = (this.playbackState == PlaybackState.Playing);
                                hardwareIsPresent = true;
                                break;
                            case OpenStatus.InUse:
                                {
                                    // An InUse instance may open only when the hardware is neither
                                    // recording nor playing. Otherwise the adapter is reported as
                                    // present but busy. hardwareIsPresent always comes out true in
                                    // this case.
                                    openSuccessful = (!this.scopeHardware.IsRecording() && !this.scopeHardware.IsPlaying());
                                    adapterIsPresent = !openSuccessful;
                                    hardwareIsPresent = ( this.openStatus != OpenStatus.NoHardware);
                                }
                                break;
                            // DownloadNeeded reports hardware as present and asks for a download;
                            // every other flag stays false.
                            case OpenStatus.DownloadNeeded:
                                hardwareIsPresent = true;
                                isDownloadNeeded = true;
                                break;
                            // Covers NoHardware and OpenNoComm. Both leave adapterIsPresent false;
                            // hardwareIsPresent is true for OpenNoComm and false for NoHardware.
                            default:
                                adapterIsPresent = (this.openStatus == OpenStatus.InUse);
                                hardwareIsPresent = (this.openStatus != OpenStatus.NoHardware);
                                break;
                        }
                        break;
                }

                // Send the notification
                this.OnPlaybackStatusUpdate(this, new PlaybackStatusUpdateEventArgs(openSuccessful, recorderButtonUp, dataReadyForClear, playPauseButtonUp, adapterIsPresent, hardwareIsPresent, isDownloadNeeded, ScopeBusiness.peripheralCommState));

                // Settings are optional here. When present, their attribute visibility is set, and
                // a broadcast carries the same object as both new and previous.
                if (this.ScopeSettings != null)
                {
                    // Also send the visibility of the attributes
                    bool displayDigitalAttributes = dataReadyForClear;

                    // Digital attributes show whenever this instance cannot record live data
                    // (InUse, NoHardware, OpenNoComm) or has data to clear. An Open instance with
                    // no data hides them.
                    if (this.openStatus == OpenStatus.InUse || this.openStatus == OpenStatus.NoHardware || this.openStatus == OpenStatus.OpenNoComm)
                    {
                        displayDigitalAttributes = true;
                    }

                    this.ScopeSettings.SetAttibuteVisibility(displayDigitalAttributes);

                    // Send the settings change
                    if (this.OnScopeSettingsChangeEvent != null)
                    {
                        ScopeSettingsChangeEventArgs args = new ScopeSettingsChangeEventArgs((this.openStatus != OpenStatus.Open), ScopeSettings, ScopeSettings);
                        this.OnScopeSettingsChangeEvent(this, args);
                    }
                }
            }
        }

        /// <summary>
        /// Stops whichever activity is running, then asks the hardware to close for this instance
        /// type when the status is Open or InUse. powerOff is false from Close and true from
        /// PowerOff. openStatus itself is not changed here.
        /// </summary>
        protected void CloseHardware(bool powerOff)
        {
            // Stop recording if were recording
            if (this.playbackState == PlaybackState.Recording)
            {
                this.StopRecording();
            }
            else if (this.playbackState == PlaybackState.Playing)
            {
                this.StopPlaying();
            }

            // Close the hardware handle
            if (this.openStatus == OpenStatus.Open || this.openStatus == OpenStatus.InUse)
            {
                // Tell the scope hardware to close in case it hasn't
                if (this.scopeHardware != null)
                {
                    // The hardware is told to close even when this instance is only InUse, and the
                    // call passes this instance's type.
                    this.scopeHardware.Close(this.instanceType, powerOff);
                }
            }
        }

        /// <summary>
        /// Waveform events.
        /// </summary>
        public event BusinessDataUpdate OnBusinessWaveformDataUpdate;

        /// <summary>
        /// Waveform data events handlers.
        /// </summary>
        /// <param name="scopeHardware">The hardware layer calling this function.</param>
        public void ScopeHardware_OnWaveformDataUpdate(object scopeHardware, WaveformUpdateEventArgs dataUpdateEventArgs)
        {
            // A viewer forwards waveforms whatever its openStatus. Other instances forward them
            // only while Open.
            if (this.instanceType == ScopeInstanceType.ScopeInstanceType_ScopeDataViewer || this.openStatus == OpenStatus.Open)
            {
                if (this.OnBusinessWaveformDataUpdate != null)
                {
                    this.OnBusinessWaveformDataUpdate(this, dataUpdateEventArgs);
                }
            }
        }

        /// <summary>
        /// Digital data events.
        /// </summary>
        public event BusinessDigitalDataUpdate OnBusinessDigitalDataUpdate;

        /// <summary>
        /// Digital data events handlers.
        /// </summary>
        /// <param name="scopeHardware">The hardware layer calling this function.</param>
        public void ScopeHardware_OnDigitalDataUpdate(object scopeHardware, DigitalUpdateEventArgs digitalUpdateEventArgs)
        {
            // Digital data is forwarded only while Open, with no exception for viewers.
            if (this.openStatus == OpenStatus.Open)
            {
                if (this.OnBusinessDigitalDataUpdate != null)
                {
                    this.OnBusinessDigitalDataUpdate(this, digitalUpdateEventArgs);
                }
            }
        }

        /// <summary>
        /// Returns the min or max of a given list.
        /// </summary>
        /// <param name="rpmQueue">List of integers</param>
        /// <param name="value">The value to check</param>
        /// <param name="minOperation">True is min false is max</param>
        /// <param name="queueSize">The size of the queue</param>
        /// <returns>The min or max of a queue</returns>
        private int GetRpmMinMax(Queue<int> rpmQueue, int value, bool minOperation, int queueSize)
        {
            // Once the queue holds queueSize entries, the oldest is dequeued before the new value
            // is added, so the count never exceeds queueSize.
            if (rpmQueue.Count >= queueSize)
            {
                rpmQueue.Dequeue();
                rpmQueue.Enqueue(value);
            }
            else
            {
                rpmQueue.Enqueue(value);
            }

            // The starting values are 10000 for min and 0 for max. A window whose readings all
            // exceed 10000 reports a min of 10000, and one holding only negative readings reports
            // a max of 0.
            int rpmMinMax = minOperation ? 10000 : 0;

            foreach (int rpmValue in rpmQueue)
            {
                if (minOperation)
                {
                    if (rpmValue < rpmMinMax)
                    {
                        rpmMinMax = rpmValue;
                    }
                }
                else if (rpmValue > rpmMinMax)
                {
                    rpmMinMax = rpmValue;
                }
            }

            return rpmMinMax;
        }

        /// <summary>
        /// Rpm data events.
        /// </summary>
        public event BusinessRpmDataUpdate OnBusinessRpmDataUpdate;

        /// <summary>
        /// Rpm data events handlers.
        /// </summary>
        /// <param name="scopeHardware">The hardware layer calling this function.</param>
        public void ScopeHardware_OnRpmDataUpdate(object scopeHardware, RpmUpdateEventArgs rpmUpdateEventArgs)
        {
            // Only the first RPM entry gets Min and Max, and an empty or null list skips this
            // step. Both calls enqueue the same reading, so the ten-slot queue holds the last five
            // readings, each twice. For example, readings 800 then 900 leave 800, 800, 900, 900,
            // giving Min 800 and Max 900.
            if (rpmUpdateEventArgs != null && rpmUpdateEventArgs.RpmValueList != null && rpmUpdateEventArgs.RpmValueList.Count > 0)
            {
                rpmUpdateEventArgs.RpmValueList[0].Min = this.GetRpmMinMax(this.rpmHistoryQueue, rpmUpdateEventArgs.RpmValueList[0].Value, true, ScopeBusiness.QueueSize);
                rpmUpdateEventArgs.RpmValueList[0].Max = this.GetRpmMinMax(this.rpmHistoryQueue, rpmUpdateEventArgs.RpmValueList[0].Value, false, ScopeBusiness.QueueSize);
            }

            // The history above is updated even when not Open; only the forwarding of the event
            // depends on openStatus.
            if (this.openStatus == OpenStatus.Open)
            {
                if (this.OnBusinessRpmDataUpdate != null)
                {
                    this.OnBusinessRpmDataUpdate(this, rpmUpdateEventArgs);
                }
            }
        }

        /// <summary>
        /// Resets the history queue to 0.
        /// </summary>
        public void ResetRpmHistoryQueue()
        {
            // Called by StartRecording and by both StartPlaying branches, so each session's min
            // and max start from an empty window.
            if (this.rpmHistoryQueue != null)
            {
                this.rpmHistoryQueue.Clear();
            }
        }

        /// <summary>
        /// Ignition data events.
        /// </summary>
        public event BusinessIgnitionDigitalDataUpdate OnBusinessIgnitionDigitalDataUpdate;

        /// <summary>
        /// Ignition digital data events handlers.
        /// </summary>
        /// <param name="scopeHardware">The hardware layer calling this function.</param>
        public void ScopeHardware_OnIgnitionDigitalDataUpdate(object scopeHardware, IgnitionDigitalUpdateEventArgs ignitionDigitalUpdateEventArgs)
        {
            if (this.openStatus == OpenStatus.Open)
            {
                if (this.OnBusinessIgnitionDigitalDataUpdate != null)
                {
                    this.OnBusinessIgnitionDigitalDataUpdate(this, ignitionDigitalUpdateEventArgs);
                }
            }
        }

        /// <summary>
        /// Buffer data events.
        /// </summary>
        public event UpdateBufferValues OnUpdateBufferValues;

        /// <summary>
        /// Buffer data events handlers.
        /// </summary>
        /// <param name="scopeHardware">The hardware layer calling this function.</param>
        public void ScopeHardware_OnUpdateBufferValues(object scopeHardware, UpdateBufferValuesEventArgs eventArgs)
        {
            // Hardware buffer updates are forwarded only while Open.
            if (this.openStatus == OpenStatus.Open)
            {
                if (this.OnUpdateBufferValues != null)
                {
                    this.OnUpdateBufferValues(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Buffer data events handlers.
        /// </summary>
        /// <param name="scopeData">The data layer calling this function.</param>
        public void ScopeData_OnUpdateBufferValues(object scopeData, UpdateBufferValuesEventArgs eventArgs)
        {
            // Data-layer buffer updates are forwarded without any openStatus check.
            if (this.OnUpdateBufferValues != null)
            {
                this.OnUpdateBufferValues(this, eventArgs);
            }
        }

        /// <summary>
        /// Gets or sets the hardware plugin.
        /// </summary>
        public IScopeHardware ScopeHardware
        {
            // Also gives the same plugin to the four recording threads. The play thread gets no
            // hardware reference here; it works through PlaybackCommands, which the constructor
            // set to this object. Assigning null passes null to all four threads.
            set
            {
                this.scopeHardware = value;
                this.waveformUpdateThread.ScopeHardware = this.scopeHardware;
                this.digitalUpdateThread.ScopeHardware = this.scopeHardware;
                this.rpmUpdateThread.ScopeHardware = this.scopeHardware;
                this.bufferUpdateThread.ScopeHardware = this.scopeHardware;
            }

            get
            {
                return scopeHardware;
            }
        }

        /// <summary>
        /// Gets or sets the data plugin.
        /// </summary>
        public IScopeData ScopeData
        {
            // Write-only; used whenever scopeHardware is null, and for all file reads and writes.
            set
            {
                this.scopeData = value;
            }
        }

        #endregion

        #region IScopeBusinessFileCommands implementation

        /// <summary>
        /// Stops any activity, then loads a file according to its extension group. Configuration
        /// files only replace settings. Single-frame and all-frames files replace settings, force
        /// Stopped and push the waveforms read from the data layer. It returns false only when the
        /// data layer's read returns null. An extension in none of the groups falls through and
        /// still returns true, with nothing loaded.
        /// </summary>
        public bool OpenFiles(string filename, bool isFactoryMenuPreset)
        {
            // Stored first. LoadSettings later passes this flag back in, and the ignition setters
            // read it to decide whether to persist.
            IsFactoryMenuPreset = isFactoryMenuPreset;

            // Stopping first keeps the update threads from delivering live frames over the file's
            // data.
            this.CheckHardwareStatus();

            // For "preset.VSC", LastIndexOf gives 6 and the substring is ".VSC", which is compared
            // in lower case. A name with no dot makes LastIndexOf return -1, and Substring then
            // throws ArgumentOutOfRangeException.
            string extension = filename.Substring(filename.LastIndexOf("."), filename.Length - filename.LastIndexOf("."));

            // Check for configuration format
            if (extension.ToLower() == ".vsc" || extension.ToLower() == ".lsc" || extension.ToLower() == ".isc" || extension.ToLower() == ".mmc" || extension.ToLower() == ".v2c")
            {
                // Read in the data file
                ScopeSettings scopeSettings = this.scopeData.ReadConfigurationData(filename);
                // A null read returns before anything changes, so the current settings and state
                // stay as they were.
                if (scopeSettings == null)
                {
                    // Invalid read
                    return false;
                }

                // Only .vsc and .v2c receive the global units, and the global ignition values when
                // isFactoryMenuPreset is true. The other configuration types keep the values
                // stored in the file.
                if (extension.ToLower() == ".vsc" || extension.ToLower() == ".v2c")
                {
                    //There is the case where the hardware on a saved configuration file changed, and a valid
                    //trace probe and index isn't assigned to the first index location.  For this reason we
                    //have to figure out what the probe type should be and assign it to the first trace header
                    scopeSettings = this.UpdateScopeSettingsWithGlobalSettings(scopeSettings, isFactoryMenuPreset);
                }

                // Update the current settings
                this.UpdateSettings(scopeSettings);

                // Raised after UpdateSettings, whether or not listeners accepted the new settings.
                if (this.OnOpenConfigurationComplete != null)
                {
                    this.OnOpenConfigurationComplete();
                }
            }
            // Check for single frame format
            else if (extension.ToLower() == ".vss" || extension.ToLower() == ".lss" || extension.ToLower() == ".iss" || extension.ToLower() == ".mms")
            {
                // Read in the data file
                ScopeSettings scopeSettings = this.scopeData.ReadSingleFrameData(filename);
                // Same null handling as the configuration branch: nothing changes on a failed
                // read.
                if (scopeSettings == null)
                {
                    // Invalid read
                    return false;
                }

                // Update the data
                this.UpdateSettings(scopeSettings);

                // Update into stop
                this.playbackState = PlaybackState.Stopped;
                // The status is sent after forcing Stopped. For a viewer this can enable Clear
                // once the loaded buffer exceeds one frame.
                this.SendPlaybackStatus();

                // Send the single frame down
                if (this.OnBusinessWaveformDataUpdate != null)
                {
                    // Waveforms are read at the data layer's default read type. A null result
                    // skips the update, but the open still counts as successful.
                    WaveformUpdateEventArgs waveformEventArgs = new WaveformUpdateEventArgs();

                    // Grab the waveforms
                    waveformEventArgs.Waveforms = this.scopeData.GetWaveforms(GetWaveformReadType.GetWaveformReadType_Default);

                    if (waveformEventArgs.Waveforms != null)
                    {
                        this.OnBusinessWaveformDataUpdate(this, waveformEventArgs);
                    }
                }

                if (this.OnOpenConfigurationComplete != null)
                {
                    this.OnOpenConfigurationComplete();
                }
            }
            // Check for all frames format
            else if (extension.ToLower() == ".vsm" || extension.ToLower() == ".lsm" || extension.ToLower() == ".ism" || extension.ToLower() == ".mmm" || extension.ToLower() == ".lsp" || extension.ToLower() == ".isp" || extension.ToLower() == ".mmp")
            {
                // Read in the data file
                ScopeSettings scopeSettings = this.scopeData.ReadAllFramesData(filename);
                // All-frames and playback files follow the same steps as single frames and differ
                // only in the read call.
                if (scopeSettings == null)
                {
                    // Invalid read
                    return false;
                }

                // Update the data
                this.UpdateSettings(scopeSettings);

                // Update into stop
                this.playbackState = PlaybackState.Stopped;
                this.SendPlaybackStatus();

                // Send the single frame down
                if (this.OnBusinessWaveformDataUpdate != null)
                {
                    WaveformUpdateEventArgs waveformEventArgs = new WaveformUpdateEventArgs();

                    // Grab the waveforms
                    waveformEventArgs.Waveforms = this.scopeData.GetWaveforms(GetWaveformReadType.GetWaveformReadType_Default);

                    if (waveformEventArgs.Waveforms != null)
                    {
                        this.OnBusinessWaveformDataUpdate(this, waveformEventArgs);
                    }
                }

                if (this.OnOpenConfigurationComplete != null)
                {
                    this.OnOpenConfigurationComplete();
                }
            }

            // All good
            return true;
        }

        /// <summary>
        /// Stops activity, fetches vehicle info for the file header and writes the current
        /// ScopeSettings. The completion event is raised without checking a result, while the frame
        /// and snapshot saves raise theirs only when the write returns true.
        /// </summary>
        public void SaveConfiguration(string filename, string description)
        {
            // Stopping first keeps the settings and buffer from changing under the write.
            this.CheckHardwareStatus();

            // Get the make year and model from the data layer
            string year;
            string make;
            string model;
            // In simulator mode the vehicle values are fixed sample strings rather than the shop's
            // selection.
            this.GetVehicleInfo(this.simulator, out make, out year, out model);

            // Save the configuration data
            this.scopeData.WriteConfigurationData(filename, make, year, model, description, this.ScopeSettings);

            if (this.OnSaveConfigurationComplete != null)
            {
                this.OnSaveConfigurationComplete();
            }
        }

        /// <summary>
        /// Same flow as SaveConfiguration, but completion is signalled only when
        /// WriteSingleFrameData returns true.
        /// </summary>
        public void SaveSingleFrame(string filename, string description)
        {
            this.CheckHardwareStatus();

            // Get the make year and model from the data layer
            string year;
            string make;
            string model;
            this.GetVehicleInfo(this.simulator, out make, out year, out model);

            // Save the single frame data
            if (this.scopeData.WriteSingleFrameData(filename, make, year, model, description, this.ScopeSettings))
            {
                if (this.OnSaveSingleFrameComplete != null)
                {
                    this.OnSaveSingleFrameComplete();
                }
            }
        }

        /// <summary>
        /// Same flow again for all frames; completion is signalled only on a true result from the
        /// write.
        /// </summary>
        public void SaveAllFrames(string filename, string description)
        {
            this.CheckHardwareStatus();

            // Get the make year and model from the data layer
            string year;
            string make;
            string model;
            this.GetVehicleInfo(this.simulator, out make, out year, out model);

            // Save all frames data
            if (this.scopeData.WriteAllFramesData(filename, make, year, model, description, this.ScopeSettings))
            {
                if (this.OnSaveAllFramesComplete != null)
                {
                    this.OnSaveAllFramesComplete();
                }
            }
        }

        /// <summary>
        /// Same flow for snapshot data; completion is signalled only on a true result from the
        /// write.
        /// </summary>
        public void SaveSnapshot(string filename, string description)
        {
            this.CheckHardwareStatus();

            // Get the make year and model from the data layer
            string year;
            string make;
            string model;
            this.GetVehicleInfo(this.simulator, out make, out year, out model);

            // Save snapshot data
            if (this.scopeData.WriteSnapshotData(filename, make, year, model, description, this.ScopeSettings))
            {
                if (this.OnSaveSnapshotComplete != null)
                {
                    this.OnSaveSnapshotComplete();
                }
            }
        }

        /// <summary>
        /// Passes straight through to the data layer; no playback state is touched.
        /// </summary>
        public string ReadHeader(string filename)
        {
            return this.scopeData.ReadHeader(filename);
        }

        /// <summary>
        /// Uses the current simulator flag; see the private overload for how each instance type is
        /// served.
        /// </summary>
        public void GetVehicleInfo(out string year, out string make, out string model)
        {
            this.GetVehicleInfo(this.simulator, out year, out make, out model);
        }

        #endregion

        #region IScopeBusinessViewer implementation

        public event OpenConfigurationComplete OnOpenConfigurationComplete;
        public event SaveConfigurationComplete OnSaveConfigurationComplete;
        public event SaveSingleFrameComplete OnSaveSingleFrameComplete;
        public event SaveAllFramesComplete OnSaveAllFramesComplete;
        public event SaveSnapshotComplete OnSaveSnapshotComplete;

        /// <summary>
        /// Gets the Configuration save data.
        /// </summary>
        public ConfigurationSettings ConfigurationSettings
        {
            // Returns configSettings, which nothing in this class assigns.
            get
            {
                return this.configSettings;
            }
        }

        /// <summary>
        /// If true this enables the simulator.
        /// </summary>
        public bool UseSimulator
        {
            // Read by the save methods through GetVehicleInfo to choose fixed sample vehicle data.
            get
            {
                return this.simulator;
            }
            set
            {
                this.simulator = value;
            }
        }

        #endregion

        /// <summary>
        /// Only one of the two branches can apply, because playing and recording are both values of
        /// the single playbackState field.
        /// </summary>
        private void CheckHardwareStatus()
        {
            // Stop recording if were recording
            if (this.playbackState == PlaybackState.Playing)
            {
                this.StopPlaying();
            }
            else if (this.playbackState == PlaybackState.Recording)
            {
                this.StopRecording();
            }
        }

        /// <summary>
        /// Simulator mode returns fixed sample values. Otherwise live instances read the vehicle
        /// selection from the vehicle attribute service, a viewer asks the data layer for the
        /// values of the opened file, and any other instance type gets empty strings.
        /// </summary>
        private void GetVehicleInfo(bool simulator, out string year, out string make, out string model)
        {
            if (simulator == false)
            {
                switch (this.instanceType)
                {
                    case ScopeInstanceType.ScopeInstanceType_Labscope:
                    case ScopeInstanceType.ScopeInstanceType_ComponentTestScope:
                        GetVehicleAttributes(out year, out make, out model);
                        break;
                    case ScopeInstanceType.ScopeInstanceType_ScopeDataViewer:
                        this.scopeData.GetVehicleInfo(out year, out make, out model);
                        break;
                    default:
                        year = string.Empty;
                        make = string.Empty;
                        model = string.Empty;
                        break;
                }
            }
            else
            {
                year = "2006";
                make = "Toyota";
                model = "Tacoma";
            }
        }

        /// <summary>
        /// Each value starts empty and stays empty if the service is missing, is of another type,
        /// or returns null for that attribute.
        /// </summary>
        private static void GetVehicleAttributes( out string year, out string make, out string model)
        {
            year = string.Empty;
            make = string.Empty;
            model = string.Empty;

            // The is-check guards the cast, so an unrelated service object leaves all three values
            // empty.
            object vehicleService = ServiceBroker.GetService(typeof(IVehicleAttributeSelector));
            if (vehicleService != null && vehicleService is IVehicleAttributeSelector)
            {
                IVehicleAttributeSelector vehicle = (IVehicleAttributeSelector)vehicleService;
                // Every lookup uses this one fixed store name, with the keys year, make and model.
                string store = "shopmgt";
                VehicleAttribute vehicleAttribute = vehicle.GetAttribute(store, "year");
                if (vehicleAttribute != null)
                {
                    year = vehicleAttribute.Value;
                }

                vehicleAttribute = vehicle.GetAttribute(store, "make");
                if (vehicleAttribute != null)
                {
                    make = vehicleAttribute.Value;
                }

                vehicleAttribute = vehicle.GetAttribute(store, "model");
                if (vehicleAttribute != null)
                {
                    model = vehicleAttribute.Value;
                }
            }
        }

        /// <summary>
        /// Updates the scope settings object and sends notification to those interested.
        /// </summary>
        /// <param name="newSettings">The new settings.</param>
        /// <returns>True if successful.</returns>
        private bool UpdateSettings(ScopeSettings newSettings)
        {
            // Unlike EndChange, listeners hear about the change before the new settings are
            // stored. If a listener throws, ScopeSettings keeps the old object and false is
            // returned.
            bool successful = false;

            // True whenever this instance does not hold the hardware.
            bool displayDigitalAttributes = (this.openStatus != OpenStatus.Open);

            // Create the event and send notification of the change
            ScopeSettingsChangeEventArgs scopeSettingsChangeEvent = new ScopeSettingsChangeEventArgs(displayDigitalAttributes, newSettings, this.ScopeSettings);
            try
            {
                // Pass along the event
                if (this.OnScopeSettingsChangeEvent != null)
                {
                    this.OnScopeSettingsChangeEvent(this, scopeSettingsChangeEvent);
                }

                // Assign the new settings
                this.ScopeSettings = newSettings;

                successful = true;
            }
            catch (Exception e)
            {
                // Error occurred.  Revert back in case the hardware was wrote with new data.
                Logging.Error("Error Message: ", e);

                // The revert event carries the old settings as both new and previous, so listeners
                // go back to what is still stored.
                ScopeSettingsChangeEventArgs previousSettingsChangeEvent = new ScopeSettingsChangeEventArgs(displayDigitalAttributes, scopeSettingsChangeEvent.PreviousScopeSettings, scopeSettingsChangeEvent.PreviousScopeSettings);
                if (this.OnScopeSettingsChangeEvent != null)
                {
                    this.OnScopeSettingsChangeEvent(this, previousSettingsChangeEvent);
                }
            }

            return successful;
        }

        /// <summary>
        /// Updates the scope settings with global settings for values not stored in configuration files
        /// </summary>
        protected ScopeSettings UpdateScopeSettingsWithGlobalSettings(ScopeSettings scopeSettings, bool isFactoryMenuPreset)
        {
            // Merges user-wide preferences from ScopeConfiguration into a clone through the same
            // Change objects, so their cascades run as they would for a manual edit. The input
            // object is left untouched. If any Execute throws, the original is returned without
            // any of the merged values.
            IScopeConfiguration config = ScopeConfiguration.Instance;

            VacuumUnits vacuumUnits = config.GetVacuumUnitsSettings();
            PressureUnits pressureUnits = config.GetPressureUnitsSettings();
            TemperatureUnits temperatureUnits = config.GetTemperatureUnitsSettings();

            Ignition ignitionSettings = config.GetIgnitionSettings();

            try
            {
                //Do not change the scopeSettings object, use modifiedSettings to make changes and return in once instead.
                ScopeSettings modifiedSettings = new ScopeSettings(scopeSettings);
                // The args carry the clone as NewScopeSettings and the input as previous. Each
                // Execute and every cascaded handler edits that same clone.
                ScopeSettingsChangeEventArgs scopeSettingsChangeEventArgs = new ScopeSettingsChangeEventArgs(false, modifiedSettings, scopeSettings);

                // Each value is executed only when it differs, so matching values set off no
                // cascade.
                if (vacuumUnits != modifiedSettings.VacuumUnits)
                {
                    this.changeVacuumUnits.Execute(vacuumUnits, scopeSettingsChangeEventArgs);
                }

                if (pressureUnits != modifiedSettings.PressureUnits)
                {
                    this.changePressureUnits.Execute(pressureUnits, scopeSettingsChangeEventArgs);
                }

                if (temperatureUnits != modifiedSettings.TemperatureUnits)
                {
                    this.changeTemperatureUnits.Execute(temperatureUnits, scopeSettingsChangeEventArgs);
                }

                // Ignition values come from the global configuration only for factory presets;
                // other files keep the ignition setup stored in them.
                if (isFactoryMenuPreset == true)
                {

                    if (ignitionSettings.IgnitionType != modifiedSettings.Ignition.IgnitionType)
                    {
                        this.changeIgnitionType.Execute(ignitionSettings.IgnitionType, scopeSettingsChangeEventArgs);
                    }

                    if (ignitionSettings.NumberOfCylinders != modifiedSettings.Ignition.NumberOfCylinders)
                    {
                        this.changeIgnitionNumberOfCylinders.Execute(ignitionSettings.NumberOfCylinders, scopeSettingsChangeEventArgs);
                    }

                    // Firing order and polarity are strings compared by value; the enum and
                    // numeric fields use !=.
                    if (ignitionSettings.FiringOrder.Equals(modifiedSettings.Ignition.FiringOrder) == false)
                    {
                        this.changeIgnitionFiringOrder.Execute(ignitionSettings.FiringOrder, scopeSettingsChangeEventArgs);
                    }

                    if (ignitionSettings.NumberOneTrigger != modifiedSettings.Ignition.NumberOneTrigger)
                    {
                        this.changeIgnitionNumberOneTrigger.Execute(ignitionSettings.NumberOneTrigger, scopeSettingsChangeEventArgs);
                    }

                    if (ignitionSettings.Polarity.Equals(modifiedSettings.Ignition.Polarity) == false)
                    {
                        this.changeIgnitionPolarity.Execute(ignitionSettings.Polarity, scopeSettingsChangeEventArgs);
                    }

                    if (ignitionSettings.RPMFactor != modifiedSettings.Ignition.RPMFactor)
                    {
                        this.changeIgnitionRPMFactor.Execute(ignitionSettings.RPMFactor, scopeSettingsChangeEventArgs);
                    }

                    if (ignitionSettings.EngineStroke != modifiedSettings.Ignition.EngineStroke)
                    {
                        this.changeIgnitionEngineStroke.Execute(ignitionSettings.EngineStroke, scopeSettingsChangeEventArgs);
                    }
                }

                return modifiedSettings;
            }
            catch
            {
                // The fallback is the unmodified input, so a failed merge leaves the file's own
                // units and ignition.
                return scopeSettings;
            }
        }

        /// <summary>
        /// Start recording.
        /// </summary>
        public void StartRecording()
        {
            // Starts only from Stopped with a hardware plugin. On Open the zoom resets to x1, the
            // hardware update segment is set, RPM history is cleared, the hardware and four
            // threads start, and the state becomes Recording with no data yet. OnLoadSettingsEvent
            // fires whether or not the open succeeded. An exception marks OpenNoComm and leaves
            // playbackState unchanged.
            try
            {
                // Make sure were stopped
                if (this.playbackState == PlaybackState.Stopped)
                {
                    // We can only start recording if we have hardware
                    if (this.scopeHardware != null)
                    {
                        // Open the hardware handle
                        this.openStatus = this.scopeHardware.Open(this.instanceType);
                        // openStatus takes the hardware's answer directly, so a refused open also
                        // changes this instance's status.
                        if (this.openStatus == OpenStatus.Open)
                        {
                            //If they have a scope, then always start in the 1x zoom factor.
                            ScopeSettings.ZoomFactor.Value = ZoomFactor.Zoom.x1;
                            // The zoom was changed in place on the live settings object, so the
                            // event carries that same object as both new and previous.
                            if (this.OnScopeSettingsChangeEvent != null)
                            {
                                ScopeSettingsChangeEventArgs args = new ScopeSettingsChangeEventArgs((this.openStatus != OpenStatus.Open), ScopeSettings, ScopeSettings);
                                this.OnScopeSettingsChangeEvent(this, args);
                            }

                            //Initialize the update time segment
                            this.scopeHardware.UpdateTimeSegment = this.waveformUpdateThread.TimerInterval / 1000d;

                            // The update segment set above is the thread interval divided by 1000
                            // in double arithmetic, so 250 gives 0.25 rather than 0. RPM history
                            // is then emptied before any new reading arrives.
                            this.ResetRpmHistoryQueue();

                            // Start recording
                            this.scopeHardware.StartRecording();
                            // The threads start after the hardware. StopRecording stops them after
                            // the hardware, in the same order.
                            this.waveformUpdateThread.Start();
                            this.digitalUpdateThread.Start();
                            this.rpmUpdateThread.Start();
                            this.bufferUpdateThread.Start();

                            // Goto recording
                            this.playbackState = PlaybackState.Recording;
                            // hardwareHasData stays false until StopRecording reads the buffer
                            // size, so Clear is offered only after a stop.
                            this.hardwareHasData = false;
                            this.SendPlaybackStatus();
                        }
                        else
                        {
                            // Failed to open
                            this.playbackState = PlaybackState.Stopped;
                            this.hardwareHasData = false;
                            this.SendPlaybackStatus();
                        }

                        // Send the load settings command
                        if (this.OnLoadSettingsEvent != null)
                        {
                            // Raised after either outcome of the open, so listeners can load
                            // settings even when recording did not start.
                            this.OnLoadSettingsEvent(this, new EventArgs());
                        }
                    }
                }
            }
            catch (CommunicationException)
            {
                // A communication failure leaves playbackState as it was; only openStatus changes.
                this.openStatus = OpenStatus.OpenNoComm;
            }
            catch (Exception e)
            {
                this.openStatus = OpenStatus.OpenNoComm;
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Stop recording.
        /// </summary>
        public void StopRecording()
        {
            // Does nothing unless Recording. With hardware that is Open or OpenNoComm, it stops
            // the hardware, then the threads, sets Stopped and checks the buffer for data. With
            // any other status the state stays Recording. Stopped must be set before
            // RequestWaveform, because that method ignores requests while Recording.
            try
            {
                // Check recording status
                if (this.playbackState != PlaybackState.Recording)
                {
                    return;
                }

                // Make sure we are in recording mode
                if (this.scopeHardware != null)
                {
                    // Check if the hardware needs stopped
                    if (this.openStatus == OpenStatus.Open || this.openStatus == OpenStatus.OpenNoComm)
                    {
                        // Stopping OpenNoComm hardware can throw CommunicationException; the catch
                        // below then stops the threads without the hardware.
                        this.scopeHardware.StopRecording();
                        this.waveformUpdateThread.Stop();
                        this.digitalUpdateThread.Stop();
                        this.rpmUpdateThread.Stop();
                        this.bufferUpdateThread.Stop();

                        // Update the state
                        this.playbackState = PlaybackState.Stopped;
                        // A buffer size of 0 gives false and takes the else branch. Any nonzero
                        // size requests the frame at the current position.
                        this.hardwareHasData = (this.scopeHardware.BufferSize.Value != 0);
                        this.SendPlaybackStatus();

                        if (this.hardwareHasData)
                        {
                            // Request the waveform
                            this.RequestWaveform(this.scopeHardware.BufferPosition);
                        }
                        else
                        {
                            // Reset the buffer size
                            UpdateBufferValuesEventArgs eventArgs = new UpdateBufferValuesEventArgs(this.scopeHardware.BufferSize, this.scopeHardware.BufferSize, this.scopeHardware.BufferPosition);
                            // With no data, listeners receive the buffer size as both size values
                            // together with the current position.
                            if (this.OnUpdateBufferValues != null)
                            {
                                this.OnUpdateBufferValues(this, eventArgs);
                            }
                        }
                    }
                }
            }
            catch (CommunicationException)
            {
                // Assume we've stopped
                if (this.playbackState == PlaybackState.Recording)
                {
                    // On a communication failure the threads are stopped without reaching the
                    // hardware, and buffered data is treated as lost.
                    this.waveformUpdateThread.Stop();
                    this.digitalUpdateThread.Stop();
                    this.rpmUpdateThread.Stop();
                    this.bufferUpdateThread.Stop();
                    this.playbackState = PlaybackState.Stopped;
                    this.hardwareHasData = false;
                    this.SendPlaybackStatus();
                }
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Start playing.
        /// </summary>
        public void StartPlaying()
        {
            // Starts only from Stopped. With no buffered data a warning is shown and the state
            // stays Stopped. Open hardware plays from the hardware, and with no hardware plugin
            // the data layer plays. A plugin that is present but not Open does nothing.
            try
            {
                // Make sure were stopped
                if (this.playbackState != PlaybackState.Stopped)
                {
                    return;
                }

                // Check to see if we have any data
                if (this.BufferSize.Value == 0)
                {
                    // Inform user.
                    string Message = ScopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope ? Dortatro.Scope.Business.Properties.Resources.IgnitionNoDataNoPlay : Dortatro.Scope.Business.Properties.Resources.ScopeNoDataNoPlay;
                    // The text depends on whether the settings are for the ignition scope; every
                    // other scope type gets the general message.
                    ScopeMessageBox msgBox = new ScopeMessageBox() { StartPosition = FormStartPosition.CenterParent };
                    msgBox.Show(null, Message, Dortatro.Scope.Business.Properties.Resources.WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // We can only start playing is we have hardware
                    if (this.openStatus == OpenStatus.Open && this.scopeHardware != null)
                    {
                        // Both playing branches clear RPM history and give the play thread the
                        // sweep kind and the zoom before starting it.
                        this.ResetRpmHistoryQueue();

                        // Start playing
                        this.scopeHardware.StartPlaying();

                        // Update the play thread
                        this.playUpdateThread.IsIgnitionSweep = ScopeSettings.Sweep.IsIgnitionSweep();
                        // The zoom given here is the starting value; later zoom changes reach the
                        // thread through ScopeBusiness_OnScopeSettingsChangeEvent.
                        this.playUpdateThread.ZoomFactor = ScopeSettings.ZoomFactor;

                        // Update thread
                        this.playUpdateThread.Start();

                        // Goto playing
                        this.playbackState = PlaybackState.Playing;
                        this.SendPlaybackStatus();
                    }
                    else if (this.scopeHardware == null)
                    {
                        // With no hardware plugin the data layer plays, whatever openStatus says.
                        this.ResetRpmHistoryQueue();

                        // Start playing
                        this.scopeData.StartPlaying();

                        // Update the play thread
                        this.playUpdateThread.IsIgnitionSweep = ScopeSettings.Sweep.IsIgnitionSweep();
                        this.playUpdateThread.ZoomFactor = ScopeSettings.ZoomFactor;

                        // Update thread
                        this.playUpdateThread.Start();

                        // Goto playing
                        this.playbackState = PlaybackState.Playing;
                        this.SendPlaybackStatus();
                    }
                }
            }
            catch (CommunicationException)
            {
                // Assume we've started playing already
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Stop playing.
        /// </summary>
        public void StopPlaying()
        {
            // Only from Playing. Open hardware and the data layer each stop the play thread, then
            // the source, and set Stopped. With OBDELIA_M2 in OpenNoComm only the status is resent
            // and the state stays Playing. Other hardware in OpenNoComm stops the thread without
            // touching the unreachable hardware. Hardware in InUse or NoHardware leaves Playing as
            // is.
            try
            {
                // Check playing status
                if (this.playbackState != PlaybackState.Playing)
                {
                    return;
                }

                // See if there is a hardware handle
                if (this.scopeHardware != null && this.openStatus == OpenStatus.Open)
                {
                    // Update the play thread
                    this.playUpdateThread.Stop();

                    // Stop playing
                    this.scopeHardware.StopPlaying();

                    // Goto stopped
                    this.playbackState = PlaybackState.Stopped;
                    this.SendPlaybackStatus();
                }
                else if (this.scopeHardware == null)
                {
                    // Update the play thread
                    this.playUpdateThread.Stop();

                    // Stop playing
                    this.scopeData.StopPlaying();

                    // Goto stopped
                    this.playbackState = PlaybackState.Stopped;
                    this.SendPlaybackStatus();
                }
                else if (this.scopeSettings != null && this.scopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2 && this.openStatus == OpenStatus.OpenNoComm)
                {
                    // This branch comes before the generic OpenNoComm branch, so the OBDELIA_M2
                    // type never reaches it.
                    this.SendPlaybackStatus();
                }
                else if (this.openStatus == OpenStatus.OpenNoComm)
                {
                    // Update the play thread; the hardware cannot be reached to stop it
                    this.playUpdateThread.Stop();

                    // Goto stopped
                    this.playbackState = PlaybackState.Stopped;
                    this.SendPlaybackStatus();
                }
            }
            catch (CommunicationException)
            {
                // Assume we've stopped playing already
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Manual take a snapshot.
        /// </summary>
        public void StartManualSnapshot()
        {
            // Works only while Recording, with buffered data and Open hardware. The hardware
            // snapshot starts with the percentage-after setting cast to int. An OK box waits while
            // data is collected, and pressing OK ends the snapshot from this side. A second
            // OK/Cancel box then asks whether to save. OK raises OnSaveSnapshot and restarts
            // recording.
            try
            {
                // Check recording status
                if (this.playbackState != PlaybackState.Recording)
                {
                    return;
                }

                // Check to see if we have any data
                if (this.BufferSize.Value == 0)
                {
                    // Inform user.
                    string Message = ScopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope ? Dortatro.Scope.Business.Properties.Resources.IgnitionNoDataNoSnapshot : Dortatro.Scope.Business.Properties.Resources.ScopeNoDataNoSnapshot;
                    ScopeMessageBox msgBox = new ScopeMessageBox() { StartPosition = FormStartPosition.CenterParent };
                    msgBox.Show(null, Message, Dortatro.Scope.Business.Properties.Resources.WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // We can only start playing is we have hardware
                    if (this.scopeHardware != null && this.openStatus == OpenStatus.Open)
                    {
                        // Start the Manual Snapshot
                        this.scopeHardware.StartManualShapshot((int)this.snapshotPercentAfter);

                        // Kept in a field so ScopeHardware_OnEndManualSnapshot can call
                        // SnapshotComplete on this box if the hardware finishes while it is
                        // showing.
                        this.snapshotMsgBox = new SnapshotMessageBox();
                        // EndManualShapshot is called only on an OK result; any other result
                        // leaves ending the snapshot to the hardware's own end event.
                        if (this.snapshotMsgBox.Show(null, Dortatro.Scope.Business.Properties.Resources.CollectingSnapshotDataMessage, Dortatro.Scope.Business.Properties.Resources.CollectingSnapshotDataTitle, MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                        {
                            this.scopeHardware.EndManualShapshot(false);
                        }

                        // A fresh box for the second text: Mono lays a closed box out again for a
                        // longer message with its buttons below the form.
                        this.snapshotMsgBox = new SnapshotMessageBox();

                        // StartRecording works only from Stopped, which the end-snapshot handler's
                        // StopRecording provides. After Cancel, whatever state that handler left
                        // is kept.
                        if (this.snapshotMsgBox.Show(null, Dortatro.Scope.Business.Properties.Resources.CollectedSnapshotDataMessage, Dortatro.Scope.Business.Properties.Resources.CollectedSnapshotDataTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                        {
                            // Inform the UI
                            if (this.OnSaveSnapshot != null)
                                this.OnSaveSnapshot();

                            // Continue playing
                            this.StartRecording();
                        }

                        // Cleared so later end-snapshot events find no dialog to complete.
                        this.snapshotMsgBox = null;
                    }
                }
            }
            catch (CommunicationException)
            {
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Abort manual snapshot.
        /// </summary>
        public void AbortManualSnapshot()
        {
            // StopRecording catches its own errors; these handlers only cover anything that still
            // escapes it.
            try
            {
                this.StopRecording();
            }
            catch (CommunicationException)
            {
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Clears the current data (if recording).
        /// </summary>
        public void Clear()
        {
            // Moves the hardware buffer position to 0. With no hardware plugin, as in a viewer,
            // nothing happens.
            try
            {
                if (this.scopeHardware != null)
                {
                    // Setting the position may reach the device and throw CommunicationException,
                    // which is swallowed.
                    this.scopeHardware.BufferPosition = new BufferPosition(0);
                }
            }
            catch (CommunicationException)
            {
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Get the current buffer size available.
        /// </summary>
        public BufferPosition BufferSize
        {
            // The hardware answers whenever a plugin is assigned, even if not Open; otherwise the
            // data layer does. StartPlaying and StartManualSnapshot use this value to refuse when
            // it is 0.
            get
            {
                if (this.scopeHardware != null)
                {
                    return this.scopeHardware.BufferSize;
                }
                else
                {
                    return this.scopeData.BufferSize;
                }
            }
        }

        /// <summary>
        /// Gets the current frame size (used for digital consumption)
        /// </summary>
        public BufferPosition FrameSize
        {
            // Same source rule as BufferSize: hardware if assigned, else the data layer.
            get
            {
                if (this.scopeHardware != null)
                {
                    return this.scopeHardware.FrameSize;
                }
                else
                {
                    return this.scopeData.FrameSize;
                }
            }
        }

        /// <summary>
        /// Get the current buffer position.
        /// </summary>
        public BufferPosition CurrentBufferPosition
        {
            // Same source rule as BufferSize. This is the position StopRecording passes to
            // RequestWaveform.
            get
            {
                if (this.scopeHardware != null)
                {
                    return this.scopeHardware.BufferPosition;
                }
                else
                {
                    return this.scopeData.BufferPosition;
                }
            }
        }

        /// <summary>
        /// Update to a specific waveform.
        /// </summary>
        /// <param name="bufferPosition">The selected frame position.</param>
        public void RequestWaveform(BufferPosition bufferPosition)
        {
            // Manual frame requests are ignored while Recording. With a hardware plugin the
            // request needs a listener, Open status, data from the last stop and an index within
            // the buffer. Without a plugin the data layer is used with only the range check. Valid
            // indexes run from 0 to size minus one: with a buffer of 100, 99 is shown and 100 is
            // ignored.
            try
            {
                if (this.playbackState == PlaybackState.Recording)
                {
                    // Don't allow manual requests while in recording mode
                }
                else if (this.scopeHardware != null)
                {
                    // Check that were stopped, there is a business listener, an adapter is available, and the bufferPosition is within the current range
                    if (this.OnBusinessWaveformDataUpdate != null && this.openStatus == OpenStatus.Open && this.hardwareHasData && this.scopeHardware != null && bufferPosition.Value >= 0 && bufferPosition.Value < this.scopeHardware.BufferSize.Value)
                    {
                        // Set the new frame position
                        this.scopeHardware.BufferPosition = bufferPosition;

                        // Create the data update event
                        WaveformUpdateEventArgs dataEvent = new WaveformUpdateEventArgs();

                        // Request the latest waveform
                        dataEvent.Waveforms = this.scopeHardware.GetWaveforms(GetWaveformReadType.GetWaveformReadType_Default);
                        if (dataEvent.Waveforms != null)
                        {
                            this.OnBusinessWaveformDataUpdate(this, dataEvent);
                        }
                    }
                }
                else if (bufferPosition.Value >= 0 && bufferPosition.Value < this.scopeData.BufferSize.Value)
                {
                    // Set the new frame position
                    this.scopeData.BufferPosition = bufferPosition;

                    // Create the data update event
                    WaveformUpdateEventArgs dataEvent = new WaveformUpdateEventArgs();

                    // Request the latest waveform
                    dataEvent.Waveforms = this.scopeData.GetWaveforms(GetWaveformReadType.GetWaveformReadType_Default);
                    if (dataEvent.Waveforms != null)
                    {
                        this.OnBusinessWaveformDataUpdate(this, dataEvent);
                    }
                }
            }
            catch (CommunicationException)
            {
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Empty; Zoom redraws through RequestWaveform instead.
        /// </summary>
        public void RequestZoomWaveform(BufferPosition zoomBufferPosition)
        {
        }

        /// <summary>
        /// Send a waveform update.
        /// </summary>
        public void RequestWaveformUpdate()
        {
            // A handshake with the update threads: the UI signals it is ready for the next frame.
            // While recording the waveform thread is signalled, and while playing the play thread.
            // When stopped nothing happens.
            try
            {
                if (this.playbackState == PlaybackState.Recording)
                {
                    //Tell the thread that we it is ready to get a new update.
                    if (this.waveformUpdateThread != null)
                    {
                        this.waveformUpdateThread.ReadyForUpdate();
                    }
                }
                else if (this.playbackState == PlaybackState.Playing)
                {
                    if (this.playUpdateThread != null)
                    {
                        this.playUpdateThread.ReadyForUpdate();
                    }
                }
            }
            catch (CommunicationException)
            {
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Send a digital update.
        /// </summary>
        public void RequestDigitalUpdate()
        {
            // Signals the digital thread only while recording; playback does not drive this
            // thread.
            try
            {
                if (this.playbackState == PlaybackState.Recording)
                {
                    //Tell the thread that we it is ready to get a new update.
                    if (this.digitalUpdateThread != null)
                    {
                        this.digitalUpdateThread.ReadyForUpdate();
                    }
                }
            }
            catch (CommunicationException)
            {
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Send a rpm update.
        /// </summary>
        public void RequestRpmUpdate()
        {
            // Signals the RPM thread only while recording.
            try
            {
                if (this.playbackState == PlaybackState.Recording)
                {
                    //Tell the thread that we it is ready to get a new update.
                    if (this.rpmUpdateThread != null)
                    {
                        this.rpmUpdateThread.ReadyForUpdate();
                    }
                }
            }
            catch (CommunicationException)
            {
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Send an ignition update when not playing.
        /// </summary>
        public void RequestIgnitionUpdate()
        {
        }

        /// <summary>
        /// Send a buffer update.
        /// </summary>
        public void RequestBufferUpdate()
        {
            // Signals the buffer thread only while recording.
            try
            {
                if (this.playbackState == PlaybackState.Recording)
                {
                    //Tell the thread that we it is ready to get a new update.
                    if (this.bufferUpdateThread != null)
                    {
                        this.bufferUpdateThread.ReadyForUpdate();
                    }
                }
            }
            catch (CommunicationException)
            {
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Sets a new zoom factor.
        /// </summary>
        /// <param name="zoomFactor">The new zoom factor value.</param>
        public void Zoom(ZoomFactor zoomFactor, BufferPosition bufferPosition)
        {
            // Clones the settings with only the zoom changed, announces the clone against the
            // current settings, stores it, then redraws the frame at bufferPosition. If a listener
            // throws, the clone is not stored and the redraw is skipped.
            try
            {
                // Create the new scope settings
                ScopeSettings newScopeSettings = new ScopeSettings(this.ScopeSettings);

                // Set the new scope settings
                newScopeSettings.ZoomFactor.Value = zoomFactor.Value;

                // Send the notification
                if (this.OnScopeSettingsChangeEvent != null)
                {
                    // Create the event and send notification of the change
                    ScopeSettingsChangeEventArgs eventArgs = new ScopeSettingsChangeEventArgs((this.openStatus != OpenStatus.Open), newScopeSettings, this.ScopeSettings);

                    // Pass along the event
                    this.OnScopeSettingsChangeEvent(this, eventArgs);
                }

                // Assign the new settings
                this.ScopeSettings = newScopeSettings;

                // Update the screen
                this.RequestWaveform(bufferPosition);
            }
            catch (CommunicationException)
            {
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Set by OpenFiles and LoadSettings. It gates preset saving in Stop, the reload in
        /// ReloadPresetMenuSettings, the ignition merge in OpenFiles and ignition persistence in
        /// the ignition setters.
        /// </summary>
        public bool IsFactoryMenuPreset { get; set; }

        /// <summary>
        /// Set from outside. Stop compares it, ignoring case, with Ohms to decide whether channel
        /// 4's probe names a graphing-meter preset.
        /// </summary>
        public string CurrentSelectedProbe { get; set; }

        /// <summary>
        /// Applies component test settings for the current hardware type and keeps the dictionary
        /// so a later hardware switch can reapply it. A hardware plugin must be set. The dictionary
        /// is stored only after Apply returns, so a throwing Apply keeps the earlier copy.
        /// </summary>
        public void LoadSettings(Dictionary<string, string> settings)
        {
            ApplyComponentTestScopeSettings applySettings = new ApplyComponentTestScopeSettings();
            if (applySettings != null)
            {
                applySettings.Apply(this, settings, this.scopeHardware.ScopeHardwareType);
                this.ctmSettings = settings;
            }
        }

        /// <summary>
        /// Only for factory presets. It stops recording, deletes the saved preset file, reapplies
        /// the stored list and restarts recording. With the file gone, LoadSettings cannot open it,
        /// so the list's own type, probe, scale, sweep and enable entries apply instead of the copy
        /// Stop saved.
        /// </summary>
        public void ReloadPresetMenuSettings()
        {
            if (IsFactoryMenuPreset == true)
            {
                this.StopRecording();

                if (this.factoryMenuPresetSettings != null)
                {
                    string factoryMenuPresetFile = this.DetermineFactoryMenuPresetSettingsFullPathFileName();
                    // The file is named by the first string in the stored list; a missing file is
                    // simply not deleted.
                    if (string.IsNullOrEmpty(factoryMenuPresetFile) == false && File.Exists(factoryMenuPresetFile) == true)
                    {
                        File.Delete(factoryMenuPresetFile);
                    }
                }

                // A null list skips the loop in LoadSettings and goes straight to the menu update
                // and the final broadcast.
                this.LoadSettings(this.factoryMenuPresetSettings);

                // StartRecording starts only from Stopped with hardware, which the StopRecording
                // call above provided.
                this.StartRecording();
            }
        }

        /// <summary>
        /// Applies a preset list in order, each item by its runtime type. A string names a preset
        /// file to try, and ScopeType rebuilds the settings from hardware. A probe type,
        /// TraceScale, Sweep or TraceEnabled[] goes through the matching Set method. ScopeType must
        /// come first, and a scale is looked up among the current probe's scales, so the probe must
        /// come before it.
        /// </summary>
        public void LoadSettings(object[] settings)
        {
            if (settings != null)
            {
                // Only the activity that is actually running is stopped, and stopped records
                // whether the screen needs clearing.
                bool stopped = false;

                if (this.playbackState == PlaybackState.Recording)
                {
                    this.StopRecording();
                    stopped = true;
                }

                if (this.playbackState == PlaybackState.Playing)
                {
                    this.StopPlaying();
                    stopped = true;
                }

                // We've been stopped clear screen
                if (stopped == true && OnBusinessWaveformDataUpdate != null)
                {
                    // Sent only when something was stopped above; the list of waveforms is set to
                    // null.
                    WaveformUpdateEventArgs eventArgs = new WaveformUpdateEventArgs();
                    eventArgs.Waveforms = null;
                    this.OnBusinessWaveformDataUpdate(this, eventArgs);
                }

                // Targeting starts at channel 1. An ohms probe on a graphing meter switches it to
                // 4, and every later probe, scale or auto-scale item in the list then targets
                // channel 4 as well.
                TraceId traceId = new TraceId(1);
                this.useDefaultFilename = false;
                // Set before the loop, so OpenFiles below treats the file as a factory preset and
                // merges the global ignition values.
                IsFactoryMenuPreset = true;
                // Stored before the loop because
                // DetermineFactoryMenuPresetSettingsFullPathFileName reads this field. It always
                // resolves the first string in the list, whichever string item is being processed.
                this.factoryMenuPresetSettings = settings;
                foreach (object setting in settings)
                {
                    if (setting is string)
                    {
                        try
                        {
                            string filename = (string)setting;

                            // Remembered for Stop, which passes it to DetermineFileName to pick
                            // the name for the saved preset.
                            useDefaultFilename = ScopeFileName.IsFilenameDefault(filename);

                            // A preset file that exists and opens ends the loop, so later items in
                            // the list are ignored. A missing or unreadable file lets processing
                            // continue with the next item, and any exception here is swallowed.
                            if (File.Exists(this.DetermineFactoryMenuPresetSettingsFullPathFileName()) && OpenFiles(this.DetermineFactoryMenuPresetSettingsFullPathFileName(), IsFactoryMenuPreset) == true)
                            {
                                if (IsFactoryMenuPreset && ScopeSettings.IsModuleHardwareType() && ScopeSettings.ScopeType == ScopeType.ScopeType_GraphingMeter && ScopeSettings.Traces.Count != 4)
                                {
                                    // At this point, GMM_M7 hardware has just been plugged in, but the default/preset settings file loaded was not
                                    // for a GMM with 4 traces.  Need to perform a preset load so all 4 traces are available in UI even if not
                                    // configured in the preset file
                                    continue;
                                }
                                // continue, above, keeps applying the remaining items on top of
                                // the loaded file's settings; this break skips them.
                                break;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (setting is ScopeType)
                    {
                        ScopeType type = (ScopeType)setting;
                        // Replaces the settings directly with no change event; the broadcast at
                        // the end of this method announces the result.
                        ScopeSettings = CreateScopeSettings(type);
                    }
                    else if (setting is TraceProbe.TraceProbeType)
                    {
                        TraceProbe.TraceProbeType type = (TraceProbe.TraceProbeType)setting;
                        // On a graphing meter the ohms probe always goes on channel 4, and
                        // targeting stays there for the rest of the list.
                        if (ScopeSettings.ScopeType == ScopeType.ScopeType_GraphingMeter && type == TraceProbe.TraceProbeType.PROBE_OHMS)
                        {
                            traceId = new TraceId(4);
                        }

                        // The probe comes from the current settings' probe table by type, so
                        // SetTraceProbe compares it by Name against the trace's probe.
                        SetTraceProbe(traceId, ScopeSettings.Probes[type]);
                    }
                    else if (setting is TraceScale)
                    {
                        // On a digital meter, ohms and mF scales become auto scale on the current
                        // trace instead of a fixed range, and the item is consumed.
                        if (((TraceScale)setting).Unit == TraceScale.Units.Ohms ||
                            ((TraceScale)setting).Unit == TraceScale.Units.mF)
                        {
                            if (ScopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter)
                            {
                                SetTraceAutoScale(traceId);
                                continue;
                            }
                        }

                        TraceProbe traceProbe = ScopeSettings.Traces[traceId].Probe;
                        // Pressure, vacuum and temperature scales are stored in one unit but keyed
                        // by full-scale value in the user's preferred unit. The target unit
                        // follows the probe kind and the settings' unit preference. When no case
                        // matches, psi stays as the target unit.
                        if (traceProbe.IsPressureProbe(traceProbe.Type) || traceProbe.IsVacuumProbe(traceProbe.Type) || traceProbe.IsTemperatureProbe(traceProbe.Type))
                        {
                            ComponentTestScopeSettingsConverter configSettingsConverter = new ComponentTestScopeSettingsConverter();
                            TraceScale.Units userUnits = TraceScale.Units.psi;
                            switch (traceProbe.Type)
                            {
                                case TraceProbe.TraceProbeType.PROBE_VACUUM_30:
                                case TraceProbe.TraceProbeType.PROBE_PRESSURE_400:
                                case TraceProbe.TraceProbeType.PROBE_PRESSURE_200:
                                case TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE:
                                    switch (ScopeSettings.PressureUnits)
                                    {
                                        case PressureUnits.bar:
                                            userUnits = TraceScale.Units.bar; 
                                            break;
                                        case PressureUnits.kgcm2:
                                            userUnits = TraceScale.Units.kgcm2;
                                            break;
                                        case PressureUnits.kPa:
                                            userUnits = TraceScale.Units.kPa;
                                            break;
                                        case PressureUnits.psi:
                                            userUnits = TraceScale.Units.psi;
                                            break;

                                    }
                                    break;
                                case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                                case TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM:
                                    switch (ScopeSettings.VacuumUnits)
                                    {
                                        case VacuumUnits.inHg:
                                            userUnits = TraceScale.Units.inHg;
                                            break;
                                        case VacuumUnits.kPa:
                                            userUnits = TraceScale.Units.kPa;
                                            break;
                                        case VacuumUnits.mmHg:
                                            userUnits = TraceScale.Units.mmHg;
                                            break;
                                    }
                                    break;
                                case TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE:
                                    switch (ScopeSettings.TemperatureUnits)
                                    {
                                        case TemperatureUnits.degC:
                                            userUnits = TraceScale.Units.degC;
                                            break;
                                        case TemperatureUnits.degF:
                                            userUnits = TraceScale.Units.degF;
                                            break;
                                    }
                                    break;
                            }

                            // The converted full-scale value is the key into the probe's scales. A
                            // key with no matching scale fails in the indexer before SetTraceScale
                            // is reached.
                            double key = configSettingsConverter.ConvertScaleValueToUserUnits(traceProbe.Type, ((TraceScale)setting).Unit, ((TraceScale)setting).FullScaleValue, userUnits);   
                            SetTraceScale(traceId, traceProbe.Scales[key]);
                        }
                        else
                        {
                            // Other probes match scales by the stored scale's Name.
                            SetTraceScale(traceId, traceProbe.Scales[((TraceScale)setting).Name]);
                        }
                    }
                    else if (setting is Sweep)
                    {
                        // Sweeps are swapped for the instance held in the target settings, by
                        // Seconds for time sweeps and by Name for ignition sweeps. SetSweep
                        // compares by reference, so the list's own instance would never count as
                        // unchanged.
                        Sweep sweep = (Sweep)setting;

                        // Need to convert local setting to target setting
                        if (!sweep.IsIgnitionSweep())
                        {
                            sweep = ScopeSettings.Sweeps[sweep.Seconds];
                        }
                        else
                        {
                            sweep = ScopeSettings.Sweeps[sweep.Name];
                        }

                        SetSweep(sweep);
                    }
                    else if (setting is TraceEnabled[])
                    {
                        TraceEnabled[] setTraceEnabled = (TraceEnabled[])setting;
                        int index = 0;

                        // Entry k sets trace k+1. For a waste spark ignition scope with one entry
                        // per trace, each trace gets its own current value, so SetTraceEnabled
                        // makes no change. In every other case the list's value is applied.
                        for (int offset = 0; offset < setTraceEnabled.Length; ++offset)
                        {
                            if (ScopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope && ScopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark && setTraceEnabled.Length == ScopeSettings.Traces.Count)
                            {
                                index = offset + 1;
                                SetTraceEnabled(new TraceId(index), ScopeSettings.Traces[offset].Enabled);
                            }
                            else
                            {
                                index = offset + 1;
                                SetTraceEnabled(new TraceId(index), setTraceEnabled[offset]);
                            }
                        }
                    }
                    else
                    {
                        // Thrown out of LoadSettings. Items already applied stay applied, and the
                        // menu update and final broadcast below are skipped.
                        throw new Exception("Invalid Setting Type");
                    }
                }

                // With IsFactoryMenuPreset set true before the loop, the list stays stored for
                // ReloadPresetMenuSettings and the preset-path lookup.
                if (IsFactoryMenuPreset == true)
                {
                    this.factoryMenuPresetSettings = settings;
                }
                else
                {
                    this.factoryMenuPresetSettings = null;
                }
            }

            // Always clear traces, even if no settings passed in
            if (this.ScopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter)
            {
                // Digital meter settings disable both frame save items, and every other type
                // enables them. The menu fields must exist, which Initialize provides.
                // ScopeSettings must be non-null here even when no list was passed.
                this.saveSingleFrameMenuItem.Enabled = false;
                this.saveAllFramesMenuItem.Enabled = false;
            }
            else
            {
                this.saveSingleFrameMenuItem.Enabled = true;
                this.saveAllFramesMenuItem.Enabled = true;
            }

            if (OnScopeSettingsChangeEvent != null)
            {
                // The final broadcast shows digital attributes and passes the same object as both
                // new and previous.
                OnScopeSettingsChangeEvent(this, new ScopeSettingsChangeEventArgs(true, ScopeSettings, ScopeSettings));
            }
        }

        public void Start()
        {
            // Only a Labscope instance touches its menus: File and Setup are enabled, and the
            // ignition item is shown only for module hardware.
            if (this.instanceType == ScopeInstanceType.ScopeInstanceType_Labscope)
            {
                if (this.fileMenuItem != null)
                {
                    this.fileMenuItem.Enabled = true;
                }

                if (this.setupMenuItem != null)
                {
                    this.setupMenuItem.Enabled = true;
                    if (scopeHardware != null)
                    {
                        // The ignition item follows the hardware kind, so switching between module
                        // and other hardware between sessions adds or removes it.
                        if (scopeHardware.IsModuleHardwareType())
                        {
                            this.setupMenuItem.DropDownItems.Add(this.ignitionSystemMenuItem);
                        }
                        else
                        {
                            this.setupMenuItem.DropDownItems.Remove(this.ignitionSystemMenuItem);
                        }
                    }
                }
            }

            // Recording is requested for every instance type; StartRecording does nothing without
            // hardware or when the state is not Stopped.
            this.StartRecording();
        }

        public void Stop()
        {
            // Do this first so we don't save the factory preset file.
            bool useDefault = useDefaultFilename;
            useDefaultFilename = false;

            // Both activities are stopped before the preset save, so SaveConfiguration below finds
            // nothing running.
            this.StopRecording();
            this.StopPlaying();

            // A preset is saved only for a Labscope instance in factory-preset mode with real
            // hardware. A hardware plugin must be set, since its type is read without a check.
            if (this.instanceType == ScopeInstanceType.ScopeInstanceType_Labscope && IsFactoryMenuPreset == true && this.scopeHardware.ScopeHardwareType != ScopeHardwareType.ScopeHardwareType_Unknown && this.scopeHardware.ScopeHardwareType != ScopeHardwareType.ScopeHardwareType_NoHardware)
            {
                // The preset name depends on the probe. Channel 1's probe is used normally, and
                // channel 4's ohms probe when module hardware in graphing meter mode has Ohms
                // selected.
                TraceProbe.TraceProbeType currentProbe = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS;
                TraceProbe.TraceProbeType scopeProbe = this.ScopeSettings.Traces[new TraceId(1)].Probe.Type;

                if (this.scopeHardware.IsModuleHardwareType() && ScopeSettings.ScopeType == ScopeType.ScopeType_GraphingMeter)
                {
                    TraceProbe.TraceProbeType channel4Probe = this.ScopeSettings.Traces[new TraceId(4)].Probe.Type;
                    if (string.Compare(CurrentSelectedProbe, "Ohms", StringComparison.OrdinalIgnoreCase) == 0 && channel4Probe == TraceProbe.TraceProbeType.PROBE_OHMS)
                    {
                        currentProbe = channel4Probe;
                    }
                    else
                    {
                        currentProbe = scopeProbe;
                    }
                }
                else
                {
                    currentProbe = scopeProbe;
                }

                // After a backup restore this session, no preset is written, so the restored file
                // survives.
                if (!this.scopeSettingsRestoreComplete)
                {
                    // DetermineFileName may return null, in which case nothing is saved.
                    string fileName = Dortatro.Scope.Common.Library.ScopeFileName.DetermineFileName(useDefault, this.scopeHardware.ScopeHardwareType, this.ScopeSettings.ScopeType, currentProbe, this.ScopeSettings.Sweep);

                    if (fileName != null)
                    {
                        try
                        {
                            string factoryMenuPresetDirectory = GetScopeMenuPresetDirectory();
                            string extension = GetFileExtension();

                            // CreateDirectory does nothing when the folder exists, and File.Delete
                            // does not throw for a missing file, so the save starts from an empty
                            // slot.
                            Directory.CreateDirectory(factoryMenuPresetDirectory);
                            string factoryMenuPresetFile = factoryMenuPresetDirectory + "\\" + fileName + extension;
                            File.Delete(factoryMenuPresetFile);
                            // The file name doubles as the description stored in the file. Any
                            // failure is logged and the rest of Stop still runs.
                            this.SaveConfiguration(factoryMenuPresetFile, fileName);
                        }
                        catch (Exception e)
                        {
                            Logging.Error("Error Message: ", e);
                        }
                    }
                }

            }

            // The menus are disabled for a Labscope instance whether or not a preset was saved.
            if (this.instanceType == ScopeInstanceType.ScopeInstanceType_Labscope)
            {
                if (this.fileMenuItem != null)
                {
                    this.fileMenuItem.Enabled = false;
                }

                if (this.setupMenuItem != null)
                {
                    this.setupMenuItem.Enabled = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// OBDELIA_M2 uses its own configuration extension. Every other hardware type uses the default
        /// one, so the module check does not change the result.
        /// </summary>
        protected string GetFileExtension()
        {
            string extension = ".vsc";
            if (this.scopeHardware.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2)
            {
                extension = ".v2c";
            }
            else if (this.scopeHardware.IsModuleHardwareType())
            {
                extension = ".vsc";
            }

            return extension;
        }

        public string GetScopeMenuPresetDirectory()
        {
            // Presets live under the user's roaming application data folder, in
            // Diagnostics\ScopeMenuPresets. Stop creates the folder when it saves.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Diagnostics\ScopeMenuPresets");
        }

        /// <summary>
        /// Needs a hardware plugin, which builds default settings for the type in the user's units.
        /// The result then goes through the global merge as a factory preset, so the global
        /// ignition values apply as well. Since the units already match, the merge changes only
        /// ignition.
        /// </summary>
        protected ScopeSettings CreateScopeSettings(ScopeType scopeType)
        {
            IScopeConfiguration configuration = ScopeConfiguration.Instance;
            VacuumUnits vacuumUnits = configuration.GetVacuumUnitsSettings();
            PressureUnits pressureUnits = configuration.GetPressureUnitsSettings();
            TemperatureUnits temperatureUnits = configuration.GetTemperatureUnitsSettings();

            // Create the settings
            ScopeSettings newSettings = this.scopeHardware.CreateScopeSettings(scopeType, pressureUnits, vacuumUnits, temperatureUnits);

            bool isFactoryMenuPreset = true;
            // Fixed at true so the global ignition values are applied to every freshly built
            // settings object.
            return UpdateScopeSettingsWithGlobalSettings(newSettings, isFactoryMenuPreset);
        }

        /// <summary>
        /// Raised by the backup service; Stop reads the flag to skip overwriting presets after a
        /// restore.
        /// </summary>
        private void ScopeSettingsRestoreComplete(object sender, EventArgs e)
        {
            this.scopeSettingsRestoreComplete = true;
        }

        /// <summary>
        /// Builds &lt;preset folder&gt;\&lt;first string&gt;&lt;extension&gt;. For example, a first
        /// string of Volts gives ...\ScopeMenuPresets\Volts.vsc, or .v2c on OBDELIA_M2. No stored
        /// list, or an empty first string, returns the empty string, which File.Exists rejects.
        /// </summary>
        private string DetermineFactoryMenuPresetSettingsFullPathFileName()
        {
            string fullPathFileName = string.Empty;

            // Only the first string item counts; later strings in the list are never used to build
            // the path.
            if (this.factoryMenuPresetSettings != null)
            {
                string filename = null;
                foreach (object setting in this.factoryMenuPresetSettings)
                {
                    // Found a filename
                    if (setting is string)
                    {
                        filename = (string)setting;
                        break;
                    }
                }

                if (string.IsNullOrEmpty(filename) == false)
                {
                    string factoryMenuPresetDirectory = this.GetScopeMenuPresetDirectory();
                    string extension = this.GetFileExtension();
                    fullPathFileName = factoryMenuPresetDirectory + "\\" + filename + extension;
                }
            }

            return fullPathFileName;
        }

        /// <summary>
        /// Empty; edits are grouped by StartChange and EndChange instead.
        /// </summary>
        public void StartTransaction() { /* not impl */ }
        public void EndTransaction() { /* not impl */ }

        /// <summary>
        /// Rebuilds settings from hardware only when none exist or the type differs, and raises no
        /// change event. A repeat call with the same type keeps the current settings, including any
        /// edits.
        /// </summary>
        public void SetScopeType(ScopeType scopeType)
        {
            if (this.scopeSettings == null ||this.scopeSettings.ScopeType != scopeType)
            {
                this.scopeSettings = this.CreateScopeSettings(scopeType);
            }
        }

        /// <summary>
        /// Blanks the readouts by sending NaN values. An ignition sweep sends one entry for trace
        /// 1, plus trace 2 for waste spark; other sweeps send one entry per enabled trace. Each
        /// event is sent only if it has a listener.
        /// </summary>
        public void ResetDigitalMinMax()
        {
            // Reset digitals.
            if (this.ScopeSettings.Sweep.IsIgnitionSweep())
            {
                if (this.OnBusinessIgnitionDigitalDataUpdate != null)
                {
                    IgnitionDigitalUpdateEventArgs digitalUpdateEventArgs = new IgnitionDigitalUpdateEventArgs();
                    digitalUpdateEventArgs.IgnitionDigitalValueList = new IgnitionDigitalValueList();
                    digitalUpdateEventArgs.IgnitionDigitalValueList.Add(new IgnitionDigitalValue(new TraceId(1), Single.NaN, Single.NaN, Single.NaN, 2, Single.NaN, Single.NaN, Single.NaN, 2, Single.NaN, Single.NaN, Single.NaN, 2));
                    if (ScopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
                    {
                        digitalUpdateEventArgs.IgnitionDigitalValueList.Add(new IgnitionDigitalValue(new TraceId(2), Single.NaN, Single.NaN, Single.NaN, 2, Single.NaN, Single.NaN, Single.NaN, 2, Single.NaN, Single.NaN, Single.NaN, 2));
                    }

                    this.OnBusinessIgnitionDigitalDataUpdate(this, digitalUpdateEventArgs);
                }
            }
            else
            {
                if (this.OnBusinessDigitalDataUpdate != null)
                {
                    DigitalUpdateEventArgs digitalUpdateEventArgs = new DigitalUpdateEventArgs();
                    digitalUpdateEventArgs.DigitalValueList = new DigitalValueList();
                    foreach (TraceId traceId in ScopeSettings.Traces.TraceIdsEnabled)
                    {
                        DigitalValue digitalValue = new DigitalValue(traceId, Single.NaN, Single.NaN, Single.NaN, Single.NaN, Single.NaN, 2);
                        digitalUpdateEventArgs.DigitalValueList.Add(digitalValue);
                    }

                    this.OnBusinessDigitalDataUpdate(this, digitalUpdateEventArgs);
                }
            }

            // The hardware resets its own running min and max so the next readings start fresh;
            // without a plugin only the readouts are blanked.
            if (this.scopeHardware != null)
            {
                this.scopeHardware.ResetDigitalMinMaxValues();
            }
        }

        /// <summary>
        /// Set the trace enabled state.
        /// </summary>
        /// <param name="id">Trace ID.</param>
        /// <param name="enabled">True indicated trace viewable.</param>
        public void SetTraceEnabled(TraceId id, TraceEnabled enabled)
        {
            // All trace setters share one pattern. Skip when the value is unchanged. Otherwise
            // clone with StartChange for this trace, let the Change object and its cascades edit
            // the clone, and publish and commit with EndChange. On an exception, log it and send
            // the previous settings back through AbortChange. Enabling a trace also notifies the
            // trigger source handler.
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (enabled.Value != this.ScopeSettings.Traces[id].Enabled.Value)
            {
                try
                {
                    this.StartChange(id, ref eventArgs);
                    this.changeTraceEnabled.Execute(enabled, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Set the trace inverted state.
        /// </summary>
        /// <param name="id">Trace Id.</param>
        /// <param name="inverted">True means the trace is inverted.</param>
        public void SetTraceInverted(TraceId id, TraceInverted inverted)
        {
            // Compared by Value. The inversion change also reaches the trigger level through the
            // cascade.
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (inverted.Value != this.ScopeSettings.Traces[id].Inverted.Value)
            {
                try
                {
                    this.StartChange(id, ref eventArgs);
                    this.changeTraceInverted.Execute(inverted, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Set the trace coupling state.
        /// </summary>
        /// <param id="id">Trace Id.</param>
        /// <param name="coupling">AC/DC.</param>
        public void SetTraceCoupling(TraceId id, TraceCoupling coupling)
        {
            // Compared by Value; coupling has no dependents of its own in the cascade.
            ScopeSettingsChangeEventArgs eventArgs = null;
            
            if (coupling.Value != this.ScopeSettings.Traces[id].Coupling.Value)
            {
                try
                {
                    this.StartChange(id, ref eventArgs);
                    this.changeTraceCoupling.Execute(coupling, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Set the trace filter state.
        /// </summary>
        /// <param name="id">Trace Id.</param>
        /// <param name="filter">Selected filter.</param>
        public void SetTraceFilter(TraceId id, TraceFilter filter)
        {
            // Filter and peak detect notify each other, so changing one can adjust the other
            // within the same clone.
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (filter.Value != this.ScopeSettings.Traces[id].Filter.Value)
            {
                try
                {
                    this.StartChange(id, ref eventArgs);
                    this.changeTraceFilter.Execute(filter, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Set the trace peak detect state.
        /// </summary>
        /// <param name="id">Trace Id.</param>
        /// <param name="peakDetect">Selected peak detect.</param>
        public void SetTracePeakDetect(TraceId id, TracePeakDetect peakDetect)
        {
            // Peak detect notifies the filter handler, the reverse of the link from
            // SetTraceFilter.
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (peakDetect.Value != this.ScopeSettings.Traces[id].PeakDetect.Value)
            {
                try
                {
                    this.StartChange(id, ref eventArgs);
                    this.changeTracePeakDetect.Execute(peakDetect, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Set the trace probe state.
        /// </summary>
        /// <param name="id">Trace Id.</param>
        /// <param name="probe">Probe type.</param>
        public void SetTraceProbe(TraceId id, TraceProbe probe)
        {
            // Probes are compared by Name. A probe change has the widest trace-level cascade, with
            // the scale, then position and raster spacing, following from it.
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (probe.Name != this.ScopeSettings.Traces[id].Probe.Name)
            {
                try
                {
                    this.StartChange(id, ref eventArgs);
                    this.changeTraceProbe.Execute(probe, eventArgs);
                    this.EndChange(ref eventArgs);


                    // Calibration is requested only after EndChange has committed the new probe,
                    // and PerformTraceCalibration acts only while Open.
                    if (this.ScopeSettings.Traces[id].IsSupportedCalibrate)
                    {
                        this.PerformTraceCalibration(id);
                    }
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Set the trace scale state.
        /// </summary>
        /// <param name="id">Trace Id.</param>
        /// <param name="scale">Trace scale.</param>
        public void SetTraceScale(TraceId id, TraceScale scale)
        {
            // The change is applied when the full-scale value differs, or when auto scale is
            // selected. In the latter case the same scale is reapplied with autoScale false. For
            // example, a current 10 with a requested 10 does nothing unless auto scale is on. A
            // null trace or scale is ignored.
            Trace trace = this.ScopeSettings.Traces[id];
            if (trace != null && scale != null)
            {
                // Check for change or if auto scaled
                if (scale.FullScaleValue != trace.Scale.FullScaleValue || trace.Probe.Scales.IsAutoScaleSelected == true)
                {
                    // Set the trace scale
                    this.SetTraceScale(id, scale, false);
                }
            }
        }

        /// <summary>
        /// Does nothing if auto scale is already selected. Otherwise the current scale is reapplied
        /// with autoScale true, so no scale value changes, only the mode.
        /// </summary>
        public void SetTraceAutoScale(TraceId id)
        {
            if (!this.ScopeSettings.Traces[id].Probe.Scales.IsAutoScaleSelected)
            {
                // Use the existing scale, the auto scale message tells the business code
                // that the value is for DMM auto scale
                TraceScale scale = this.ScopeSettings.Traces[id].Scale;
                this.SetTraceScale(id, scale, true);
            }
        }

        /// <summary>
        /// No equality check here; callers decide whether a change is needed. The autoScale flag is
        /// passed through to the Change object.
        /// </summary>
        protected void SetTraceScale(TraceId id, TraceScale scale, bool autoScale)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            try
            {
                this.StartChange(id, ref eventArgs);
                this.changeTraceScale.Execute(scale, autoScale, eventArgs);
                this.EndChange(ref eventArgs);
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
                this.AbortChange(ref eventArgs);
            }
        }

        /// <summary>
        /// Set the trace position state.
        /// </summary>
        /// <param name="id">Trace Id.</param>
        /// <param name="position">Position value/</param>
        public void SetTracePosition(TraceId id, TracePosition position)
        {
            // Compared by Value. PerformTraceAutoFind uses this after computing a centring
            // position.
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (position.Value != this.ScopeSettings.Traces[id].Position.Value)
            {
                try
                {
                    this.StartChange(id, ref eventArgs);
                    this.changeTracePosition.Execute(position, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Set the trace position state.
        /// </summary>
        /// <param name="id">Trace Id.</param>
        /// <param name="rasterSpacing">Raster Spacing value/</param>
        public void SetTraceRasterSpacing(TraceId id, TraceRasterSpacing rasterSpacing)
        {
            // Compared by Value; the raster spacing also follows scale changes through the
            // cascade.
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (rasterSpacing.Value != this.ScopeSettings.Traces[id].RasterSpacing.Value)
            {
                try
                {
                    this.StartChange(id, ref eventArgs);
                    this.changeTraceRasterSpacing.Execute(rasterSpacing, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Set the trace thresholdValue state.
        /// </summary>
        /// <param name="id">Trace Id.</param>
        /// <param name="thresholdValue">Threshold Value</param>
        public void SetTraceThresholdSlope(TraceId id, ThresholdSlope thresholdSlope)
        {
            // The injector pulse width probe keeps ThresholdValue2 as the level, because
            // SetTraceThreshold places the caller's level second for that probe. Other probes keep
            // ThresholdValue1.
            if (this.scopeSettings.Traces[id].Probe.Type == TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH)
            {
                this.SetTraceThreshold(id, this.scopeSettings.Traces[id].ThresholdValue2, thresholdSlope);
            }
            else
            {
                this.SetTraceThreshold(id, this.scopeSettings.Traces[id].ThresholdValue1, thresholdSlope);
            }
        }

        /// <summary>
        /// Set the trace thresholdValue state.
        /// </summary>
        /// <param name="id">Trace Id.</param>
        /// <param name="thresholdValue">Threshold Value</param>
        public void SetTraceThresholdLevel(TraceId id, ThresholdValue thresholdValue)
        {
            // Keeps the trace's current slope and changes only the level.
            this.SetTraceThreshold(id, thresholdValue, this.scopeSettings.Traces[id].ThresholdSlope);
        }

        /// <summary>
        /// Set the trace thresholdValue state.
        /// </summary>
        /// <param name="id">Trace Id.</param>
        /// <param name="thresholdValue">Threshold Value</param>
        public void SetTraceThreshold(TraceId id, ThresholdValue thresholdValue, ThresholdSlope thresholdSlope)
        {
            // No equality check, so each call opens a change.
            ScopeSettingsChangeEventArgs eventArgs = null;

            try
            {
                this.StartChange(id, ref eventArgs);
                // The probe is read from the clone. For the injector pulse width probe, the first
                // value is fixed at 5 and the caller's value goes second. For other probes the
                // caller's value goes first and the second is 0. A missing trace still runs
                // EndChange on an unchanged clone.
                Trace selectedTrace = eventArgs.NewScopeSettings.Traces[id];
                if (selectedTrace != null)
                {
                    if (selectedTrace.Probe.Type == TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH)
                    {
                        this.changeTraceThreshold.Execute(new ThresholdValue(5), thresholdValue, thresholdSlope, eventArgs);
                    }
                    else
                    {
                        this.changeTraceThreshold.Execute(thresholdValue, new ThresholdValue(0), thresholdSlope, eventArgs);
                    }
                }
                this.EndChange(ref eventArgs);
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
                this.AbortChange(ref eventArgs);
            }
        }

        /// <summary>
        /// Perform threshold calibration.
        /// </summary>
        /// <param name="id">Trace Id.</param>
        public void PerformAutoThreshold(TraceId id)
        {
            // The hardware supplies level, off time and slope together, and all three go in as one
            // change. A hardware plugin must be set.
            ScopeSettingsChangeEventArgs eventArgs = null;

            try
            {
                this.StartChange(id, ref eventArgs);
                ThresholdValue thresholdLevel;
                ThresholdValue thresholdOffTime;
                ThresholdSlope thresholdSlope;
                this.scopeHardware.DoAutomaticThreshold(id, out thresholdLevel, out thresholdOffTime, out thresholdSlope);
                this.changeTraceThreshold.Execute(thresholdLevel, thresholdOffTime, thresholdSlope, eventArgs);
                this.EndChange(ref eventArgs);
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
                this.AbortChange(ref eventArgs);
            }
        }

        /// <summary>
        /// Perform manual threshold calibration.
        /// </summary>
        /// <param name="id">Trace Id.</param>
        public void StartManualThreshold(TraceId id)
        {
            // Starts the hardware-side manual threshold only; no settings change here. Errors are
            // logged without any revert, since nothing was changed.
            try
            {
                this.scopeHardware.StartManualThreshold(id);
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Perform manual threshold calibration.
        /// </summary>
        public void StopManualThreshold()
        {
            // On failure the current settings are sent as both new and previous, so listeners
            // resync with what is stored.
            ScopeSettingsChangeEventArgs eventArgs = null;

            try
            {
                this.scopeHardware.StopManualThreshold();
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
                eventArgs = new ScopeSettingsChangeEventArgs((this.openStatus != OpenStatus.Open), this.ScopeSettings, this.ScopeSettings);
                this.AbortChange(ref eventArgs);
            }
        }

        /// <summary>
        /// Perform trace auto scaling for DMM GS1.
        /// </summary>
        /// <param name="id">Trace Id.</param>
        public void PerformAutoScale(TraceId id, DigitalValue digitalValue)
        {
            // Runs only while Recording, with auto scale selected on the trace. The reading and
            // its min and max are converted into the current scale's units. The auto scaler may
            // then replace scope through ref, and a replacement is applied with autoScale true.
            if (this.autoScaler != null)
            {
                Trace trace = this.ScopeSettings.Traces[id];
                if (trace != null && trace.Probe.Scales.IsAutoScaleSelected)
                {
                    if(this.playbackState == PlaybackState.Recording)
                    {
                        TraceScale scope = trace.Scale;
                        // All three values use the trace's current scale for conversion, so the
                        // scaler compares like units.
                        float value = scope.ConvertToUnits(digitalValue.Value);
                        float min = scope.ConvertToUnits(digitalValue.Min);
                        float max = scope.ConvertToUnits(digitalValue.Max);

                        // Go to next trigger and check for auto scale update

                        // Automatic
                        if (this.autoScaler.DetermineTraceScale(trace, value, min, max, ref scope))
                        {
                            // Set the trace scale
                            this.SetTraceScale(trace.Id, scope, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Perform trace Auto Find for first three waveforms.
        /// </summary>
        /// <param name="traceId">Trace ID.</param>
        public void PerformTraceAutoFind(TraceId traceId)
        {
            // Runs only while Recording. A modeless box shows progress while the hardware finds
            // the best scale and reports min and max. The trace is then centred within that scale,
            // and for a LabScope the trigger level is set to the midpoint. The box is closed even
            // after an error, because the catch sits before Close.
            if (this.playbackState == PlaybackState.Recording)
            {
                // Modeless so the method continues while the box is showing; it is closed at the
                // end.
                SnapshotMessageBox MessageBox = new SnapshotMessageBox();
                MessageBox.StartPosition = FormStartPosition.CenterScreen;
                MessageBox.ShowModeless(null, Dortatro.Scope.Business.Properties.Resources.MessagePerformingAutoFindScale, traceId.ToString(), MessageBoxIcon.Information);

                try
                {
                    float min;
                    float max;
                    TraceScale autoScale = this.scopeHardware.FindBestScale(traceId, out min, out max);
                    this.SetTraceScale(traceId, autoScale);

                    // Set the position to center the trace within the best scale
                    if (!Single.IsInfinity(min) && !Single.IsInfinity(max))
                    {
                        double range;

                        // range is the span that must fit on screen, counting 0 when min is above
                        // it. If max is below zero, it is the distance from 0 down to min. For
                        // example, min -2 and max 4 give 6; min 1 and max 3 give 3; min -5 and max
                        // -1 give 5.
                        if (max >= 0)
                        {
                            range = max - Math.Min(0, min);
                        }
                        else
                        {
                            range = Math.Abs(min);
                        }

                        TracePosition position;
                        // The gap above and below the range is split evenly, and then the offset
                        // below zero is added. With full scale 10, min -2 and max 4, calc = (10 -
                        // 6) / 2 + 2 = 4. With min 1 and max 3, calc = 3.5.
                        double calc = ((autoScale.FullScaleValue - range) / 2) - Math.Min(0, min);
                        // An inverted trace measures from the other end, so the position is
                        // mirrored. For example, 4 becomes 10 - 4 = 6.
                        if (this.ScopeSettings.Traces[traceId].Inverted.Value == true)
                        {
                            position = new TracePosition(autoScale.FullScaleValue - calc);
                        }
                        else
                        {
                            position = new TracePosition(calc);
                        }

                        this.SetTracePosition(traceId, position);
                    }

                    // Finally set the internal trigger for channel 1
                    if (!Single.IsInfinity(min) && !Single.IsInfinity(max) && this.ScopeSettings.ScopeType == ScopeType.ScopeType_LabScope)
                    {
                        // The selected trigger is saved, then its source is switched to this
                        // trace's source, so the level applies to this trace's trigger. The
                        // original source is then restored. An external trigger's level is left
                        // untouched.
                        Trigger trigger = this.ScopeSettings.Triggers.SelectedTrigger;
                        this.SetTriggerSource(this.ScopeSettings.Triggers[traceId].Source);

                        // Only modify internal trigger, not external trigger setting.
                        TriggerLevel triggerLevel = new TriggerLevel((max + min) / 2);
                        this.SetTriggerLevel(triggerLevel);
                        this.SetTriggerSource(trigger.Source);
                    }
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                }

                // Closed after both success and logged failure; an exception thrown by Close
                // itself would escape.
                MessageBox.Close();
            }
        }

        /// <summary>
        /// Perform trace calibration.
        /// </summary>
        /// <param name="traceId">Trace ID.</param>
        public void PerformTraceCalibration(TraceId traceId)
        {
            // Acts only while Open with hardware; otherwise the request is dropped silently.
            try
            {
                if (scopeHardware != null && this.openStatus == OpenStatus.Open)
                {
                    this.scopeHardware.ProbeCalibration(traceId);
                }
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);
            }
        }

        /// <summary>
        /// Set the sweep state.
        /// </summary>
        /// <param name="sweep">Sweep selection.</param>
        public void SetSweep(Sweep sweep)
        {
            // Sweeps are compared by reference, not by value, so callers must pass the instance
            // held in ScopeSettings.Sweeps. LoadSettings resolves its sweep to that instance for
            // this reason.
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (!object.ReferenceEquals(sweep, this.ScopeSettings.Sweep))
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeSweep.Execute(sweep, eventArgs);
                    this.EndChange(ref eventArgs);

                    // We need to reset the digital for IGN scope if we switch back from IGN to GMM/SCOPE
                    if (eventArgs.NewScopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope && !eventArgs.NewScopeSettings.Sweep.IsIgnitionSweep())
                    {
                        // Leaving an ignition sweep on the ignition scope blanks its ignition
                        // readouts with the same NaN entries as ResetDigitalMinMax, but without
                        // the hardware reset.
                        if (this.OnBusinessIgnitionDigitalDataUpdate != null)
                        {
                            IgnitionDigitalUpdateEventArgs digitalUpdateEventArgs = new IgnitionDigitalUpdateEventArgs();
                            digitalUpdateEventArgs.IgnitionDigitalValueList = new IgnitionDigitalValueList();
                            digitalUpdateEventArgs.IgnitionDigitalValueList.Add(new IgnitionDigitalValue(new TraceId(1), Single.NaN, Single.NaN, Single.NaN, 2, Single.NaN, Single.NaN, Single.NaN, 2, Single.NaN, Single.NaN, Single.NaN, 2));
                            if (ScopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
                            {
                                digitalUpdateEventArgs.IgnitionDigitalValueList.Add(new IgnitionDigitalValue(new TraceId(2), Single.NaN, Single.NaN, Single.NaN, 2, Single.NaN, Single.NaN, Single.NaN, 2, Single.NaN, Single.NaN, Single.NaN, 2));
                            }

                            this.OnBusinessIgnitionDigitalDataUpdate(this, digitalUpdateEventArgs);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Set the trigger source state.
        /// </summary>
        /// <param name="source">Trigger source selection.</param>
        public void SetTriggerSource(TriggerSource source)
        {
            // Compared with the selected trigger's source. The trigger source also reacts to trace
            // enable and sweep changes through the cascade.
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (source.Value != this.ScopeSettings.Triggers.SelectedTrigger.Source.Value)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeTriggerSource.Execute(source, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Sets the trigger mode.
        /// </summary>
        /// <param id="mode">The new trigger mode.</param>
        public void SetTriggerMode(TriggerMode mode)
        {
            // Compared with the selected trigger's mode.
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (mode.Value != this.ScopeSettings.Triggers.SelectedTrigger.Mode.Value)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeTriggerMode.Execute(mode, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Sets the trigger level.
        /// </summary>
        /// <param id="level">The new trigger level.</param>
        public void SetTriggerLevel(TriggerLevel level)
        {
            // Compared with the selected trigger's level. PerformTraceAutoFind calls this with the
            // midpoint of min and max.
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (level.Value != this.ScopeSettings.Triggers.SelectedTrigger.Level.Value)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeTriggerLevel.Execute(level, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Sets the trigger delay.
        /// </summary>
        /// <param id="delay">The new trigger delay.</param>
        public void SetTriggerDelay(TriggerDelay delay)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (delay.Value != this.ScopeSettings.Triggers.SelectedTrigger.Delay.Value)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeTriggerDelay.Execute(delay, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Sets the trigger level and delay.
        /// </summary>
        /// <param id="level">The new trigger level.</param>
        /// <param id="delay">The new trigger delay.</param>
        public void SetTriggerLevelDelay(TriggerLevel level, TriggerDelay delay)
        {
            // Level and delay are checked separately but applied in one transaction. Listeners see
            // a single event even when both change, and only the changed parts are executed.
            ScopeSettingsChangeEventArgs eventArgs = null;

            bool levelChanged = (level.Value != this.ScopeSettings.Triggers.SelectedTrigger.Level.Value);
            bool delayChanged = (delay.Value != this.ScopeSettings.Triggers.SelectedTrigger.Delay.Value);

            if (levelChanged || delayChanged)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    if (levelChanged)
                    {
                        this.changeTriggerLevel.Execute(level, eventArgs);
                    }

                    if (delayChanged)
                    {
                        this.changeTriggerDelay.Execute(delay, eventArgs);
                    }
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Sets the trigger slope.
        /// </summary>
        /// <param id="slope">The new trigger slope.</param>
        public void SetTriggerSlope(TriggerSlope slope)
        {
            // Compared with the selected trigger's slope.
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (slope.Value != this.ScopeSettings.Triggers.SelectedTrigger.Slope.Value)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeTriggerSlope.Execute(slope, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Sets the trigger cylinder number.
        /// </summary>
        /// <param name="cylinderNumber">The new trigger cylinder number.</param>
        public void SetTriggerCylinderNumber(TriggerCylinder cylinderNumber)
        {
            // Compared with the selected trigger's cylinder number, which also follows the
            // ignition cylinder count through the cascade.
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (cylinderNumber.Value != this.ScopeSettings.Triggers.SelectedTrigger.CylinderNumber.Value)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeTriggerCylinderNumber.Execute(cylinderNumber, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Compared with AllEnabled, so enabling is a single switch for all cursors, not one per
        /// cursor.
        /// </summary>
        public void SetCursorEnabled(CursorEnabled enabled)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (enabled.Value != this.ScopeSettings.Cursors.AllEnabled.Value)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeCursorEnabled.Execute(enabled, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Uses the cursor-id overload of StartChange, so listeners know which cursor moved.
        /// </summary>
        public void SetCursorPosition(CursorId id, CursorPosition position)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (position.Value != this.ScopeSettings.Cursors[id].Position.Value)
            {
                try
                {
                    this.StartChange(id, ref eventArgs);
                    this.changeCursorPosition.Execute(position, eventArgs);
                    this.EndChange(ref eventArgs);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// The ignition type cascade reaches cylinder count, number-one trigger and trace enable,
        /// inversion and position. Global persistence happens only for factory presets.
        /// </summary>
        public void SetIgnitionType(Ignition.Type type)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (type != this.ScopeSettings.Ignition.IgnitionType)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeIgnitionType.Execute(type, eventArgs);
                    this.EndChange(ref eventArgs);

                    // ScopeConfiguration is updated from this.ScopeSettings, which EndChange has
                    // just replaced with the committed clone.
                    if (IsFactoryMenuPreset == true)
                    {
                        // Save the setting
                        ScopeConfiguration.Instance.SetIgnitionSettings(this.ScopeSettings.Ignition);
                    }
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// A cylinder count change reaches firing order, polarity, the trigger cylinder, the sweep
        /// and cursor positions. It is persisted only for factory presets.
        /// </summary>
        public void SetIgnitionNumberOfCylinders(uint numberOfCylinders)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (numberOfCylinders != this.ScopeSettings.Ignition.NumberOfCylinders)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeIgnitionNumberOfCylinders.Execute(numberOfCylinders, eventArgs);
                    this.EndChange(ref eventArgs);

                    if (IsFactoryMenuPreset == true)
                    {
                        // Save the setting
                        ScopeConfiguration.Instance.SetIgnitionSettings(this.ScopeSettings.Ignition);
                    }
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Strings are compared by value with !=, so a change only in letter case counts as a
        /// change.
        /// </summary>
        public void SetIgnitionFiringOrder(string firingOrder)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (firingOrder != this.ScopeSettings.Ignition.FiringOrder)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeIgnitionFiringOrder.Execute(firingOrder, eventArgs);
                    this.EndChange(ref eventArgs);

                    if (IsFactoryMenuPreset == true)
                    {
                        // Save the setting
                        ScopeConfiguration.Instance.SetIgnitionSettings(this.ScopeSettings.Ignition);
                    }
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Polarity is a string compared by value, like the firing order; it is persisted only for
        /// factory presets.
        /// </summary>
        public void SetIgnitionPolarity(string polarity)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (polarity != this.ScopeSettings.Ignition.Polarity)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeIgnitionPolarity.Execute(polarity, eventArgs);
                    this.EndChange(ref eventArgs);

                    if (IsFactoryMenuPreset == true)
                    {
                        // Save the setting
                        ScopeConfiguration.Instance.SetIgnitionSettings(this.ScopeSettings.Ignition);
                    }
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Persisted only for factory presets, like every other ignition field.
        /// </summary>
        public void SetIgnitionNumberOneTrigger(Ignition.Number1Trigger number1Trigger)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (number1Trigger != this.ScopeSettings.Ignition.NumberOneTrigger)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeIgnitionNumberOneTrigger.Execute(number1Trigger, eventArgs);
                    this.EndChange(ref eventArgs);

                    if (IsFactoryMenuPreset == true)
                    {
                        // Save the setting
                        ScopeConfiguration.Instance.SetIgnitionSettings(this.ScopeSettings.Ignition);
                    }
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Persisted only for factory presets.
        /// </summary>
        public void SetIgnitionRPMFactor(Ignition.RPM_Factor rpmFactor)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (rpmFactor != this.ScopeSettings.Ignition.RPMFactor)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeIgnitionRPMFactor.Execute(rpmFactor, eventArgs);
                    this.EndChange(ref eventArgs);

                    if (IsFactoryMenuPreset == true)
                    {
                        // Save the setting
                        ScopeConfiguration.Instance.SetIgnitionSettings(this.ScopeSettings.Ignition);
                    }
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Persisted only for factory presets.
        /// </summary>
        public void SetIgnitionEngineStroke(Ignition.Engine_Stroke engineStroke)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (engineStroke != this.ScopeSettings.Ignition.EngineStroke)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeIgnitionEngineStroke.Execute(engineStroke, eventArgs);
                    this.EndChange(ref eventArgs);

                    if (IsFactoryMenuPreset == true)
                    {
                        // Save the setting
                        ScopeConfiguration.Instance.SetIgnitionSettings(this.ScopeSettings.Ignition);
                    }
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Unit changes always persist to ScopeConfiguration, unlike ignition values, and reach the
        /// probe through the cascade.
        /// </summary>
        public void SetPressureUnits(PressureUnits pressureUnits)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (pressureUnits != this.ScopeSettings.PressureUnits)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changePressureUnits.Execute(pressureUnits, eventArgs);
                    this.EndChange(ref eventArgs);

                    // Save the setting
                    ScopeConfiguration.Instance.SetPressureUnitsSetting(pressureUnits);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Same as pressure units: it notifies the probe and always persists.
        /// </summary>
        public void SetVacuumUnits(VacuumUnits vacuumUnits)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (vacuumUnits != this.ScopeSettings.VacuumUnits)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeVacuumUnits.Execute(vacuumUnits, eventArgs);
                    this.EndChange(ref eventArgs);

                    // Save the setting
                    ScopeConfiguration.Instance.SetVacuumUnitsSetting(vacuumUnits);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Same as pressure units: it notifies the probe and always persists.
        /// </summary>
        public void SetTemperatureUnits(TemperatureUnits temperatureUnits)
        {
            ScopeSettingsChangeEventArgs eventArgs = null;

            if (temperatureUnits != this.ScopeSettings.TemperatureUnits)
            {
                try
                {
                    this.StartChange(ref eventArgs);
                    this.changeTemperatureUnits.Execute(temperatureUnits, eventArgs);
                    this.EndChange(ref eventArgs);

                    // Save the setting in item registry
                    ScopeConfiguration.Instance.SetTemperatureUnitsSetting(temperatureUnits);
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                    this.AbortChange(ref eventArgs);
                }
            }
        }

        /// <summary>
        /// Read by StartManualSnapshot, which passes it to the hardware as an int.
        /// </summary>
        public SnapshotPercentAfter SnapshotPercentAfter
        {
            get
            {
                return snapshotPercentAfter;
            }

            set
            {
                // Every assignment persists at once; Initialize reads it back in the next session.
                snapshotPercentAfter = value;
                ScopeConfiguration.Instance.SetSnapshotSetting(value);
            }
        }

        /// <summary>
        /// Clones the current settings as NewScopeSettings and keeps the current object as
        /// PreviousScopeSettings. Execute edits therefore never touch the live settings until
        /// EndChange commits. ScopeSettings must be non-null for the copy. The flag shows digital
        /// attributes when not Open.
        /// </summary>
        public void StartChange(ref ScopeSettingsChangeEventArgs eventArgs)
        {
            ScopeSettings newScopeSettings = new ScopeSettings(this.ScopeSettings);

            if (newScopeSettings != null)
            {
                // Create the event and send notification of the change
                bool displayDigitalAttributes = (this.openStatus != OpenStatus.Open);
                eventArgs = new ScopeSettingsChangeEventArgs(displayDigitalAttributes, newScopeSettings, this.ScopeSettings);
            }
        }

        /// <summary>
        /// Same as the plain overload, but the trace id travels in the args so listeners know which
        /// trace changed.
        /// </summary>
        public void StartChange(TraceId traceId, ref ScopeSettingsChangeEventArgs eventArgs)
        {
            ScopeSettings newScopeSettings = new ScopeSettings(this.ScopeSettings);

            if (newScopeSettings != null)
            {
                // Create the event and send notification of the change
                bool displayDigitalAttributes = (this.openStatus != OpenStatus.Open);
                eventArgs = new ScopeSettingsChangeEventArgs(displayDigitalAttributes, newScopeSettings, this.ScopeSettings, traceId);
            }
        }

        /// <summary>
        /// Same as the plain overload, with the cursor id carried instead of a trace id.
        /// </summary>
        public void StartChange(CursorId cursorId, ref ScopeSettingsChangeEventArgs eventArgs)
        {
            ScopeSettings newScopeSettings = new ScopeSettings(this.ScopeSettings);

            if (newScopeSettings != null)
            {
                // Create the event and send notification of the change
                bool displayDigitalAttributes = (this.openStatus != OpenStatus.Open);
                eventArgs = new ScopeSettingsChangeEventArgs(displayDigitalAttributes, newScopeSettings, this.ScopeSettings, cursorId);
            }
        }

        /// <summary>
        /// Visibility is recomputed from playback state, replacing StartChange's flag: attributes
        /// hide only while Recording. Listeners run before the commit, so a listener that throws
        /// blocks the commit and triggers a revert broadcast. Null args do nothing.
        /// </summary>
        public void EndChange(ref ScopeSettingsChangeEventArgs eventArgs)
        {
            if (eventArgs != null)
            {
                try
                {
                    // Also send the visibility of the attributes
                    bool displayDigitalAttributes = false;

                    // Recording hides the digital attributes; Stopped and Playing show them.
                    if (this.playbackState == PlaybackState.Recording)
                    {
                        displayDigitalAttributes = false;
                    }
                    else
                    {
                        displayDigitalAttributes = true;
                    }

                    eventArgs.NewScopeSettings.SetAttibuteVisibility(displayDigitalAttributes);

                    // Send the settings change
                    if (this.OnScopeSettingsChangeEvent != null)
                    {
                        this.OnScopeSettingsChangeEvent(this, eventArgs);
                    }

                    // Update scope settings
                    this.ScopeSettings = eventArgs.NewScopeSettings;
                }
                catch (CommunicationException)
                {
                    // Assume we will abort
                }
                catch (Exception e)
                {
                    // Abort the change
                    Logging.Error("Error Message: ", e);

                    // The revert carries the previous settings as both new and previous;
                    // ScopeSettings was not yet assigned, so it still holds them.
                    ScopeSettingsChangeEventArgs newEventArgs = new ScopeSettingsChangeEventArgs((this.openStatus != OpenStatus.Open), eventArgs.PreviousScopeSettings, eventArgs.PreviousScopeSettings);
                    if (this.OnScopeSettingsChangeEvent != null)
                    {
                        this.OnScopeSettingsChangeEvent(this, newEventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the previous settings as both new and previous, so listeners return to what is
        /// still stored. ScopeSettings is not touched, because nothing was committed. eventArgs
        /// must be non-null, since its PreviousScopeSettings is read directly.
        /// </summary>
        public void AbortChange(ref ScopeSettingsChangeEventArgs eventArgs)
        {
            // Abort the change
            ScopeSettingsChangeEventArgs newEventArgs = new ScopeSettingsChangeEventArgs((this.openStatus != OpenStatus.Open), eventArgs.PreviousScopeSettings, eventArgs.PreviousScopeSettings);
            if (this.OnScopeSettingsChangeEvent != null)
            {
                this.OnScopeSettingsChangeEvent(this, newEventArgs);
            }
        }

        /// <summary>
        /// Enumeration for the playback mode.
        /// </summary>
        protected enum PlaybackState
        {
            /// <summary>
            /// Stopped is 0, the default value of the enum, and the playbackState field initializer
            /// also sets it explicitly.
            /// </summary>
            Stopped = 0,
            Recording = 1,
            Playing = 2
        }
    }
}
