/*
 * Hosts a set of oscilloscope display panels in one resizable area and decides which are visible
 * and where they sit. The panels are a single combined graph, four single-trace graphs for a grid
 * layout, an RPM strip, a digital meter, an ignition kV readout and a detail panel. Each setter
 * pushes its setting, command interface or data to the panels that use it. When the scope type,
 * ignition sweep, grid shape or a visibility flag changes, SetAllChildControlVisibility runs and
 * then ResizeAll. ResizeAll positions the panels, reports the new plot size through
 * OnPlotSizeEvent and repaints.
 */
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Interfaces;
using Dortatro.Scope.Presentation.Graph;
using Dortatro.Scope.Presentation.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaTro.Interfaces.PeripheralManager;

namespace Dortatro.Scope.Presentation
{
    public class FrameControl : UserControl
    {
        /// <summary>
        /// Kept so ResizeAllChildControls can ask it to refresh the touch button images after each
        /// layout pass; it stays null until the ScopePresentationCommands setter runs.
        /// </summary>
        private IScopePresentationCommands scopePresentationCommands;

        /// <summary>
        /// Combined graph that draws every trace; it is shown when allInOne is true, and its
        /// SweepLabelHeight is also used to size the grid cells.
        /// </summary>
        private IGraphControlInterface graphControl;

        /// <summary>
        /// Grid cells, one trace each; their count (four) is the upper limit on rows * columns that
        /// SetRowsColumns accepts.
        /// </summary>
        private IGraphControlInterface[] graphControls;

        private IDigitalControl digitalMeterControl;

        private IDigitalISControl ignitionScopeDigitalKVControl;

        private IDetailControl detailControl;

        private RpmControl rpmControl;

        /// <summary>
        /// Set to true in the constructor and not changed elsewhere in this class; it gates both
        /// the combined graph and the grid cells in the lab-scope layout.
        /// </summary>
        private bool graphVisible;

        private bool rpmVisible;

        private bool detailVisible = true;

        /// <summary>
        /// Starts false (the inverse of graphVisible), so the ignition kV layout stays off until
        /// DigitalISVisible is set to true.
        /// </summary>
        private bool ignitionScopeDigitalKvVisible;

        /// <summary>
        /// Rows and columns start at 1x1 with allInOne true, which gives the combined-graph layout
        /// on first display.
        /// </summary>
        private int rows = 1;

        private int columns = 1;

        private bool allInOne = true;

        private bool invertColors;

        /// <summary>
        /// Null until the ScopeSettings setter runs; every reader treats null as a lab scope with
        /// no ignition sweep.
        /// </summary>
        private ScopeSettings scopeSettings;

        /// <summary>
        /// Height in pixels of the RPM strip; in the ignition kV layout the kV readout starts below
        /// it.
        /// </summary>
        private const int RpmFixedHeight = 45;

        private IContainer components = null;

        /// <summary>
        /// Raised by ResizeAll after each layout pass with the plot size of the combined graph, or
        /// of the first grid cell when the grid layout is active.
        /// </summary>
        public event SizeEvent OnPlotSizeEvent;

