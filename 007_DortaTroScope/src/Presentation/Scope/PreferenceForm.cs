/*
 * Shows scope and multimeter preferences as menu pages of selectable items inside one panel,
 * driven by an ISingleItemCommand control. Assigning ScopeSettings builds the root, traces, view
 * and setup item lists and shows the root list. Each item's integer value is a page base plus an
 * item offset, and ControlSelectionMade decodes it. A selection either swaps the list shown in the
 * panel or asks ScopePresentationCommands to open another form, closing this one when that call
 * returns true. IsRecording, ColorSettings and ScopePresentationCommands should be set before
 * ScopeSettings is assigned or the form is shown. The form remembers its centre as a screen
 * percentage and can be dragged by mouse.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Interfaces;
using Dortatro.Scope.Presentation.Properties;
using DortaTro.Interfaces.CommonControls;

#endregion

namespace Dortatro.Scope.Presentation.Scope
{
    public class PreferenceForm : Form, IDisposable
    {
        #region Enumerations

        /// <summary>
        /// Value bands for item values: each item carries its page base plus an offset, so root
        /// Trigger is 10 + 2 = 12 and Trace3 is 100 + 2 = 102. ControlSelectionMade relies on each
        /// band staying below the next base.
        /// </summary>
        private enum PageType
        {
            Close = 0,
            Root = 10,
            Traces = 100,
            Sweep = 200,
            Trigger = 300,
            View = 400,
            Setup = 500,
            Back = 9999
        }

        /// <summary>
        /// Offsets added to Root; they must stay below 90 so root values stay under the Traces
        /// band.
        /// </summary>
        private enum RootItemType
        {
            Traces = 0,
            Sweep = 1,
            Trigger = 2,
            View = 3,
            Setup = 4,
            Reset = 5
        }

        /// <summary>
        /// Offsets added to Traces; ShowTracesForm receives this offset (0 to 3), not the trace
        /// number.
        /// </summary>
        private enum TracesItemType
        {
            Trace1 = 0,
            Trace2 = 1,
            Trace3 = 2,
            Trace4 = 3
        }

        /// <summary>
        /// Offsets added to View and passed to ShowViewForm as they stand.
        /// </summary>
        private enum ViewItemType
        {
            Display = 0,
            Layout = 1,
            Units = 2
        }

        /// <summary>
        /// Offsets added to Setup and passed to ShowSetupForm as they stand.
        /// </summary>
        private enum SetupItemType
        {
            Units = 0,
            Snapshot = 1,
            Ignition = 2
        }

        #endregion

        #region Constants

        /// <summary>
        /// Minimum pixel distance the mouse must move on both axes from the press point before a
        /// drag moves the form.
        /// </summary>
        private const int AllowedPointOffset = 3;

        #endregion

        #region Private members

        /// <summary>
        /// Root page items; the first one closes the form because its value is Close (0).
        /// </summary>
        private readonly List<SelectionItem> preferenceList = new List<SelectionItem>();

        /// <summary>
        /// Traces page items, led by a Back item that returns to the root list.
        /// </summary>
        private readonly List<SelectionItem> tracesList = new List<SelectionItem>();

        private readonly List<SelectionItem> viewList = new List<SelectionItem>();

        /// <summary>
        /// Stays empty for a digital meter, since PopulatePreferenceList fills it only for other
        /// scope types.
        /// </summary>
        private readonly List<SelectionItem> setupList = new List<SelectionItem>();

        private IScopeBusinessViewer scopeBusinessViewer;

        private bool disposed;

        private ScopeSettings scopeSettings;

        private ICommonControlFactory commonControlFactory;

        private ISingleItemCommand singleItemCommand;

        /// <summary>
        /// Decides whether the root page offers Trigger, and is checked again when Trigger is
        /// selected.
        /// </summary>
        private bool triggerButtonActive = true;

        private bool isDigitalMeter = false;

        /// <summary>
        /// True between mouse down and mouse up on the form itself; OnFormMouseMove only moves the
        /// form while it is set.
        /// </summary>
        private bool dragging;

        /// <summary>
        /// Client coordinates of the mouse press, used as the grab offset while dragging.
        /// </summary>
        private Point pointClicked;
        
        private ScopeHardwareType hardwareType;
        #endregion

        #region Constructor

        public PreferenceForm(ScopeHardwareType hardwareType, IScopeBusinessViewer scopeBusinessViewer)
        {
            this.hardwareType = hardwareType;
            this.scopeBusinessViewer = scopeBusinessViewer;

            // The wait cursor stays until OnFormLoad, or the ScopeSettings setter, resets it to
            // the default.
            Font = CommonFont.GetDefaultFont();

            Cursor = Cursors.WaitCursor;

            // null command interfaces to prevent any of the commands
            // from being executed until the controller is properly set
            SettingsCommands = null;
            ScopePresentationCommands = null;

            // Initialize UI component elements
            this.InitializeComponent();

            this.SetLocalizedText();

            Icon = Resources.TitleBar_SetupIcon;

            Load += OnFormLoad;
            Layout += OnFormLayout;
            // Unhooks positioning after the first show, so later layout passes cannot move a form
            // the user has dragged.
            Shown += (sender, e) => Layout -= OnFormLayout;
            MouseDown += OnFormMouseDown;
            MouseUp += OnFormMouseUp;
            MouseMove += OnFormMouseMove;

            // Uses the control factory from ServiceBroker when one is registered, or else a
            // MockSingleItemCommand on the same panel. Either way, selections reach
            // ControlSelectionMade.
            this.commonControlFactory =
                ServiceBroker.GetService(typeof(ICommonControlFactory)) as ICommonControlFactory;
            if (this.commonControlFactory != null)
            {
                this.singleItemCommand = this.commonControlFactory.CreateSingleItemCommand(this.displayPanel);
                if (this.singleItemCommand != null)
                {
                    this.singleItemCommand.SelectionMade += this.ControlSelectionMade;
                }
            }
            else
            {
                this.singleItemCommand = new MockSingleItemCommand(this.displayPanel);
                if (this.singleItemCommand != null)
                {
                    this.singleItemCommand.SelectionMade += this.ControlSelectionMade;
                }
            }
        }

        #endregion

        #region IDisposable

        public bool Disposed
        {
            get { return this.disposed; }
        }

        #endregion

        #region Public Properties

        public IScopeBusinessSettingsCommands SettingsCommands { get; set; }

        public IScopePresentationCommands ScopePresentationCommands { get; set; }

        /// <summary>
        /// Write-only trigger for building the menus. Every list is built here from the scope type,
        /// so IsRecording must already be set. For example, a DigitalMeter scope clears
        /// triggerButtonActive and sets isDigitalMeter, so the root page shows only Back, Traces,
        /// View and, when allowed, Reset.
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            set
            {
                Cursor = Cursors.WaitCursor;

                scopeSettings = value;
                // Only the ignition and lab scope types get a Trigger item.
                if (scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope
                    || scopeSettings.ScopeType == ScopeType.ScopeType_LabScope)
                {
                    this.triggerButtonActive = true;
                }
                else
                {
                    this.triggerButtonActive = false;
                }

                if (scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter)
                {
                    isDigitalMeter = true;
                }
                else
                {
                    isDigitalMeter = false;
                }

                this.PopulatePreferenceList();

                // Starts on the root page.
                this.singleItemCommand.SetItems(preferenceList);

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Read in OnFormLoad, so changes made after the form loads are not applied; when it is
        /// null, the designer's white background stays.
        /// </summary>
        public ColorSettings ColorSettings { get; set; }

        /// <summary>
        /// Write-only; together with IsFactoryMenuPreset it decides whether the root page offers
        /// Reset.
        /// </summary>
        public bool IsRecording { private get; set; }
        #endregion

        #region protected methods

        /// <summary>
        /// Finishes start-up: applies colours and restores the default cursor set to waiting in the
        /// constructor.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            Font = CommonFont.GetDefaultFont();

            StartPosition = FormStartPosition.CenterScreen;

            this.SetFormColors();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Centres the form on its screen by default. If a saved centre exists with both
        /// percentages non-negative, the saved values are used instead. For example, with a
        /// 1920-pixel-wide screen, 25 percent and a 300-pixel-wide form, X = 480 - 150 = 330.
        /// </summary>
        private void OnFormLayout(object sender, LayoutEventArgs e)
        {
            var position = new Point((Screen.GetBounds(this).Width / 2) - (Width / 2),
                (Screen.GetBounds(this).Height / 2) - (Height / 2));

            var ConfiguredLeft = 0.0;
            var ConfiguredTop = 0.0;

            ScopeConfiguration.Instance.GetFormCenterLocationPercent("PreferenceForm",
                out ConfiguredLeft, out ConfiguredTop);
            if (ConfiguredLeft >= 0 && ConfiguredTop >= 0)
            {
                position = new Point((int)((ConfiguredLeft * Screen.GetBounds(this).Width / 100f) - (Width / 2)),
                    (int)((ConfiguredTop * Screen.GetBounds(this).Height / 100f) - (Height / 2)));
            }

            this.SetBounds(position.X, position.Y, this.Width, this.Height, BoundsSpecified.Location);
        }

        /// <summary>
        /// Starts a drag from anywhere on the form's own surface and records the grab point.
        /// </summary>
        private void OnFormMouseDown(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.NoMove2D;
            dragging = true;
            pointClicked = new Point(e.X, e.Y);
        }

        private void OnFormMouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
            Cursor = Cursors.Default;
        }

        private void OnFormMouseMove(object sender, MouseEventArgs e)
        {
            // Both axes must pass the threshold, so a purely horizontal move of 10 pixels with no
            // vertical change does not move the form.
            if (Math.Abs(e.X - pointClicked.X) >= AllowedPointOffset && Math.Abs(e.Y - pointClicked.Y) >= AllowedPointOffset
                && dragging)
            {
                // The mouse's screen position minus the grab offset gives where the client origin
                // should go. Adding Location minus the current client origin converts that to the
                // window origin, which allows for the border and title bar.
                var point = PointToScreen(new Point(e.X, e.Y));
                point.Offset(-pointClicked.X, -pointClicked.Y);
                Point clientOrigin = PointToScreen(Point.Empty);
                point.Offset(Location.X - clientOrigin.X, Location.Y - clientOrigin.Y);
                Location = point;
            }
        }

        private void SetLocalizedText()
        {
            Text = Resources.FormTitle_ScopeMultimeterPreferences;
        }

        /// <summary>
        /// Fills all four lists in one pass. The root page's back item uses Close, while sub-pages
        /// use Back, which returns to the root list. Items are appended to the existing list
        /// contents.
        /// </summary>
        private void PopulatePreferenceList()
        {
            // Back Item
            this.preferenceList.Add(new SelectionItem(Resources.BackButton, (int)PageType.Close));

            // Level 1 Items
            this.preferenceList.Add(new SelectionItem(Resources.SettingsToolStrip_TracesButton, (int)PageType.Root + (int)RootItemType.Traces));
            if (!isDigitalMeter)
            {
                this.preferenceList.Add(new SelectionItem(Resources.SettingsToolStrip_SweepButton, (int)PageType.Root + (int)RootItemType.Sweep));
            }
            if (this.triggerButtonActive)
            {
                this.preferenceList.Add(new SelectionItem(Resources.SettingsToolStrip_TriggerButton, (int)PageType.Root + (int)RootItemType.Trigger));
            }
            this.preferenceList.Add(new SelectionItem(Resources.ViewToolStrip_ViewButton, (int)PageType.Root + (int)RootItemType.View));
            if (!isDigitalMeter)
            {
                this.preferenceList.Add(new SelectionItem(Resources.CommandToolStrip_SetupButtonText, (int)PageType.Root + (int)RootItemType.Setup));
            }
            // Reset is offered only when the viewer reports a factory menu preset and the scope is
            // recording.
            if (this.scopeBusinessViewer.IsFactoryMenuPreset && this.IsRecording)
            {
                this.preferenceList.Add(new SelectionItem(Resources.ResetButton, (int)PageType.Root + (int)RootItemType.Reset));
            }

            // Traces Items
            this.tracesList.Add(new SelectionItem(Resources.BackButton, (int)PageType.Back));
            // Trace ids 1 to 4 map to Trace1 to Trace4; any other id adds no item.
            foreach (var trace in scopeSettings.Traces)
            {
                switch (trace.Id.Value)
                {
                    case 1:
                        // A single-trace digital meter on module hardware with an ohms or diode
                        // probe is labelled as trace 4 but keeps the Trace1 value. ShowTracesForm
                        // therefore still receives offset 0.
                        if (this.scopeSettings.IsModuleHardwareType() &&
                            this.scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter &&
                            this.scopeSettings.Traces.Count == 1)
                        {
                            if (this.scopeSettings.Traces[new TraceId(1)].Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS ||
                                this.scopeSettings.Traces[new TraceId(1)].Probe.Type == TraceProbe.TraceProbeType.PROBE_DIODE)
                            {
                                this.tracesList.Add(new SelectionItem(
                                    Resources.TraceForm_TabText.Replace("{0}", "4"), (int)PageType.Traces + (int)TracesItemType.Trace1));
                            }
                            else
                            {
                                this.tracesList.Add(new SelectionItem(
                                    Resources.TraceForm_TabText.Replace("{0}", "1"), (int)PageType.Traces + (int)TracesItemType.Trace1));
                            }
                        }
                        else
                        {
                            this.tracesList.Add(new SelectionItem(
                                Resources.TraceForm_TabText.Replace("{0}", "1"), (int)PageType.Traces + (int)TracesItemType.Trace1));
                        }
                        break;
                    case 2:
                        this.tracesList.Add(new SelectionItem(
                            Resources.TraceForm_TabText.Replace("{0}", "2"), (int)PageType.Traces + (int)TracesItemType.Trace2));
                        break;
                    case 3:
                        this.tracesList.Add(new SelectionItem(
                            Resources.TraceForm_TabText.Replace("{0}", "3"), (int)PageType.Traces + (int)TracesItemType.Trace3));
                        break;
                    case 4:
                        this.tracesList.Add(new SelectionItem(
                            Resources.TraceForm_TabText.Replace("{0}", "4"), (int)PageType.Traces + (int)TracesItemType.Trace4));
                        break;
                }
            }

            // View Items
            this.viewList.Add(new SelectionItem(Resources.BackButton, (int)PageType.Back));
            this.viewList.Add(new SelectionItem(Resources.ViewForm_DisplayTabText, (int)PageType.View + (int)ViewItemType.Display));
            // Layout, Units and the whole Setup page exist only for types other than the digital
            // meter.
            if (!isDigitalMeter)
            {
                this.viewList.Add(new SelectionItem(Resources.ViewForm_LayoutTabText, (int)PageType.View + (int)ViewItemType.Layout));
                this.viewList.Add(new SelectionItem(Resources.ViewForm_UnitsTabText, (int)PageType.View + (int)ViewItemType.Units));

                // Setup Item
                this.setupList.Add(new SelectionItem(Resources.BackButton, (int)PageType.Back));
                this.setupList.Add(new SelectionItem(Resources.SetupForm_UnitsTabText, (int)PageType.Setup + (int)SetupItemType.Units));
                this.setupList.Add(new SelectionItem(Resources.SetupForm_SnapshotTabText, (int)PageType.Setup + (int)SetupItemType.Snapshot));
                // The Ignition setup tab is added only for M4, M5 and M6 hardware.
                if (hardwareType == ScopeHardwareType.ScopeHardwareType_M4 || hardwareType == ScopeHardwareType.ScopeHardwareType_M5 || hardwareType == ScopeHardwareType.ScopeHardwareType_M6)
                {
                    this.setupList.Add(new SelectionItem(Resources.SetupForm_IgnitionTabText, (int)PageType.Setup + (int)SetupItemType.Ignition));
                }
            }
        }

        /// <summary>
        /// Decodes an item value by band. Close (0) closes the form, 10 to 99 are root actions and
        /// 100 to 199 open trace forms. 400 to 499 and 500 to 9998 open view and setup forms, and
        /// 9999 or more returns to the root list. For example, 102 calls ShowTracesForm(2, true).
        /// The range 200 to 399 is not handled by any branch.
        /// </summary>
        private void ControlSelectionMade(object sender, SelectionMadeEventArgs e)
        {
            var value = (int)e.SelectionItem.Value;
            if (value == (int)PageType.Close)
            {
                ClosePreferenceFrom();
                return;
            }

            if (value >= (int)PageType.Root && value < (int)PageType.Traces)
            {
                switch (value)
                {
                    case (int)PageType.Root + (int)RootItemType.Traces:
                        this.singleItemCommand.SetItems(this.tracesList);
                        break;
                    case (int)PageType.Root + (int)RootItemType.Sweep:
                        // Opening another form closes this one only when the command reports
                        // success; otherwise the preferences stay open.
                        if (this.ScopePresentationCommands.ShowSweepForm(true))
                        {
                            ClosePreferenceFrom();
                        }
                        break;
                    case (int)PageType.Root + (int)RootItemType.Trigger:
                        // Rechecks the flag so a Trigger value cannot open the trigger form for a
                        // scope type that hides it.
                        if (this.triggerButtonActive && this.ScopePresentationCommands.ShowTriggerForm(true))
                        {
                            ClosePreferenceFrom();
                        }
                        break;
                    case (int)PageType.Root + (int)RootItemType.View:
                        this.singleItemCommand.SetItems(this.viewList);
                        break;
                    case (int)PageType.Root + (int)RootItemType.Setup:
                        if (!isDigitalMeter)
                        {
                            this.singleItemCommand.SetItems(this.setupList);
                        }
                        break;
                    case (int)PageType.Root + (int)RootItemType.Reset:
                        // Asks for confirmation; on OK, factory defaults are reloaded and this
                        // form stays open.
                        var MessageBox = new ScopeMessageBox();
                        var result = MessageBox.Show(null,
                            Resources.PreferencesControl_Reset_Prompt,
                            Resources.PreferencesControl_Reset_Caption,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question);
                        if (result == DialogResult.OK)
                        {
                            this.ScopePresentationCommands.ReloadFactoryDefaultSettings();
                        }
                        break;
                }
            }
            else if (value >= (int)PageType.Traces && value < (int)PageType.Sweep)
            {
                if (this.ScopePresentationCommands.ShowTracesForm(value - (int)PageType.Traces, true))
                {
                    ClosePreferenceFrom();
                }
            }
            else if (value >= (int)PageType.View && value < (int)PageType.Setup)
            {
                if (this.ScopePresentationCommands.ShowViewForm(value - (int)PageType.View))
                {
                    ClosePreferenceFrom();
                }
            }
            else if (value >= (int)PageType.Setup && value < (int)PageType.Back)
            {
                if (this.ScopePresentationCommands.ShowSetupForm(value - (int)PageType.Setup))
                {
                    ClosePreferenceFrom();
                }
            }
            else if (value >= (int)PageType.Back)
            {
                // Back items on the traces, view and setup pages lead here and redisplay the root
                // list.
                this.singleItemCommand.SetItems(this.preferenceList);
            }
        }

        // Stores center position as a percent to restore it later
        private void ClosePreferenceFrom()
        {
            // Saves the centre as a percentage of screen size, rounded to 4 decimals, for
            // OnFormLayout to restore. For example, X 330, width 300 and screen width 1920 give
            // (330 + 150) * 100 / 1920 = 25.0. Width / 2 uses integer division.
            var centerX = Math.Round((((float) this.Location.X + (this.Width / 2)) * 100f / Screen.GetBounds(this).Width), 4);
            var centerY = Math.Round((((float) this.Location.Y + (this.Height / 2)) * 100f / Screen.GetBounds(this).Height), 4);
            ScopeConfiguration.Instance.SetFormCenterLocationPercent("PreferenceForm", centerX, centerY);
            Close();
        }

        private void SetFormColors()
        {
            // With no colour settings, the designer's white colours stay.
            if (this.ColorSettings != null)
            {
                BackColor = this.ColorSettings.FormBackColor;
                ForeColor = this.ColorSettings.FormForeColor;

                this.displayPanel.BackColor = this.ColorSettings.FormBackColor;
                this.displayPanel.ForeColor = this.ColorSettings.FormForeColor;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Handlers are detached only when a components container exists. The disposed flag is set
        /// after the base class has released the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();

                    // remove event handlers
                    Load -= OnFormLoad;
                    Layout -= OnFormLayout;
                    MouseDown -= OnFormMouseDown;
                    MouseUp -= OnFormMouseUp;
                    MouseMove -= OnFormMouseMove;
                }
            }

            base.Dispose(disposing);
            this.disposed = true;
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel displayPanel;

        /// <summary>
        /// Builds a fixed dialog with a 290 by 140 client area. The panel that hosts the item
        /// control is anchored bottom, left and right, so it keeps its bottom margin and width
        /// relative to the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.displayPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // displayPanel
            // 
            this.displayPanel.Anchor =
                ((System.Windows.Forms.AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left) |
                                                      AnchorStyles.Right));
            this.displayPanel.BackColor = System.Drawing.Color.White;
            this.displayPanel.Location = new System.Drawing.Point(10, 0);
            this.displayPanel.Name = "m_displayPanel";
            this.displayPanel.Size = new System.Drawing.Size(270, 125);
            this.displayPanel.TabIndex = 0;
            // 
            // PreferenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(290, 140);
            this.ControlBox = true;
            this.Controls.Add(this.displayPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = true;
            this.Name = "PreferenceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
