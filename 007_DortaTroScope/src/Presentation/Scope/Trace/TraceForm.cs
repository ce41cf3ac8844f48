/*
 * A WinForms dialog for setting up to four scope traces, one per tab, with a scale, auto find,
 * threshold, calibration, zero line and raster spacing control for each trace. The constructor
 * wires every button, check box and scroll bar to one shared handler per control kind. Each
 * handler picks the action from the control's Name and the trace from its Tag, which is parsed as
 * a 1-based trace number. The first assignment of ScopeSettings builds the form, and every
 * assignment refreshes the scroll bars, values, display and colors. On closing, the form's center
 * is stored as a percentage of the screen, and OnFormLayout reads it back to place the form until
 * it is first shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Interfaces;
using Dortatro.Scope.Presentation.Properties;
namespace Dortatro.Scope.Presentation.Scope.Trace
{
    public partial class TraceForm : Form
    {
        #region Private Members[Form / Layout]

        /// <summary>
        /// Defaults to 10 and is replaced only through the NumberOfVerticalDivisions setter.
        /// </summary>
        private int numberOfVerticalDivisions = 10;
        private const int AdditionalSpace = 38; // (40 - 2).  Allow at least 2 pixels under arrow BUTTON at the top for highlight.
        /// <summary>
        /// Minimum distance in pixels, on both axes, that the mouse must move from the grab point
        /// before the form follows it. For example, from a grab at (50, 10), a move to (52, 30)
        /// does not drag because X changed by only 2.
        /// </summary>
        private const int AllowedPointOffset = 3;
        private const int ButtonGraphicWidth = 20;
        private const int ButtonHorizontalSpacing = 15;
        private const int GroupHorizontalSpacing = 5;
        private bool formClosing;
        private bool disposed;
        /// <summary>
        /// While true, PercentageVScrollBarHandler ignores scroll events. Value changes made by
        /// code are then not passed back to LevelChange or RasterSpacingChange as if the user had
        /// made them.
        /// </summary>
        private bool settingScrollBarValue;
        /// <summary>
        /// Makes the ScopeSettings setter call SetupForm only on the first assignment.
        /// </summary>
        private bool formLoaded;
        /// <summary>
        /// While true, the resize handlers keep their stored base widths instead of recomputing
        /// them from the current sizes.
        /// </summary>
        private bool manualResize;
        private bool showExit;
        private ScopeHardwareType hardwareType;
        private IScopeBusinessSettingsCommands settingsCommands;
        private ScopeSettings scopeSettings;
        private Size graphSize;
        private ColorSettings colorSettings;
        private ShowUnits showTraceScaleSetupAs;
        private IScopePresentationCommands scopePresentationCommands;

        //Hack to prevent setting CheckBox results from automatically calling the event handler (see Designer code)
        private object trace1PeakDetect;
        private object trace1Filter;
        private object trace2PeakDetect;
        private object trace2Filter;
        private object trace3PeakDetect;
        private object trace3Filter;
        private object trace4PeakDetect;
        private object trace4Filter;

        /// <summary>
        /// These are not hooked up in the constructor, so ButtonResizeHandler checks
        /// trace1ProbeButton for null before reading it.
        /// </summary>
        private Button trace1ProbeButton;
        private Button trace2ProbeButton;
        private Button trace3ProbeButton;
        private Button trace4ProbeButton;

        /// <summary>
        /// Base widths before any added width. The resize handlers recover them by subtracting
        /// updatedWidth, so a form 600 wide with updatedWidth 40 gives formStartWidth 560.
        /// </summary>
        private int formStartWidth;
        private int groupStartWidth;
        private int buttonStartWidth;
        private int updatedWidth;

        private Point probeButtonLocation;
        private Size probeButtonSize;

        /// <summary>
        /// Drag state. MouseDown sets it, MouseUp clears it, and pointClicked holds the grab point
        /// in client coordinates.
        /// </summary>
        private bool dragging;
        private Point pointClicked = new Point(0, 0);
        private bool rasterSpacingGroupVisible;
        #endregion

        #region Private Members[Controls]

        private IContainer components;
        private Button backButton;
        private ToolTip toolTip;
        private TabControl tabMain;
        private TabPage tabTrace1;
        private TabPage tabTrace2;
        private TabPage tabTrace3;
        private TabPage tabTrace4;
        private GroupBox trace1DisplayGroup;
        private GroupBox trace1SetupGroup;
        private GradientPictureBox trace1SetupPicture;
        private CheckBox trace1CouplingAC;
        private CheckBox trace1Inverted;
        private CheckBox trace1Enabled;
        private Button trace1ScaleButton;
        private GroupBox trace2DisplayGroup;
        private GroupBox trace2PeakFilterGroup;
        private CheckBox trace2CouplingAC;
        private CheckBox trace2Inverted;
        private CheckBox trace2Enabled;
        private GroupBox trace2SetupGroup;
        private Button trace2ScaleButton;
        private GradientPictureBox trace2SetupPicture;
        private GroupBox trace3DisplayGroup;
        private GroupBox trace3PeakFilterGroup;
        private CheckBox trace3CouplingAC;
        private CheckBox trace3Inverted;
        private CheckBox trace3Enabled;
        private GroupBox trace3SetupGroup;
        private Button trace3ScaleButton;
        private GradientPictureBox trace3SetupPicture;
        private GroupBox trace4DisplayGroup;
        private GroupBox trace4PeakFilterGroup;
        private CheckBox trace4CouplingAC;
        private CheckBox trace4Inverted;
        private CheckBox trace4Enabled;
        private GroupBox trace4SetupGroup;
        private Button trace4ScaleButton;
        private GradientPictureBox trace4SetupPicture;
        private Button trace1AutoFindButton;
        private Button trace2AutoFindButton;
        private Button trace3AutoFindButton;
        private Button trace4AutoFindButton;
        private GroupBox trace1ZeroLineGroup;
        private Label trace1ZeroLineValueDisplay;
        private GroupBox trace2ZeroLineGroup;
        private Label trace2ZeroLineValueDisplay;
        private GroupBox trace3ZeroLineGroup;
        private Label trace3ZeroLineValueDisplay;
        private GroupBox trace4ZeroLineGroup;
        private Label trace4ZeroLineValueDisplay;
        private Button trace1ManualThreshold;
        private Button trace1AutoThreshold;
        private Button trace2ManualThreshold;
        private Button trace2AutoThreshold;
        private Button trace3ManualThreshold;
        private Button trace3AutoThreshold;
        private Button trace4ManualThreshold;
        private Button trace4AutoThreshold;
        private GroupBox trace1PeakFilterGroup;
        private Button trace1Calibration;
        private Button trace2Calibration;
        private Button trace3Calibration;
        private Button trace4Calibration;
        private GroupBox trace1RasterSpacingGroup;
        private GroupBox trace2RasterSpacingGroup;
        private GroupBox trace3RasterSpacingGroup;
        private GroupBox trace4RasterSpacingGroup;
        private Label trace1RasterDeltaValueDisplay;
        private Label trace2RasterDeltaValueDisplay;
        private Label trace3RasterDeltaValueDisplay;
        private Label trace4RasterDeltaValueDisplay;
        private Button exitButton;
        private PercentageScrollBar trace1ZeroLineScrollBar;
        private PercentageScrollBar trace1RasterSpacingScrollBar;
        private PercentageScrollBar trace2RasterSpacingScrollBar;
        private PercentageScrollBar trace3RasterSpacingScrollBar;
        private PercentageScrollBar trace4RasterSpacingScrollBar;
        private PercentageScrollBar trace2ZeroLineScrollBar;
        private PercentageScrollBar trace3ZeroLineScrollBar;
        private PercentageScrollBar trace4ZeroLineScrollBar;
        #endregion

        /// <summary>
        /// showExit and hardwareType are only stored here. Settings, commands and colors arrive
        /// later through the property setters.
        /// </summary>
        public TraceForm(bool showExit, ScopeHardwareType hardwareType)
        {
            this.showExit = showExit;
            this.hardwareType = hardwareType;
            // The wait cursor stays until OnFormLoad resets it.
            Cursor = Cursors.WaitCursor;
            // InitializeComponent creates the controls that every following line uses, so it must
            // run before the localized text and the handler hookups.
            this.InitializeComponent();
            this.SetLocalizedText();

            Icon = Resources.TitleBar_ChannelSetupIcon;

            // hook up resource handlers
            Load += this.OnFormLoad;
            FormClosing += this.OnFormClosing;
            Resize += this.OnFormResize;
            Layout += this.OnFormLayout;
            // Removing the layout handler once the form is shown means OnFormLayout positions the
            // window only during startup. After that, resizes and other layout passes do not move
            // it back.
            Shown += (sender, e) => Layout -= this.OnFormLayout;
            MouseDown += this.OnFormMouseDown;
            MouseUp += this.OnFormMouseUp;
            MouseMove += this.OnFormMouseMove;

            // hook up the buttons
            this.backButton.Click += this.ButtonClickHandler;
            this.exitButton.Click += this.ButtonClickHandler;
            // Each trace's buttons share ButtonClickHandler, which tells them apart by Name and
            // finds the trace from Tag.
            this.trace1ScaleButton.Click += this.ButtonClickHandler;
            this.trace1AutoFindButton.Click += this.ButtonClickHandler;
            this.trace1AutoThreshold.Click += this.ButtonClickHandler;
            this.trace1ManualThreshold.Click += this.ButtonClickHandler;
            this.trace1Calibration.Click += this.ButtonClickHandler;
            this.trace2ScaleButton.Click += this.ButtonClickHandler;
            this.trace2AutoFindButton.Click += this.ButtonClickHandler;
            this.trace2AutoThreshold.Click += this.ButtonClickHandler;
            this.trace2ManualThreshold.Click += this.ButtonClickHandler;
            this.trace2Calibration.Click += this.ButtonClickHandler;
            this.trace3ScaleButton.Click += this.ButtonClickHandler;
            this.trace3AutoFindButton.Click += this.ButtonClickHandler;
            this.trace3AutoThreshold.Click += this.ButtonClickHandler;
            this.trace3ManualThreshold.Click += this.ButtonClickHandler;
            this.trace3Calibration.Click += this.ButtonClickHandler;
            this.trace4ScaleButton.Click += this.ButtonClickHandler;
            this.trace4AutoFindButton.Click += this.ButtonClickHandler;
            this.trace4AutoThreshold.Click += this.ButtonClickHandler;
            this.trace4ManualThreshold.Click += this.ButtonClickHandler;
            this.trace4Calibration.Click += this.ButtonClickHandler;

            // hook up the check boxes
            this.trace1Enabled.Click += this.CheckBoxClickHandler;
            // Click, rather than CheckedChanged, is handled, so setting Checked from code does not
            // trigger a save; only user clicks do.
            this.trace1Inverted.Click += this.CheckBoxClickHandler;
            this.trace1CouplingAC.Click += this.CheckBoxClickHandler;
            this.trace2Enabled.Click += this.CheckBoxClickHandler;
            this.trace2Inverted.Click += this.CheckBoxClickHandler;
            this.trace2CouplingAC.Click += this.CheckBoxClickHandler;
            this.trace3Enabled.Click += this.CheckBoxClickHandler;
            this.trace3Inverted.Click += this.CheckBoxClickHandler;
            this.trace3CouplingAC.Click += this.CheckBoxClickHandler;
            this.trace4Enabled.Click += this.CheckBoxClickHandler;
            this.trace4Inverted.Click += this.CheckBoxClickHandler;
            this.trace4CouplingAC.Click += this.CheckBoxClickHandler;

            // hook up scroll handlers
            this.trace1ZeroLineScrollBar.Scroll += this.PercentageVScrollBarHandler;
            // Zero line and raster spacing bars of all four traces share one handler, which
            // dispatches on Name.
            this.trace2ZeroLineScrollBar.Scroll += this.PercentageVScrollBarHandler;
            this.trace3ZeroLineScrollBar.Scroll += this.PercentageVScrollBarHandler;
            this.trace4ZeroLineScrollBar.Scroll += this.PercentageVScrollBarHandler;
            this.trace1RasterSpacingScrollBar.Scroll += this.PercentageVScrollBarHandler;
            this.trace2RasterSpacingScrollBar.Scroll += this.PercentageVScrollBarHandler;
            this.trace3RasterSpacingScrollBar.Scroll += this.PercentageVScrollBarHandler;
            this.trace4RasterSpacingScrollBar.Scroll += this.PercentageVScrollBarHandler;

            // hook up resize handlers to make it easier to place the group boxes once resized
            this.trace1SetupGroup.Resize += this.Group_Resize;
            // All four setup groups share Group_Resize, which reads trace1SetupGroup whichever
            // group raised the event.
            this.trace2SetupGroup.Resize += this.Group_Resize;
            this.trace3SetupGroup.Resize += this.Group_Resize;
            this.trace4SetupGroup.Resize += this.Group_Resize;

            // save the default dimensions
            this.formStartWidth = Width;
            // The base widths are captured straight after InitializeComponent, before any resize
            // handler has changed them.
            this.groupStartWidth = this.trace1SetupGroup.Width;
            this.buttonStartWidth = this.trace2ScaleButton.Width;
        }

        #region Events[Button / Textfield]

        /// <summary>
        /// Dispatches on the button's Name. Tag is parsed as a 1-based trace number: the
        /// TraceId-based forms get it unchanged, while the index-based methods get Tag minus 1. For
        /// example, Tag "3" opens the scale form for TraceId 3 but auto finds on index 2. A Tag
        /// that is not an integer makes int.Parse throw, and an unknown Name throws.
        /// </summary>
        private void ButtonClickHandler(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            switch (((Button)sender).Name)
            {
                case "backButton":
                    // OK for back and Cancel for exit. OnFormClosing checks for these two results
                    // to tell a button close apart from a close by other means.
                    DialogResult = DialogResult.OK;
                    // formClosing is true when this runs from inside OnFormClosing. The form is
                    // already closing then, so Close is skipped and only the result is set.
                    if (!this.formClosing)
                    {
                        this.Close();
                    }

                    break;
                case "exitButton":
                    DialogResult = DialogResult.Cancel;
                    if (!this.formClosing)
                    {
                        this.Close();
                    }

                    break;
                case "trace1ProbeButton":
                case "trace2ProbeButton":
                case "trace3ProbeButton":
                case "trace4ProbeButton":
                    this.ShowTraceProbeForm(new TraceId(int.Parse(((Button)sender).Tag.ToString())));
                    break;
                case "trace1ScaleButton":
                case "trace2ScaleButton":
                case "trace3ScaleButton":
                case "trace4ScaleButton":
                    this.ShowTraceScaleForm(new TraceId(int.Parse(((Button)sender).Tag.ToString())));
                    break;
                case "trace1AutoFindButton":
                case "trace2AutoFindButton":
                case "trace3AutoFindButton":
                case "trace4AutoFindButton":
                    this.TraceAutoFind(int.Parse(((Button)sender).Tag.ToString()) - 1);
                    break;
                case "trace1AutoThreshold":
                case "trace2AutoThreshold":
                case "trace3AutoThreshold":
                case "trace4AutoThreshold":
                    this.HandleAutomaticThreshold(int.Parse(((Button)sender).Tag.ToString()) - 1);
                    break;
                case "trace1ManualThreshold":
                case "trace2ManualThreshold":
                case "trace3ManualThreshold":
                case "trace4ManualThreshold":
                    this.ShowTraceManualThresholdForm(new TraceId(int.Parse(((Button)sender).Tag.ToString())));
                    break;
                case "trace1Calibration":
                case "trace2Calibration":
                case "trace3Calibration":
                case "trace4Calibration":
                    this.CalibrateTraceProbe((int.Parse(((Button)sender).Tag.ToString()) - 1));
                    break;
                default:
                    throw new Exception("Invalid Button Name");
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Outside manual resizing, records the probe button width minus 40 as the new base button
        /// width, so a button 120 wide gives 80.
        /// </summary>
        private void ButtonResizeHandler(object sender, EventArgs e)
        {
            if (!this.manualResize)
            {
                if (this.trace1ProbeButton != null)
                {
                    this.buttonStartWidth = this.trace1ProbeButton.Width - 40;
                }
            }
        }
        #endregion

        #region Events[CheckBox / RadioButton]

        /// <summary>
        /// Same Name and Tag dispatch as ButtonClickHandler, with the Tag index minus 1 passed to
        /// SaveSettings together with the kind of setting. The sender is cast to CheckBox, so a
        /// control of another type that reaches this handler throws InvalidCastException.
        /// </summary>
        private void CheckBoxClickHandler(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            switch (((CheckBox)sender).Name)
            {
                case "trace1Enabled":
                case "trace2Enabled":
                case "trace3Enabled":
                case "trace4Enabled":
                    this.SaveSettings((int.Parse(((CheckBox)sender).Tag.ToString()) - 1), Type.Enabled);
                    break;
                case "trace1Inverted":
                case "trace2Inverted":
                case "trace3Inverted":
                case "trace4Inverted":
                    this.SaveSettings((int.Parse(((CheckBox)sender).Tag.ToString()) - 1), Type.Inverted);
                    break;
                case "trace1CouplingAC":
                case "trace2CouplingAC":
                case "trace3CouplingAC":
                case "trace4CouplingAC":
                    this.SaveSettings((int.Parse(((CheckBox)sender).Tag.ToString()) - 1), Type.Coupling);
                    break;
                case "trace1PeakDetect":
                case "trace2PeakDetect":
                case "trace3PeakDetect":
                case "trace4PeakDetect":
                    this.SaveSettings((int.Parse(((CheckBox)sender).Tag.ToString()) - 1), Type.PeakDetected);
                    break;
                case "trace1Filter":
                case "trace2Filter":
                case "trace3Filter":
                case "trace4Filter":
                    this.SaveSettings((int.Parse(((CheckBox)sender).Tag.ToString()) - 1), Type.Filter);
                    break;
                default:
                    throw new Exception("Invalid CheckBox Name");
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Outside manual resizing, resets the shared base group width from trace1SetupGroup minus
        /// updatedWidth. A group 340 wide with updatedWidth 40 gives 300.
        /// </summary>
        private void Group_Resize(object sender, EventArgs e)
        {
            if (!this.manualResize)
            {
                this.groupStartWidth = this.trace1SetupGroup.Width - this.updatedWidth;
            }
        }

        /// <summary>
        /// Reads CurrentValue from the bar and sends it, with the trace index taken from Tag minus
        /// 1, to LevelChange for zero line bars or to RasterSpacingChange for raster spacing bars.
        /// </summary>
        private void PercentageVScrollBarHandler(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Skips changes made while settingScrollBarValue is set, so scroll bar values set by
            // code are not sent back as user changes.
            if (!this.settingScrollBarValue)
            {
                double value = 0;
                switch (((PercentageScrollBar)sender).Name)
                {
                    case "trace1ZeroLineScrollBar":
                    case "trace2ZeroLineScrollBar":
                    case "trace3ZeroLineScrollBar":
                    case "trace4ZeroLineScrollBar":
                        value = ((PercentageScrollBar)sender).CurrentValue;
                        this.LevelChange(value, int.Parse(((PercentageScrollBar)sender).Tag.ToString()) - 1);
                        break;
                    case "trace1RasterSpacingScrollBar":
                    case "trace2RasterSpacingScrollBar":
                    case "trace3RasterSpacingScrollBar":
                    case "trace4RasterSpacingScrollBar":
                        value = ((PercentageScrollBar)sender).CurrentValue;
                        this.RasterSpacingChange(value, int.Parse(((PercentageScrollBar)sender).Tag.ToString()) - 1);
                        break;
                    default:
                        throw new Exception("Invalid PercentageVScrollBar Name");
                }

                // Blocks the UI thread for 10 ms after each forwarded change, which slows how fast
                // repeated scroll events are processed.
                Thread.Sleep(10);
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Handles peak detect and filter the same way as CheckBoxClickHandler but casts the sender
        /// to RadioButton. It is not hooked up in the constructor.
        /// </summary>
        private void RadioButtonClickHandler(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            switch (((RadioButton)sender).Name)
            {
                case "trace1PeakDetect":
                case "trace2PeakDetect":
                case "trace3PeakDetect":
                case "trace4PeakDetect":
                    this.SaveSettings((int.Parse(((RadioButton)sender).Tag.ToString()) - 1), Type.PeakDetected);
                    break;
                case "trace1Filter":
                case "trace2Filter":
                case "trace3Filter":
                case "trace4Filter":
                    this.SaveSettings((int.Parse(((RadioButton)sender).Tag.ToString()) - 1), Type.Filter);
                    break;
                default:
                    throw new Exception("Invalid RadioButton Name");
            }

            Cursor = Cursors.Default;
        }
        #endregion

        #region Events[Form]

        /// <summary>
        /// Applies the shared default font and ends the wait cursor set in the constructor.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            Font = CommonFont.GetDefaultFont();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs for every close, including those started by the back and exit buttons, so the
        /// position is saved however the form is closed.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // if the user clicked the X to close the form save the current setting as though they had clicked back
            if (DialogResult != DialogResult.OK && DialogResult != DialogResult.Cancel)
            {
                // Setting formClosing first stops ButtonClickHandler from calling Close again
                // while the form is already closing. The back handler then only sets DialogResult
                // to OK.
                this.formClosing = true;
                this.ButtonClickHandler(this.backButton, null);
            }

            // percentage for form location
            // Keep the format code consistent with XML format
            var location = Math.Round(((Location.X + Width / 2f) * 100f) / Screen.GetBounds(this).Width, 4);
            var location2 = Math.Round(((Location.Y + Height / 2f) * 100f) / Screen.GetBounds(this).Height, 4);

            // Save the last access form close location
            ScopeConfiguration.Instance.SetFormCenterLocationPercent("TraceForm", location, location2);
        }

        /// <summary>
        /// Updates the base form width unless the resize is manual. It then puts each zero line
        /// group GroupHorizontalSpacing pixels to the right of its setup group, at the same Y. A
        /// setup group at X 10 that is 300 wide places the zero line group at 315.
        /// </summary>
        private void OnFormResize(object sender, EventArgs e)
        {
            if (!this.manualResize)
            {
                this.formStartWidth = Width - this.updatedWidth;
            }

            // reposition group boxes
            this.trace1ZeroLineGroup.Location = new Point(this.trace1SetupGroup.Location.X + this.trace1SetupGroup.Width + GroupHorizontalSpacing, this.trace1SetupGroup.Location.Y);
            this.trace2ZeroLineGroup.Location = new Point(this.trace2SetupGroup.Location.X + this.trace2SetupGroup.Width + GroupHorizontalSpacing, this.trace2SetupGroup.Location.Y);
            this.trace3ZeroLineGroup.Location = new Point(this.trace3SetupGroup.Location.X + this.trace3SetupGroup.Width + GroupHorizontalSpacing, this.trace3SetupGroup.Location.Y);
            this.trace4ZeroLineGroup.Location = new Point(this.trace4SetupGroup.Location.X + this.trace4SetupGroup.Width + GroupHorizontalSpacing, this.trace4SetupGroup.Location.Y);
        }

        /// <summary>
        /// Starts with the screen center and replaces it with the stored center percentages when
        /// both are non-negative. The percentage is turned back into pixels, and half the form size
        /// is subtracted to get the top-left corner.
        /// </summary>
        private void OnFormLayout(object sender, LayoutEventArgs e)
        {
            // Set default location in the screen center
            int x = (Screen.GetBounds(this).Width / 2) - (this.Width / 2);
            int y = (Screen.GetBounds(this).Height / 2) - (this.Height / 2);

            // Get the last access form close location
            ScopeConfiguration.Instance.GetFormCenterLocationPercent("TraceForm", out var x1, out var y1);

            // Set abnormal patterns to default location (-1, -1)
            if (x1 >= 0 && y1 >= 0)
            {
                // Screen x Axis
                x = (int)((x1 * Screen.GetBounds(this).Width / 100) - (this.Width / 2));

                // Screen y Axis
                y = (int)((y1 * Screen.GetBounds(this).Height / 100) - (this.Height / 2));
            }

            // Only the location is changed, so the size stays as it is. This runs until the form
            // is shown, so later layout passes keep the position the user chose.
            SetBounds(x, y, this.Width, this.Height, BoundsSpecified.Location);
        }

        /// <summary>
        /// Stores the grab point in client coordinates and starts dragging. The whole form surface
        /// acts as a drag handle.
        /// </summary>
        private void OnFormMouseDown(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.NoMove2D;
            this.dragging = true;
            this.pointClicked = new Point(e.X, e.Y);
        }

        private void OnFormMouseUp(object sender, MouseEventArgs e)
        {
            this.dragging = false;
            Cursor = Cursors.Default;
        }

        private void OnFormMouseMove(object sender, MouseEventArgs e)
        {
            // Moves only when both X and Y have moved at least AllowedPointOffset from the grab
            // point while the button is held. A purely horizontal move therefore does not drag.
            if (Math.Abs(e.X - this.pointClicked.X) >= AllowedPointOffset && Math.Abs(e.Y - this.pointClicked.Y) >= AllowedPointOffset && this.dragging)
            {
                // Subtracting the grab point keeps the spot first clicked under the cursor. For
                // example, clicked at (50, 10) with the cursor at screen (700, 300), the client
                // area goes to (650, 290).
                Point point = PointToScreen(new Point(e.X, e.Y));
                point.Offset(-this.pointClicked.X, -this.pointClicked.Y);
                // Location refers to the window's outer corner, but the point is in client-area
                // terms. Adding the gap between the window corner and the client origin, which
                // includes the title bar and border, gives the window position.
                Point clientOrigin = PointToScreen(Point.Empty);
                point.Offset(Location.X - clientOrigin.X, Location.Y - clientOrigin.Y);
                Location = point;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Only reads the disposed flag; nothing in this class sets it.
        /// </summary>
        public bool Disposed
        {
            get { return this.disposed; }
        }

        /// <summary>
        /// Write-only; the stored commands object is used by the methods that save settings.
        /// </summary>
        public IScopeBusinessSettingsCommands SettingsCommands
        {
            set { this.settingsCommands = value; }
        }

        public IScopePresentationCommands ScopePresentationCommands
        {
            set { this.scopePresentationCommands = value; }
        }

        /// <summary>
        /// The first assignment builds the form through SetupForm. Every assignment then refreshes
        /// the scroll bars, scroll bar values, displayed settings and colors in that order, under a
        /// wait cursor.
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            set
            {
                Cursor = Cursors.WaitCursor;
                this.scopeSettings = value;
                if (!this.formLoaded)
                {
                    this.SetupForm();
                    this.formLoaded = true;
                }

                this.SetupScrollBars();
                this.UpdateScrollBarValues();
                this.DisplaySettings();
                this.SetFormColors();

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Stored for use elsewhere in the form; setting it triggers no redraw.
        /// </summary>
        public Size GraphSize
        {
            set { this.graphSize = value; }
        }

        /// <summary>
        /// Setting a new value recolors the traces immediately through UpdateTraceColors.
        /// </summary>
        public ColorSettings ColorSettings
        {
            get { return this.colorSettings; }
            set
            {
                this.colorSettings = value;
                this.UpdateTraceColors();
            }
        }

        /// <summary>
        /// Stored only; it takes effect when other code reads showTraceScaleSetupAs.
        /// </summary>
        public ShowUnits ShowTraceScaleSetupAs
        {
            set { this.showTraceScaleSetupAs = value; }
        }

        /// <summary>
        /// Replaces the default of 10 but does not redraw anything by itself.
        /// </summary>
        public int NumberOfVerticalDivisions
        {
            set { this.numberOfVerticalDivisions = value; }
        }

        /// <summary>
        /// Values at or above TabCount are ignored. For example, setting 4 with four tabs leaves
        /// the current selection unchanged.
        /// </summary>
        public int SelectedIndex
        {
            get { return this.tabMain.SelectedIndex; }
            set
            {
                if (value < this.tabMain.TabCount)
                {
                    this.tabMain.SelectedIndex = value;
                }
            }
        }
        #endregion
    }
}