        /// <summary>
        /// Builds every panel up front and adds them all to Controls, so switching layouts only
        /// toggles visibility and never creates panels. RPM, detail, colour inversion and grid
        /// flags are read from the persisted display settings. Panel sizes set here come from the
        /// control's height at construction time. Final sizes are set when OnSizeChanged runs.
        /// </summary>
        public FrameControl()
        {
            this.InitializeComponent();
            IScopeConfiguration instance = ScopeConfiguration.Instance;
            this.rpmVisible = instance.GetDisplaySetting(DisplaySetting.DisplaySetting_RPM);
            this.detailVisible = instance.GetDisplaySetting(DisplaySetting.DisplaySetting_Details);
            this.invertColors = instance.GetDisplaySetting(DisplaySetting.DisplaySetting_InvertColors);
            // The grid flag is applied below to the combined graph and to all four grid cells, so
            // every graph starts with the same gridline setting.
            bool _grid = instance.GetDisplaySetting(DisplaySetting.DisplaySetting_Grid);
            this.graphVisible = true;
            this.ignitionScopeDigitalKvVisible = !this.graphVisible;
            this.graphControl = new GraphControl();
            this.graphControls = new GraphControl[4];
            for (int i = 0; i < this.graphControls.Length; i++)
            {
                this.graphControls[i] = new GraphControl();
            }

            this.rpmControl = new RpmControl();
            this.digitalMeterControl = new DigitalControl(this.invertColors);
            this.ignitionScopeDigitalKVControl = new DigitalViewISControl();
            this.detailControl = new DetailControl();
            // Layout is suspended on this control and on each panel, so the anchor and size
            // changes below do not each trigger a layout pass.
            this.SuspendLayout();
            this.graphControl.Control.SuspendLayout();
            for (int j = 0; j < this.graphControls.Length; j++)
            {
                this.graphControls[j].Control.SuspendLayout();
            }
            this.rpmControl.Control.SuspendLayout();
            this.digitalMeterControl.Control.SuspendLayout();
            this.ignitionScopeDigitalKVControl.Control.SuspendLayout();
            this.detailControl.Control.SuspendLayout();
            this.graphControl.Control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.graphControl.Control.Height = this.Height - this.detailControl.DefaultControlHeight;
            this.graphControl.DisplaySweepLabels = true;
            this.graphControl.Grid = _grid;
            this.graphControl.RpmVisible = this.rpmVisible;
            // Reads back the value written to the combined graph on the line above, so only the
            // first grid cell gets the same RPM flag. RpmDataUpdate also feeds RPM data only to
            // that cell.
            this.graphControls[0].RpmVisible = this.RpmVisible;
            for (int k = 0; k < this.graphControls.Length; k++)
            {
                // Until ScopeSettings assigns real trace ids, cell k shows trace k + 1. For
                // example, cell 0 shows trace 1 and cell 3 shows trace 4.
                this.graphControls[k].DisplayOnlyTraceId = new TraceId(k + 1);
                this.graphControls[k].Grid = _grid;
            }

            this.rpmControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rpmControl.Height = RpmFixedHeight;
            this.digitalMeterControl.Control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.digitalMeterControl.Control.Height = this.Height - this.detailControl.DefaultControlHeight;
            this.digitalMeterControl.DigitalBorder = DigitalBorder.Top | DigitalBorder.Bottom;
            this.digitalMeterControl.Control.Visible = true;
            this.ignitionScopeDigitalKVControl.Control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ignitionScopeDigitalKVControl.Control.Height = this.Height - this.detailControl.DefaultControlHeight;
            this.ignitionScopeDigitalKVControl.DigitalBorder = DigitalBorderIS.Top;
            this.ignitionScopeDigitalKVControl.Control.Visible = true;
            // These assignments come after the earlier anchor and height settings, so the kV
            // readout ends up anchored to the bottom with the full control height.
            // ResizeAllChildControls sets its real top and height later.
            this.ignitionScopeDigitalKVControl.Control.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ignitionScopeDigitalKVControl.Control.Top = this.Top;
            this.ignitionScopeDigitalKVControl.Control.Height = this.Height;
            this.detailControl.Control.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.detailControl.Control.Top = this.Height - this.detailControl.DefaultControlHeight;
            this.detailControl.Control.Height = this.detailControl.DefaultControlHeight;
            // No settings exist yet, so this applies the lab-scope branch: the combined graph and
            // the detail panel (if enabled) are shown, and the grid cells and RPM strip are
            // hidden.
            this.SetAllChildControlVisibility();
            this.SetRowsColumns(true, 1, 1);
            this.Controls.Add(this.graphControl.Control);
            for (int l = 0; l < this.graphControls.Length; l++)
            {
                this.Controls.Add(this.graphControls[l].Control);
            }

            this.Controls.Add(this.rpmControl.Control);
            this.Controls.Add(this.digitalMeterControl.Control);
            this.Controls.Add(this.ignitionScopeDigitalKVControl.Control);
            this.Controls.Add(this.detailControl.Control);
            this.graphControl.Control.ResumeLayout();
            for (int m = 0; m < this.graphControls.Length; m++)
            {
                this.graphControls[m].Control.ResumeLayout();
            }

            this.rpmControl.Control.ResumeLayout();
            this.digitalMeterControl.Control.ResumeLayout();
            this.ignitionScopeDigitalKVControl.Control.ResumeLayout();
            this.detailControl.Control.ResumeLayout();
            // ResumeLayout(false) skips an immediate layout pass. The real sizes are set when
            // OnSizeChanged runs.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Child layout must run first, because the size raised in the event is read from the graph
        /// after it has been resized. The event is raised only when a handler is attached; the
        /// repaint happens either way.
        /// </summary>
        private void ResizeAll()
        {
            this.ResizeAllChildControls();
            if (this.OnPlotSizeEvent != null)
            {
                SizeEventArgs e = null;
                if (this.allInOne)
                {
                    e = new SizeEventArgs(this.graphControl.PlotSize);
                }
                else
                {
                    e = new SizeEventArgs(this.graphControls[0].PlotSize);
                }

                this.OnPlotSizeEvent(this, e);
            }

            this.Refresh();
        }

        /// <summary>
        /// Stretches every full-width panel to the new width before the layout pass. Grid cells are
        /// left out because ResizeAllChildControls gives each one a width of Width / columns.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.rpmControl.Control.Width = this.Width;
            this.graphControl.Control.Width = this.Width;
            this.detailControl.Control.Width = this.Width;
            this.digitalMeterControl.Control.Width = this.Width;
            this.ignitionScopeDigitalKVControl.Control.Width = this.Width;
            this.ResizeAll();
        }

        /// <summary>
        /// Only stores the flag on the detail panel; the new height takes effect on the next
        /// ResizeAll, for example from a resize or a visibility change.
        /// </summary>
        public void EnlargeDetailControl(bool isEnlarged)
        {
            this.detailControl.Enlarged = isEnlarged;
        }

        public bool IsDetailControlEnlarged()
        {
            return this.detailControl.Enlarged;
        }

        /// <summary>
        /// A call is ignored when nothing changes, or when rows or columns is negative or the cell
        /// count exceeds the four grid cells. For example, 2x2 = 4 is accepted, while 2x3 = 6
        /// returns early and keeps the old layout. Accepted values update visibility and then the
        /// layout.
        /// </summary>
        public void SetRowsColumns(bool allInOne, int rows, int columns)
        {
            if (this.allInOne != allInOne || rows != this.rows || columns != this.columns)
            {
                if (rows < 0 || columns < 0 || rows * columns > this.graphControls.Length)
                {
                    return;
                }

                this.allInOne = allInOne;
                this.rows = rows;
                this.columns = columns;
                this.SetAllChildControlVisibility();
                this.ResizeAll();
            }
        }

        /// <summary>
        /// Forwards the restriction to all five graphs and the digital meter; the kV readout and
        /// the detail panel do not receive it.
        /// </summary>
        public void IsViewerRestricted(ScopeInstanceType instanceType, bool isViewerRestricted)
        {
            this.graphControl.IsViewerRestricted(instanceType, isViewerRestricted);
            foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
            {
                iGraphControlInterface.IsViewerRestricted(instanceType, isViewerRestricted);
            }

            this.digitalMeterControl.IsViewerRestricted(instanceType, isViewerRestricted);
        }

        /// <summary>
        /// Hardware presence is forwarded to the same panels as IsViewerRestricted: all graphs and
        /// the digital meter.
        /// </summary>
        public void IsHardwareFound(bool isHardwareFound)
        {
            this.graphControl.IsHardwareFound(isHardwareFound);
            foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
            {
                iGraphControlInterface.IsHardwareFound(isHardwareFound);
            }

            this.digitalMeterControl.IsHardwareFound(isHardwareFound);
        }

        /// <summary>
        /// Forwarded to all graphs and the digital meter, so each can show its own download-needed
        /// state.
        /// </summary>
        public void IsDownloadNeeded(bool isDownloadNeeded)
        {
            this.graphControl.IsDownloadNeeded(isDownloadNeeded);
            foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
            {
                iGraphControlInterface.IsDownloadNeeded(isDownloadNeeded);
            }

            this.digitalMeterControl.IsDownloadNeeded(isDownloadNeeded);
        }

        /// <summary>
        /// Passes the peripheral link state to all graphs and the digital meter.
        /// </summary>
        public void PeripheralCommState(PeripheralCommunicationState peripheralCommState)
        {
            this.graphControl.PeripheralCommState(peripheralCommState);
            foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
            {
                iGraphControlInterface.PeripheralCommState(peripheralCommState);
            }

            this.digitalMeterControl.PeripheralCommState(peripheralCommState);
        }

        /// <summary>
        /// Picks one of three layouts: digital meter, ignition kV readout, or graphs. The kV layout
        /// needs all three of these: an ignition scope type, an ignition sweep, and the kV flag
        /// turned on. If any is missing, the code falls through to the graph layout.
        /// </summary>
        protected void SetAllChildControlVisibility()
        {
            ScopeType scopeType = (this.scopeSettings == null) ? ScopeType.ScopeType_LabScope : this.scopeSettings.ScopeType;
            bool isIgnitionSweep = this.scopeSettings != null && this.scopeSettings.Sweep.IsIgnitionSweep();

            // Meter layout: only the digital meter and the detail panel are shown, whatever the
            // RPM and detail flags say.
            if (scopeType == ScopeType.ScopeType_DigitalMeter)
            {
                this.rpmControl.Visible = false;
                this.graphControl.Control.Visible = false;
                foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
                {
                    iGraphControlInterface.Control.Visible = false;
                }

                this.digitalMeterControl.Control.Visible = true;
                this.ignitionScopeDigitalKVControl.Control.Visible = false;
                this.detailControl.Control.Visible = true;
            }
            else if (scopeType == ScopeType.ScopeType_IgnitionScope && isIgnitionSweep && this.ignitionScopeDigitalKvVisible)
            {
                this.rpmControl.Visible = this.rpmVisible;
                this.graphControl.Control.Visible = false;
                foreach (IGraphControlInterface iGraphControlInterface2 in this.graphControls)
                {
                    iGraphControlInterface2.Control.Visible = false;
                }

                this.digitalMeterControl.Control.Visible = false;
                this.ignitionScopeDigitalKVControl.Control.Visible = true;
                this.detailControl.Control.Visible = false;
            }
            else
            {
                // Graph layout: the RPM strip stays hidden, and only the first rows * columns
                // cells can be shown. For example, with 1x2 cells 0 and 1 are visible and cells 2
                // and 3 are hidden. Those cells are shown only when allInOne is false.
                int requiredGraphCount = rows * columns;
                this.rpmControl.Visible = false;
                this.graphControl.Control.Visible = (allInOne && graphVisible);
                for (int l = 0; l < graphControls.Length; l++)
                {
                    if (l < requiredGraphCount)
                    {
                        this.graphControls[l].Control.Visible = (!allInOne && graphVisible);
                    }
                    else
                    {
                        this.graphControls[l].Control.Visible = false;
                    }
                }
                this.digitalMeterControl.Control.Visible = false;
                this.ignitionScopeDigitalKVControl.Control.Visible = false;
                this.detailControl.Control.Visible = detailVisible;
            }
        }

        /// <summary>
        /// Clamps a computed height to zero when the space left for a panel is smaller than what
        /// the panel would need.
        /// </summary>
        private int CheckHeight(int height)
        {
            if (height < 0)
            {
                return 0;
            }

            return height;
        }

        /// <summary>
        /// Clamps a computed width to zero, in the same way as CheckHeight.
        /// </summary>
        private int CheckWidth(int width)
        {
            if (width < 0)
            {
                return 0;
            }

            return width;
        }

        /// <summary>
        /// Sets positions and heights for the current layout; widths mostly come from
        /// OnSizeChanged. It uses the same three-part test as SetAllChildControlVisibility, so it
        /// must run after that method to lay out the panels that are actually shown.
        /// </summary>
        protected void ResizeAllChildControls()
        {
            var scopeType = (this.scopeSettings == null) ? ScopeType.ScopeType_LabScope : this.scopeSettings.ScopeType;
            bool isIgnitionSweep = this.scopeSettings != null && this.scopeSettings.Sweep.IsIgnitionSweep();
            // kV layout: the readout fills the height left below the RPM strip. For example, with
            // a height of 500 and the strip shown, its top is 45 and its height is 455; with the
            // strip hidden it fills all 500.
            if (scopeType == ScopeType.ScopeType_IgnitionScope && isIgnitionSweep && this.ignitionScopeDigitalKvVisible)
            {
                int kvControlHeight = 0;
                if (this.rpmVisible)
                {
                    this.ignitionScopeDigitalKVControl.Control.Top = this.rpmControl.Height;
                    kvControlHeight = this.Height - this.rpmControl.Height;
                }
                else
                {
                    this.ignitionScopeDigitalKVControl.Control.Top = 0;
                    kvControlHeight = this.Height;
                }

                this.ignitionScopeDigitalKVControl.Control.Height = CheckHeight(kvControlHeight);
            }
            else
            {
                // Stays 0 when the detail panel is hidden, so the graphs and the meter take the
                // full height and the hidden panel is not moved.
                int detailHeight = 0;
                if (this.detailVisible)
                {
                    if (!this.detailControl.Enlarged)
                    {
                        detailHeight = this.detailControl.DefaultControlHeight;
                    }
                    else
                    {
                        detailHeight = this.detailControl.EnlargedControlHeight;
                        // When the enlarged panel would leave no more than one default panel
                        // height above it, the panel shrinks to 1.2 times the default height. For
                        // example, with a default of 100, an enlarged height of 400 and a control
                        // height of 450: 450 - 400 = 50, which is 100 or less, so the detail panel
                        // gets 120 and the graphs get 330.
                        if (this.Height - detailHeight <= this.detailControl.DefaultControlHeight)
                        {
                            detailHeight = (int)(this.detailControl.DefaultControlHeight * 1.2);
                        }
                    }

                    this.detailControl.Control.Top = this.Height - detailHeight;
                    this.detailControl.Control.Height = CheckHeight(detailHeight);
                }

                int graphAreaHeight = this.Height - detailHeight;
                // The digital meter is sized on every pass, even when hidden, so it already fits
                // when the meter layout is chosen.
                this.digitalMeterControl.Control.Height = CheckHeight(this.Height - detailHeight);

                if (this.allInOne)
                {
                    this.graphControl.Control.Height = CheckHeight(graphAreaHeight);
                }
                else
                {
                    // One sweep-label band is kept for the whole grid and added only to bottom-row
                    // cells, because only those cells draw sweep labels. Integer division can
                    // leave a few pixels unused at the right and bottom.
                    int sweepLabelHeight = this.graphControl.SweepLabelHeight;
                    int width = this.Width / this.columns;
                    int height = (graphAreaHeight - sweepLabelHeight) / this.rows;
                    int x = 0;
                    int y = 0;

                    int graphCount = this.rows * this.columns;
                    for (int i = 0; i < graphCount; i++)
                    {
                        // For example, with 2x2 cells, a width of 800, a graph area of 600 and a
                        // label height of 20: each cell is 400 wide and 290 tall. Cells 0 and 1
                        // sit at y = 0. Cells 2 and 3 are the bottom row (i >= 4 - 2), sit at y =
                        // 290 and are 310 tall.
                        bool isBottomRow = i >= graphCount - this.columns && i < graphCount;
                        this.graphControls[i].DisplaySweepLabels = isBottomRow;
                        int labelHeight = isBottomRow ? sweepLabelHeight : 0;
                        int cellHeight = height + labelHeight;
                        this.graphControls[i].Control.Location = new Point(x, y);
                        this.graphControls[i].Control.Size = new Size(CheckWidth(width), CheckHeight(cellHeight));
                        // After the last cell in a row, x returns to 0 and y moves down by that
                        // row's height; otherwise x moves right by one cell width.
                        if ((i + 1) % this.columns == 0)
                        {
                            x = 0;
                            y += cellHeight;
                        }
                        else
                        {
                            x += width;
                        }
                    }
                }
            }


            // Update Touch Buttons
            if (this.scopePresentationCommands != null)
            {
                this.scopePresentationCommands.UpdateTouchButtonImage();
            }
        }

        /// <summary>
        /// Sends the zoom line to every graph, hidden or not, so all layouts show the same zoom
        /// position when switched.
        /// </summary>
        public void ZoomLinePosition(bool drag, int position)
        {
            for (int i = 0; i < this.graphControls.Length; i++)
            {
                this.graphControls[i].ZoomLinePosition(drag, position);
            }

            this.graphControl.ZoomLinePosition(drag, position);
        }

        /// <summary>
        /// Like ZoomLinePosition, every graph gets the cursor position so cursors stay aligned
        /// across the combined and grid layouts.
        /// </summary>
        public void CursorLinePosition(bool drag, CursorId id, int position)
        {
            for (int i = 0; i < this.graphControls.Length; i++)
            {
                this.graphControls[i].CursorLinePosition(drag, id, position);
            }

            this.graphControl.CursorLinePosition(drag, id, position);
        }

        /// <summary>
        /// Passed to all graphs, the meter, the kV readout and the detail panel; the RPM strip does
        /// not receive it.
        /// </summary>
        public IScopeBusinessSettingsCommands SettingsCommands
        {
            set
            {
                this.graphControl.SettingsCommands = value;
                foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
                {
                    iGraphControlInterface.SettingsCommands = value;
                }

                this.digitalMeterControl.SettingsCommands = value;
                this.ignitionScopeDigitalKVControl.SettingsCommands = value;
                this.detailControl.SettingsCommands = value;
            }
        }

        /// <summary>
        /// The value is also stored here so ResizeAllChildControls can update the touch buttons;
        /// the meter, kV readout and RPM strip do not receive it.
        /// </summary>
        public IScopePresentationCommands ScopePresentationCommands
        {
            set
            {
                this.scopePresentationCommands = value;
                this.graphControl.PresentationCommands = value;
                foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
                {
                    iGraphControlInterface.PresentationCommands = value;
                }

                this.detailControl.ScopePresentationCommands = value;
            }
        }

        /// <summary>
        /// Playback commands go to every panel, including the RPM strip.
        /// </summary>
        public IScopePresentationPlaybackCommands PlaybackCommands
        {
            set
            {
                this.graphControl.PlaybackCommands = value;
                foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
                {
                    iGraphControlInterface.PlaybackCommands = value;
                }

                this.rpmControl.PlaybackCommands = value;
                this.digitalMeterControl.PlaybackCommands = value;
                this.ignitionScopeDigitalKVControl.PlaybackCommands = value;
                this.detailControl.PlaybackCommands = value;
            }
        }

        /// <summary>
        /// Null is ignored. The old scope type and ignition-sweep state are captured before the new
        /// settings are stored, so the change check at the end compares old and new values. Layout
        /// is redone only when one of them changes. Grid cells are assigned traces in order: all
        /// enabled traces first, then the disabled ones. For example, if only traces 2 and 4 are
        /// enabled, cells 0 to 3 show traces 2, 4, 1, 3.
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            set
            {
                if (value != null)
                {
                    ScopeType scopeType = (this.scopeSettings == null) ? ScopeType.ScopeType_LabScope : this.scopeSettings.ScopeType;
                    bool wasIgnitionSweep = this.scopeSettings != null && this.scopeSettings.Sweep.IsIgnitionSweep();
                    this.scopeSettings = value;
                    this.graphControl.ScopeSettings = value;
                    foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
                    {
                        iGraphControlInterface.ScopeSettings = value;
                    }

                    this.digitalMeterControl.ScopeSettings = value;
                    this.ignitionScopeDigitalKVControl.ScopeSettings = value;
                    this.detailControl.ScopeSettings = value;
                    int graphIndex = 0;
                    foreach (Trace trace in value.Traces)
                    {
                        if (trace.Enabled.Value)
                        {
                            this.graphControls[graphIndex].DisplayOnlyTraceId = ((graphIndex < this.graphControls.Length) ? trace.Id : new TraceId(graphIndex + 1));
                            graphIndex++;
                        }
                    }

                    foreach (Trace trace2 in value.Traces)
                    {
                        if (!trace2.Enabled.Value)
                        {
                            this.graphControls[graphIndex].DisplayOnlyTraceId = ((graphIndex < this.graphControls.Length) ? trace2.Id : new TraceId(graphIndex + 1));
                            graphIndex++;
                        }
                    }

                    if (scopeType != this.scopeSettings.ScopeType || wasIgnitionSweep != this.scopeSettings.Sweep.IsIgnitionSweep())
                    {
                        this.SetAllChildControlVisibility();
                        this.ResizeAll();
                    }
                }
            }
        }

        /// <summary>
        /// The getter reads only the combined graph; the setter keeps all five graphs the same.
        /// </summary>
        public bool Grid
        {
            get
            {
                return this.graphControl.Grid;
            }
            set
            {
                this.graphControl.Grid = value;
                foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
                {
                    iGraphControlInterface.Grid = value;
                }
            }
        }

        /// <summary>
        /// The getter reports true only when the flag is on and the scope type is ignition, so
        /// callers see false in other modes even when the flag is stored. The setter stores the
        /// flag whatever the mode, and it takes effect once an ignition scope with an ignition
        /// sweep is active.
        /// </summary>
        public bool DigitalISVisible
        {
            get
            {
                bool visible = this.ignitionScopeDigitalKvVisible;
                if (((this.scopeSettings == null) ? ScopeType.ScopeType_LabScope : this.scopeSettings.ScopeType) != ScopeType.ScopeType_IgnitionScope)
                {
                    visible = false;
                }

                return visible;
            }
            set
            {
                if (this.graphControl != null)
                {
                    this.graphControl.DigitalISVisible = value;
                }

                this.ignitionScopeDigitalKvVisible = value;
                this.SetAllChildControlVisibility();
                this.ResizeAll();
            }
        }

        /// <summary>
        /// Besides the combined graph, only the first grid cell draws RPM, matching the cell that
        /// RpmDataUpdate feeds. The new value is saved to the persisted display settings after the
        /// layout is redone.
        /// </summary>
        public bool RpmVisible
        {
            get
            {
                return this.graphControl.RpmVisible;
            }
            set
            {
                this.rpmVisible = value;
                this.graphControl.RpmVisible = this.rpmVisible;
                if (this.graphControls.Length != 0)
                {
                    this.graphControls[0].RpmVisible = this.rpmVisible;
                }

                this.SetAllChildControlVisibility();
                this.ResizeAll();
                ScopeConfiguration.Instance.SetDisplaySetting(DisplaySetting.DisplaySetting_RPM, value);
            }
        }

        /// <summary>
        /// Changes the detail panel's visibility and the space left for the graphs, then saves the
        /// flag to the persisted display settings.
        /// </summary>
        public bool DetailVisible
        {
            get
            {
                return this.detailVisible;
            }
            set
            {
                this.detailVisible = value;
                this.SetAllChildControlVisibility();
                this.ResizeAll();
                ScopeConfiguration.Instance.SetDisplaySetting(DisplaySetting.DisplaySetting_Details, value);
            }
        }

        /// <summary>
        /// Saved to the persisted display settings; among the panels, only the digital meter is
        /// updated, matching the flag passed to its constructor.
        /// </summary>
        public bool InvertColors
        {
            get
            {
                return this.invertColors;
            }
            set
            {
                this.invertColors = value;
                ScopeConfiguration.Instance.SetDisplaySetting(DisplaySetting.DisplaySetting_InvertColors, value);
                if (this.digitalMeterControl != null)
                {
                    this.digitalMeterControl.InvertColors = this.invertColors;
                }
            }
        }

        /// <summary>
        /// These read-only properties return the current grid shape; change it only through
        /// SetRowsColumns, which checks the values.
        /// </summary>
        public bool AllInOne => this.allInOne;

        public int Rows => this.rows;

        public int Columns => this.columns;

        public ShowUnits ShowTraceScaleDisplayAs
        {
            set
            {
                this.detailControl.ShowTraceScaleDisplayAs = value;
            }
        }

        /// <summary>
        /// Division counts are sent to all five graphs so the combined and grid views draw the same
        /// scale.
        /// </summary>
        public int NumberOfVerticalDivisions
        {
            set
            {
                this.graphControl.NumberOfVerticalDivisions = value;
                foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
                {
                    iGraphControlInterface.NumberOfVerticalDivisions = value;
                }
            }
        }

        public int NumberOfHorizontalDivisions
        {
            set
            {
                this.graphControl.NumberOfHorizontalDivisions = value;
                foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
                {
                    iGraphControlInterface.NumberOfHorizontalDivisions = value;
                }
            }
        }

        /// <summary>
        /// Every graph and the detail panel receive the same waveform list; each grid cell picks
        /// its own trace through DisplayOnlyTraceId.
        /// </summary>
        public WaveformList Waveforms
        {
            set
            {
                this.graphControl.Waveforms = value;
                foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
                {
                    iGraphControlInterface.Waveforms = value;
                }

                this.detailControl.Waveforms = value;
            }
        }

        public bool DisplayCursorData
        {
            set
            {
                this.detailControl.DisplayCursorData = value;
            }
        }

        public bool DisplayTriggerFound
        {
            set
            {
                this.detailControl.Triggered = value;
            }
        }

        /// <summary>
        /// In meter mode, only the first value is shown, on both the meter and the detail panel,
        /// and a null or empty list clears both. In other modes, each value is assigned to the
        /// detail panel in turn, and null clears it.
        /// </summary>
        public DigitalValueList DigitalDataUpdate
        {
            set
            {
                ScopeType scopeType = (this.scopeSettings == null) ? ScopeType.ScopeType_LabScope : this.scopeSettings.ScopeType;
                if (scopeType == ScopeType.ScopeType_DigitalMeter)
                {
                    if (value != null && value.Count > 0)
                    {
                        this.digitalMeterControl.DigitalUpdate = value[0];
                        this.detailControl.DigitalUpdate = value[0];
                    }
                    else
                    {
                        this.digitalMeterControl.DigitalUpdate = null;
                        this.detailControl.DigitalUpdate = null;
                    }
                }
                else if (value != null)
                {
                    foreach (DigitalValue digitalUpdate in value)
                    {
                        this.detailControl.DigitalUpdate = digitalUpdate;
                    }
                }
                else
                {
                    this.detailControl.DigitalUpdate = null;
                }
            }
        }

        /// <summary>
        /// RPM data reaches the combined graph, the first grid cell and the RPM strip, the same
        /// panels that RpmVisible controls.
        /// </summary>
        public RpmValueList RpmDataUpdate
        {
            set
            {
                this.graphControl.RpmDataUpdate = value;
                if (this.graphControls.Length != 0)
                {
                    this.graphControls[0].RpmDataUpdate = value;
                }

                this.rpmControl.RpmDataUpdate = value;
            }
        }

        /// <summary>
        /// Only the kV readout uses the ignition values.
        /// </summary>
        public IgnitionDigitalValueList IgnitionDigitalDataUpdate
        {
            set
            {
                this.ignitionScopeDigitalKVControl.IgnitionDigitalUpdateList = value;
            }
        }

        /// <summary>
        /// The control's background uses the plot background colour, so gaps left by the grid's
        /// integer division match the plots.
        /// </summary>
        public ColorSettings ColorSettings
        {
            set
            {
                this.BackColor = value.BackgroundPlot;
                foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
                {
                    iGraphControlInterface.ColorSettings = value;
                }

                this.graphControl.ColorSettings = value;
                this.digitalMeterControl.ColorSettings = value;
                this.ignitionScopeDigitalKVControl.ColorSettings = value;
                this.detailControl.ColorSettings = value;
            }
        }

        /// <summary>
        /// Returns the graph's whole control size, while the size sent with OnPlotSizeEvent comes
        /// from the graph's own PlotSize property.
        /// </summary>
        public Size PlotSize
        {
            get
            {
                if (this.allInOne)
                {
                    return this.graphControl.Control.Size;
                }

                return this.graphControls[0].Control.Size;
            }
        }

        public TraceZOrder TraceZOrder
        {
            set
            {
                this.graphControl.TraceZOrder = value;
                foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
                {
                    iGraphControlInterface.TraceZOrder = value;
                }
            }
        }

        public CursorZOrder CursorZOrder
        {
            set
            {
                this.graphControl.CursorZOrder = value;
                foreach (IGraphControlInterface iGraphControlInterface in this.graphControls)
                {
                    iGraphControlInterface.CursorZOrder = value;
                }
            }
        }

        /// <summary>
        /// Only the digital meter depends on the hardware type.
        /// </summary>
        public ScopeHardwareType HardwareType
        {
            set
            {
                this.digitalMeterControl.HardwareType = value;
            }
        }

        /// <summary>
        /// Disposes the components container; the base dispose also disposes the panels added to
        /// Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container that Dispose cleans up and sets font-based scaling; the
        /// panels themselves are built in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
