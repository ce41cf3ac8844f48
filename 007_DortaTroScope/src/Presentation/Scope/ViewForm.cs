/*
 * Presents a three-tab dialog whose check boxes and radio buttons edit the scope's view options
 * (overlays, grid, colour inversion, trace window layout and scale units). Each change is written
 * straight to the IScopePresentationCommands object as soon as its control is clicked. A caller
 * must set ScopeSettings and ScopePresentationCommands before the form loads, because the Load
 * handler reads both to fill the controls and to disable options the hardware or trace count can't
 * use. Click handlers dispatch on the control's Name string, so the names given in
 * InitializeComponent and the case labels must stay in step. Closing sets a dialog result, with
 * the title-bar close treated like Back, and stores the form's centre as a screen percentage that
 * the Layout handler reads back to place the form until it is first shown.
 */
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Interfaces;
using Dortatro.Scope.Presentation.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dortatro.Scope.Presentation.Scope
{
    /// <summary>
    /// Dialog for the view settings of the scope display.
    /// </summary>
    public class ViewForm : Form
    {
        #region Private Constants

        /// <summary>
        /// Number of pixels mouse must move before form will be dragged
        /// </summary>
        private const int AllowedPointOffset = 3;

        /// <summary>
        /// Amount of speparation (in pixels) between view form buttons
        /// </summary>
        private const int ButtonHorizontalSpacing = 15;

        #endregion

        #region Private Members

        /// <summary>
        /// On back/cancel buttons, do not allow form closing to change dialog result
        /// </summary>
        private bool formClosing  = false;

        /// <summary>
        /// State of whether the form is disposed.
        /// </summary>
        private bool                                disposed                    = false;

        /// <summary>
        /// Required designer variable.
        /// 
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Back/cancel button
        /// 
        /// </summary>
        private System.Windows.Forms.Button backButton;

        /// <summary>
        /// Tab control for page selection
        /// 
        /// </summary>
        private System.Windows.Forms.TabControl tabMain;

        /// <summary>
        /// Display tab on tab control
        /// 
        /// </summary>
        private System.Windows.Forms.TabPage tabDisplay;

        /// <summary>
        /// Check box to toggle grid
        /// 
        /// </summary>
        private System.Windows.Forms.CheckBox showGrid;

        /// <summary>
        /// Check box to toggle RPM overlap
        /// 
        /// </summary>
        private System.Windows.Forms.CheckBox showRpm;

        /// <summary>
        /// Check box to toggle digital kV overlap
        /// 
        /// </summary>
        private System.Windows.Forms.CheckBox showDigitalKV;

        /// <summary>
        /// Layout tab on tab control
        /// 
        /// </summary>
        private System.Windows.Forms.TabPage tabLayout;
        
        /// <summary>
        /// Radio button to do 2 windows as 2 rows
        /// 
        /// </summary>
        private System.Windows.Forms.RadioButton twoRowWindows;

        /// <summary>
        /// Radio button to do 1 window
        /// 
        /// </summary>
        private System.Windows.Forms.RadioButton oneWindow;

        /// <summary>
        /// Units tab on tab control
        /// 
        /// </summary>
        private System.Windows.Forms.TabPage tabUnits;

        /// <summary>
        /// Picture box with four windows layout picture
        /// 
        /// </summary>
        private System.Windows.Forms.PictureBox fourWindowsImg;

        /// <summary>
        /// Radio button to do four windows
        /// 
        /// </summary>
        private System.Windows.Forms.RadioButton fourWindows;

        /// <summary>
        /// Picture box with two column windows layout picture
        /// 
        /// </summary>
        private System.Windows.Forms.PictureBox twoColumnWindowsImg;

        /// <summary>
        /// Radio button to do 2 windows as 2 columns
        /// 
        /// </summary>
        private System.Windows.Forms.RadioButton twoColumnWindows;

        /// <summary>
        /// Picture box with three windows layout picture
        /// 
        /// </summary>
        private System.Windows.Forms.PictureBox threeWindowsImg;

        /// <summary>
        /// Radio button to do three windows
        /// 
        /// </summary>
        private System.Windows.Forms.RadioButton threeWindows;

        /// <summary>
        /// Picture box with two row windows layout picture
        /// 
        /// </summary>
        private System.Windows.Forms.PictureBox twoRowWindowsImg;

        /// <summary>
        /// Picture box with one window layout picture
        /// 
        /// </summary>
        private System.Windows.Forms.PictureBox oneWindowImg;

        /// <summary>
        /// Group box for display settings
        /// 
        /// </summary>
        private System.Windows.Forms.GroupBox displaySettingsGroup;

        /// <summary>
        /// Radio button to set per division
        /// 
        /// </summary>
        private System.Windows.Forms.RadioButton displayPerDivision;

        /// <summary>
        /// Radio button to set full scale
        /// 
        /// </summary>
        private System.Windows.Forms.RadioButton displayFullScale;

        /// <summary>
        /// Group box for trace setup
        /// 
        /// </summary>
        private System.Windows.Forms.GroupBox traceSetupGroup;

        /// <summary>
        /// Radio button to set per division
        /// 
        /// </summary>
        private System.Windows.Forms.RadioButton tracePerDivision;
        
        /// <summary>
        /// Radio button to set full scale
        /// 
        /// </summary>
        private System.Windows.Forms.RadioButton traceFullScale;

        /// <summary>
        /// Tool tip for buttons
        /// 
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Check box to invert colors
        /// 
        /// </summary>
        private System.Windows.Forms.CheckBox invertColors;

        /// <summary>
        /// Group box for trace windows layout
        /// 
        /// </summary>
        private System.Windows.Forms.GroupBox traceWindowsGroup;

        /// <summary>
        /// Exit button
        /// 
        /// </summary>
        private System.Windows.Forms.Button exitButton;

        /// <summary>
        /// Number of traces
        /// </summary>
        private int numberOfTraces = 4;

        /// <summary>
        /// Hardware type for this instance
        /// </summary>
        private ScopeHardwareType hardwareType; 

        /// <summary>
        /// Settings and commands for the scope business object
        /// </summary>
        private IScopeBusinessSettingsCommands settingsCommands = null;

        /// <summary>
        /// Scope settings
        /// </summary>
        private Dortatro.Scope.Common.Library.ScopeSettings scopeSettings;

        /// <summary>
        /// Scope presentation commands
        /// </summary>
        private Dortatro.Scope.Presentation.Interfaces.IScopePresentationCommands scopePresentationCommands = null;   
     
        /// <summary>
        /// dragging allows the form to be dragged around the screen when TRUE
        /// </summary>
        private bool dragging = false;

        /// <summary>
        /// point when form was clicked and will be dragged
        /// </summary>
        private Point pointClicked = new Point(0, 0);

        #endregion

        #region Constructor

        /// <summary>
        /// Handles ViewForm constructor.
        /// 
        /// </summary>
        /// <param name="numberOfTraces"> the number of traces
        /// </param>
        /// <param name="hardwareType"> the hardware type
        /// </param>
        public ViewForm(int numberOfTraces, ScopeHardwareType hardwareType)
        {
            // Stored for DisplaySettings at load time, where a count below 4, 3 or 2 disables the
            // matching layout radio buttons.
            this.numberOfTraces = numberOfTraces;
            this.hardwareType = hardwareType;

            // The wait cursor stays until OnFormLoad resets it to Default as its last step,
            // covering the time spent building and filling the controls.
            this.Cursor = Cursors.WaitCursor;

            InitializeComponent();

            // Centres the two buttons as a pair with a 14 pixel gap between them. For a form 285
            // pixels wide, Back gets Left = 142 - 7 - 75 = 60 and Exit gets Left = 149. This runs
            // after InitializeComponent, so Width and the button widths already hold the designer
            // values.
            this.backButton.Left = (this.Width / 2) - 7 - this.backButton.Width;
            this.exitButton.Left = (this.Width / 2) + 7;

            this.Icon = Resources.TitleBar_ViewIcon;

            // Event handler to the form event delegate.
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.Layout += new LayoutEventHandler(this.OnFormLayout);
            // Once the form is first shown, the Layout handler is detached, so only layouts before
            // display reposition the form from the saved percentage. The later unsubscribe in
            // Dispose then removes nothing, which events allow without error.
            this.Shown += (sender, e) => this.Layout -= new LayoutEventHandler(this.OnFormLayout);
            // Dragging by the client area works in three steps: MouseDown records the grab point,
            // MouseMove relocates the form and MouseUp ends the drag.
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFormMouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnFormMouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnFormMouseMove);

            // Both buttons share one handler, and the check boxes and the radio buttons share one
            // handler per kind. The handlers tell senders apart by Name, so any control newly
            // wired here needs a matching case or its click throws.
            this.backButton.Click += new System.EventHandler(this.ButtonClickHandler);
            this.exitButton.Click += new System.EventHandler(this.ButtonClickHandler);
            this.showRpm.Click += new System.EventHandler(this.CheckBoxClickHandler);
            this.showDigitalKV.Click += new System.EventHandler(this.CheckBoxClickHandler);
            this.showGrid.Click += new System.EventHandler(this.CheckBoxClickHandler);
            this.invertColors.Click += new System.EventHandler(this.CheckBoxClickHandler);
            this.oneWindow.Click += new System.EventHandler(this.RadioButtonClickHandler);
            this.twoRowWindows.Click += new System.EventHandler(this.RadioButtonClickHandler);
            this.twoColumnWindows.Click += new System.EventHandler(this.RadioButtonClickHandler);
            this.threeWindows.Click += new System.EventHandler(this.RadioButtonClickHandler);
            this.fourWindows.Click += new System.EventHandler(this.RadioButtonClickHandler);
            this.traceFullScale.Click += new System.EventHandler(this.RadioButtonClickHandler);
            this.tracePerDivision.Click += new System.EventHandler(this.RadioButtonClickHandler);
            this.displayFullScale.Click += new System.EventHandler(this.RadioButtonClickHandler);
            this.displayPerDivision.Click += new System.EventHandler(this.RadioButtonClickHandler);

        }

        /// <summary>
        /// Handles ViewForm Button Clicks
        /// </summary>
        /// <param name="sender"> source of the event
        /// </param>
        /// <param name="e"> is a <see cref="EventArgs"/> that contains event data
        /// </param>
        private void ButtonClickHandler(object sender, EventArgs e)
        {
            // Back yields DialogResult.OK and Exit yields Cancel. When called from OnFormClosing,
            // the formClosing flag skips Close, because the form is already closing and only the
            // result needs setting.
            this.Cursor = Cursors.WaitCursor;

            // The cast assumes the sender is a Button. OnFormClosing passes backButton itself with
            // null event args, which works because e is never read.
            switch (((Button)sender).Name)
            {
                case "backButton":
                    this.DialogResult = DialogResult.OK;
                    if (!formClosing)
                        Close();
                    break;
                case "exitButton":
                    this.DialogResult = DialogResult.Cancel;
                    if (!formClosing)
                        Close();
                    break;
                default:
                    throw new System.Exception("Invalid Button Name");
            }

            // Runs after Close as well; the default case throws before reaching this line, so the
            // wait cursor set above stays in that path.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Handles ViewForm CheckBox Clicks
        /// </summary>
        /// <param name="sender"> source of the event
        /// </param>
        /// <param name="e"> is a <see cref="EventArgs"/> that contains event data
        /// </param>
        private void CheckBoxClickHandler(object sender, EventArgs e)
        {
            // Each case copies the box's new Checked state straight into the presentation
            // commands, so the change takes effect at once, and nothing in this form reverts it
            // when Exit is chosen. ScopePresentationCommands must be set before any click, as it
            // is dereferenced directly here.
            this.Cursor = Cursors.WaitCursor;

            switch (((CheckBox)sender).Name)
            {
                case "showRpm":
                    this.scopePresentationCommands.RpmVisible = this.showRpm.Checked;
                    break;
                case "showDigitalKV":
                    // The digital kV check box drives the DigitalISVisible property.
                    this.scopePresentationCommands.DigitalISVisible = this.showDigitalKV.Checked;
                    break;
                case "showGrid":
                    this.scopePresentationCommands.Grid = this.showGrid.Checked;
                    break;
                case "invertColors":
                    this.scopePresentationCommands.InvertColors = this.invertColors.Checked;
                    // Besides storing the flag, the handler raises OnColorSchemeChangeEvent so
                    // subscribers can switch palettes: a checked box sends DefaultInverse and an
                    // unchecked one sends DefaultStandard. The null-conditional call skips raising
                    // when nobody has subscribed.
                    if (invertColors.Checked)
                    {
                        OnColorSchemeChangeEvent?.Invoke(this, ColorScheme.DefaultInverse);
                    }
                    else
                    {
                        OnColorSchemeChangeEvent?.Invoke(this, ColorScheme.DefaultStandard);
                    }
                    break;
                default:
                    throw new System.Exception("Invalid CheckBox Name");
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Handles ViewForm RadioButton Clicks
        /// </summary>
        /// <param name="sender"> source of the event
        /// </param>
        /// <param name="e"> is a <see cref="EventArgs"/> that contains event data
        /// </param>
        private void RadioButtonClickHandler(object sender, EventArgs e)
        {
            // Maps each layout choice to an (allInOne, rows, columns) triple: one window is (true,
            // 1, 1), two rows (false, 2, 1), two columns (false, 1, 2), three (false, 3, 1) and
            // four (false, 4, 1). DisplaySettings decodes the same rows and columns back to a
            // button, so the two tables must agree.
            this.Cursor = Cursors.WaitCursor;

            // Only user clicks arrive here, because DisplaySettings sets Checked in code, which
            // raises CheckedChanged rather than Click. Filling the form at load therefore doesn't
            // write values back to the commands.
            switch (((RadioButton)sender).Name)
            {
                case "oneWindow":
                    SetRowsColumns(true, 1, 1);
                    break;
                case "twoRowWindows":
                    SetRowsColumns(false, 2, 1);
                    break;
                case "twoColumnWindows":
                    SetRowsColumns(false, 1, 2);
                    break;
                case "threeWindows":
                    SetRowsColumns(false, 3, 1);
                    break;
                case "fourWindows":
                    SetRowsColumns(false, 4, 1);
                    break;
                case "traceFullScale":
                    SetShowTraceSetup(ShowUnits.FullScale);
                    break;
                case "tracePerDivision":
                    SetShowTraceSetup(ShowUnits.PerDivision);
                    break;
                case "displayFullScale":
                    SetShowTraceDisplay(ShowUnits.FullScale);
                    break;
                case "displayPerDivision":
                    SetShowTraceDisplay(ShowUnits.PerDivision);
                    break;
                default:
                    throw new System.Exception("Invalid RadioButton Name");
            }

            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Signature for colour scheme notifications: obj is the raising form and colorScheme is
        /// the scheme picked by the invert colours box.
        /// </summary>
        public delegate void ColorSchemeChangeEvent(object obj, ColorScheme colorScheme);
        /// <summary>
        /// Raised only from CheckBoxClickHandler when the invert colours box is clicked, not when
        /// the form loads with colours already inverted.
        /// </summary>
        public event ColorSchemeChangeEvent OnColorSchemeChangeEvent;

        #endregion 

        #region Private Delegates

        /// <summary>
        /// Handles form load.
        /// </summary>
        /// <param name="sender"> source of the event
        /// </param>
        /// <param name="e"> is a <see cref="EventArgs"/> that contains event data
        /// </param>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Order matters here. Texts are set first, then DisplaySettings fills and enables
            // controls from the commands, and only then does the digital meter case override
            // enablement, so its disabling wins over anything DisplaySettings turned on.
            // scopeSettings is read without a null check below, so ScopeSettings must be set
            // before Load.
            SetLocalizedText();
            DisplaySettings();

            if ((scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter))
            {
                showGrid.Enabled = false;
                showRpm.Enabled = false;
                // Only the radio button is checked. SetRowsColumns isn't called, so the layout
                // held by the presentation commands is left as it was.
                oneWindow.Checked = true;

                oneWindow.Enabled = false;
                twoRowWindows.Enabled = false;
                twoColumnWindows.Enabled = false;
                threeWindows.Enabled = false;
                fourWindows.Enabled = false;

                traceFullScale.Enabled = false;
                tracePerDivision.Enabled = false;
                displayFullScale.Enabled = false;
                displayPerDivision.Enabled = false;
            }

            // Font and colours are applied after the controls are filled. SetFormColors does
            // nothing when ColorSettings is null, which leaves the designer's white backgrounds.
            this.Font = CommonFont.GetDefaultFont();

            this.StartPosition = FormStartPosition.CenterScreen;

            this.SetFormColors();

            // Ends the wait cursor set in the constructor.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets the dialog result when closed from the title bar and saves the form location
        /// </summary>
        /// <param name="sender"> source of the event
        /// </param>
        /// <param name="e"> is a <see cref="FormClosingEventArgs"/> that contains event data
        /// </param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Check Dialog result Form closes on 'X'
            if (this.DialogResult != DialogResult.OK && this.DialogResult != DialogResult.Cancel)
            {
                // Reached when the form closes with no OK or Cancel result yet, as from the
                // title-bar close box. The flag stops ButtonClickHandler from calling Close again
                // during closing, and routing through Back makes such a close report OK.
                this.formClosing = true;
                ButtonClickHandler(this.backButton, null);
            }

            // save screen percent location
            double percentScreenX = Math.Round((((double)(Location.X + (float)(Width / 2f)) * 100) / Screen.GetBounds(this).Width), 4);
            // The stored value is the form centre as a percentage of the screen holding the form,
            // rounded to four places. For example, Location.X 500 and Width 300 on a 1920 pixel
            // wide screen give (500 + 150) * 100 / 1920 = 33.8542; Y is done the same way with
            // Height and the screen height.
            double percentScreenY = Math.Round((((double)(Location.Y + (float)(Height / 2f)) * 100) / Screen.GetBounds(this).Height), 4);
            // Stored under the key "ViewForm", which OnFormLayout reads back, so both handlers
            // must use the same key. Because the value is a percentage, the saved spot scales to a
            // screen of a different size.
            ScopeConfiguration.Instance.SetFormCenterLocationPercent("ViewForm", percentScreenX, percentScreenY);
        }

        /// <summary>
        /// set the location when the form layouts
        /// </summary>
        /// <param name="sender"> source of the event
        /// </param>
        /// <param name="e"> is a <see cref="LayoutEventArgs"/> that contains event data
        /// </param>
        private void OnFormLayout(object sender, LayoutEventArgs e)
        {
            // set default location to center of user screen
            int x = Screen.GetBounds(this).Width / 2 - this.Width / 2;
            int y = Screen.GetBounds(this).Height / 2 - this.Height / 2;
            ScopeConfiguration.Instance.GetFormCenterLocationPercent("ViewForm", out double percentScreenX, out double percentScreenY);
            // If either percentage is below zero, the centred default is kept; otherwise the saved
            // centre is turned back into a top-left corner.
            if (percentScreenX >= 0 && percentScreenY >= 0)
            {
                // This inverts OnFormClosing's calculation: 33.8542 * 1920 / 100 = 650.0006, and
                // subtracting 300 / 2 = 150 gives 500.0006, which the cast truncates to 500, the
                // same Left that was saved.
                x = (int)(((percentScreenX * Screen.GetBounds(this).Width) / 100.0) - (this.Width / 2));
                y = (int)(((percentScreenY * Screen.GetBounds(this).Height) / 100.0) - (this.Height / 2));
            }

            // This runs on every Layout event until the form is shown, so a later relayout keeps
            // the spot the user dragged the form to.
            this.SetBounds(x, y, this.Width, this.Height, BoundsSpecified.Location);
        }

        /// <summary>
        /// catch mouse down so drag can begin
        /// </summary>
        /// <param name="sender"> source of the event
        /// </param>
        /// <param name="e"> is a <see cref="MouseEventArgs"/> that contains event data
        /// </param>
        private void OnFormMouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse button starts a drag, since the button pressed isn't checked.
            this.Cursor = Cursors.NoMove2D;
            this.dragging = true;
            // pointClicked is in client coordinates and stays the grab offset until the next
            // press. MouseMove moves the form only once both X and Y differ from it by at least
            // AllowedPointOffset (3), so a move of 50 pixels straight across, with no vertical
            // change, doesn't relocate the form.
            this.pointClicked = new Point(e.X, e.Y);
        }

        /// <summary>
        /// catch mouse up so drag ends
        /// </summary>
        /// <param name="sender"> source of the event
        /// </param>
        /// <param name="e"> is a <see cref="MouseEventArgs"/> that contains event data
        /// </param>
        private void OnFormMouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag; without this, pointer moves after release would still relocate the
            // form.
            this.dragging = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// catch mouse while moving so drag can move form
        /// </summary>
        /// <param name="sender"> source of the event
        /// </param>
        /// <param name="e"> is a <see cref="MouseEventArgs"/> that contains event data
        /// </param>
        private void OnFormMouseMove(object sender, MouseEventArgs e)
        {
            // dragging when left mouse button is down and 
            // the point has moved at least the allowed pixels 
            // to avoid accidental dragging
            if (Math.Abs(e.X - pointClicked.X) >= AllowedPointOffset && 
                Math.Abs(e.Y - pointClicked.Y) >= AllowedPointOffset && dragging)
            {
                // point current screen location
                Point pointMoveTo = this.PointToScreen(new Point(e.X, e.Y));

                // offset from original click
                pointMoveTo.Offset(-pointClicked.X, -pointClicked.Y);
                // PointToScreen(Point.Empty) is the client area's screen origin, and adding
                // Location minus that origin accounts for the border and title bar, so the grabbed
                // client point stays under the pointer. For example, a grab at (40, 10), a pointer
                // now at screen (640, 410) and a client origin 8 and 31 pixels inside Location
                // give (640 - 40 - 8, 410 - 10 - 31) = (592, 369).
                Point clientOrigin = this.PointToScreen(Point.Empty);
                pointMoveTo.Offset(this.Location.X - clientOrigin.X, this.Location.Y - clientOrigin.Y);

                // move the form
                this.Location = pointMoveTo;
            }
        }

        #endregion

        /// <summary>
        /// What is disposed state of the form?
        /// 
        /// </summary>
        /// <value>
        /// <c>true</c> if the form is disposed; otherwise <c>false</c>.
        /// </value>
        public bool Disposed
        {
            get { return this.disposed; }
        }

        /// <summary>
        /// What is the Settings and Commands object?
        /// 
        /// </summary>
        /// <value>
        /// The IScopeBusinessSettingsCommands
        /// </value>
        public IScopeBusinessSettingsCommands SettingsCommands
        {
            set { this.settingsCommands = value; }
        }

        /// <summary>
        /// set ScopeSettings
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            // Needed before Load, because OnFormLoad reads ScopeType from it without a null check,
            // while DisplaySettings treats null as non-module hardware.
            set { this.scopeSettings = value; }
        }

        /// <summary>
        /// What is the ColorSettings object?
        /// 
        /// </summary>
        /// <value>
        /// The ColorSettings
        /// </value>
        public ColorSettings ColorSettings
        {
            // Optional: SetFormColors applies it at load and leaves the designer colours when it
            // is null.
            get; set;
        }

        /// <summary>
        /// What is the ScopePresentationCommand object?
        /// 
        /// </summary>
        /// <value>
        /// The IScopePresentationCommand
        /// </value>
        public IScopePresentationCommands ScopePresentationCommands
        {
            // Every control change is written to this object, and DisplaySettings reads from it at
            // load, so it must be set before the form loads.
            set { this.scopePresentationCommands = value; }
        }

        /// <summary>
        /// Selects the tab shown; by the order the pages are added, 0 is Display, 1 is Layout and 2
        /// is Units, and a caller can set it before showing the form to open a given tab.
        /// </summary>
        public int SelectedIndex
        {
            get { return tabMain.SelectedIndex; }
            set { tabMain.SelectedIndex = value; }
        }

        /// <summary>
        /// Sets the control's displayed values to match the current settings.
        /// 
        /// </summary>
        private void DisplaySettings()
        {
            // The RPM box is usable only on module hardware; otherwise it is hidden and the boxes
            // below shift up one slot each.
            if (scopeSettings != null && scopeSettings.IsModuleHardwareType())
            {
                showRpm.Enabled = true;
                showRpm.Checked = this.scopePresentationCommands.RpmVisible;
            }
            else
            {
                showRpm.Enabled = false;
                showRpm.Checked = false;
                showRpm.Visible = false;
                // With the designer Y values 30, 60, 90 and 120 for RPM, digital kV, grid and
                // invert, this moves invert to 90, grid to 60 and digital kV to 30. The order of
                // the three lines matters, as each reads a Y that the lines before it haven't
                // changed yet.
                invertColors.Location = new Point(invertColors.Location.X, showGrid.Location.Y);
                showGrid.Location = new Point(showGrid.Location.X, showDigitalKV.Location.Y);
                showDigitalKV.Location = new Point(showDigitalKV.Location.X, showRpm.Location.Y);
            }

            // This is the same module test again, so the two else branches always run together: on
            // non-module hardware digital kV is hidden as well and the remaining two boxes shift
            // up once more.
            if (scopeSettings != null && scopeSettings.IsModuleHardwareType())
            {
                // On module hardware, the digital kV box is usable only for the ignition scope
                // type; for other types it stays visible but disabled and unchecked.
                if (scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope)
                {
                    showDigitalKV.Enabled = true;
                    showDigitalKV.Checked = this.scopePresentationCommands.DigitalISVisible;
                }
                else
                {
                    showDigitalKV.Enabled = false;
                    showDigitalKV.Checked = false;
                }
            }
            else
            {
                showDigitalKV.Enabled = false;
                showDigitalKV.Checked = false;
                showDigitalKV.Visible = false;
                // Continuing the example, invert moves from 90 to grid's 60 and grid moves from 60
                // to digital kV's 30, leaving grid at the top and invert below it.
                invertColors.Location = new Point(invertColors.Location.X, showGrid.Location.Y);
                showGrid.Location = new Point(showGrid.Location.X, showDigitalKV.Location.Y);
            }

            // These two are read regardless of hardware and, like the reads above, need
            // scopePresentationCommands to be set.
            this.showGrid.Checked = this.scopePresentationCommands.Grid;
            this.invertColors.Checked = this.scopePresentationCommands.InvertColors;

            bool allInOne = this.scopePresentationCommands.AllInOne;
            int rows = this.scopePresentationCommands.Rows;
            int columns = this.scopePresentationCommands.Columns;

            // Disables layouts that need more windows than there are traces: with 2 traces, three
            // and four windows are disabled, and with 1 trace only the one window choice stays
            // enabled.
            if (this.numberOfTraces < 4)
                this.fourWindows.Enabled = false;
            if (this.numberOfTraces < 3)
                this.threeWindows.Enabled = false;
            if (this.numberOfTraces < 2)
            {
                this.twoRowWindows.Enabled = false;
                this.twoColumnWindows.Enabled = false;
            }

            // Decodes the stored layout to a radio button using the same (rows, columns) pairs
            // RadioButtonClickHandler writes; a true allInOne selects one window whatever the rows
            // and columns are.
            if (allInOne)
                this.oneWindow.Checked = true;
            else if ((rows == 2) && (columns == 1))
                this.twoRowWindows.Checked = true;
            else if ((rows == 1) && (columns == 2))
                this.twoColumnWindows.Checked = true;
            else if ((rows == 3) && (columns == 1))
                this.threeWindows.Checked = true;
            else if ((rows == 4) && (columns == 1))
                this.fourWindows.Checked = true;
            else
            {
                // Any other pair, such as 2 rows by 2 columns, falls back to one window and writes
                // allInOne with 4 rows and 1 column back to the commands.
                this.oneWindow.Checked = true;
                this.scopePresentationCommands.SetRowsColumns(true, 4, 1);
            }

            // Only FullScale and PerDivision map to buttons; any other ShowUnits value throws from
            // the Load handler.
            switch (this.scopePresentationCommands.ShowTraceScaleSetupAs)
            {
                case ShowUnits.FullScale:
                    this.traceFullScale.Checked = true;
                    break;

                case ShowUnits.PerDivision:
                    this.tracePerDivision.Checked = true;
                    break;

                default:
                    throw new System.Exception("Invalid ShowTraceScaleSetupAs");
            }

            // Same mapping for the display scale group.
            switch (this.scopePresentationCommands.ShowTraceScaleDisplayAs)
            {
                case ShowUnits.FullScale:
                    this.displayFullScale.Checked = true;
                    break;

                case ShowUnits.PerDivision:
                    this.displayPerDivision.Checked = true;
                    break;

                default:
                    throw new System.Exception("Invalid ShowTraceScaleSetupAs");
            }
        }

        /// <summary>
        /// Sets formList to new arrangement
        /// </summary>
        /// <param name="allInOne"> The all in one
        /// </param>
        /// <param name="rows"> The rows
        /// </param>
        /// <param name="columns"> The columns
        /// </param>
        protected void SetRowsColumns(bool allInOne, int rows, int columns)
        {
            // The null check lets these helpers run before ScopePresentationCommands is set; in
            // that case the choice is dropped rather than stored in this form.
            if (this.scopePresentationCommands != null)
                this.scopePresentationCommands.SetRowsColumns(allInOne, rows, columns);
        }

        /// <summary>
        /// Sets the ShowTraceSetup to new arrangement
        /// </summary>
        /// <param name="showUnits"> The show units
        /// </param>
        protected void SetShowTraceSetup(ShowUnits showUnits)
        {
            // Drives the Trace Setup group, and the choice is dropped when no commands object is
            // set.
            if (this.scopePresentationCommands != null)
                this.scopePresentationCommands.ShowTraceScaleSetupAs = showUnits;
        }

        /// <summary>
        /// Sets the ShowTraceDisplay to new arrangement
        /// </summary>
        /// <param name="showUnits"> The show units
        /// </param>
        protected void SetShowTraceDisplay(ShowUnits showUnits)
        {
            // Drives the Display Settings group, following the same null rule.
            if (this.scopePresentationCommands != null)
                this.scopePresentationCommands.ShowTraceScaleDisplayAs = showUnits; 
        }

        /// <summary>
        /// Sets the localized text for the controls
        /// 
        /// </summary>
        private void SetLocalizedText()
        {
            //Form Title
            this.Text = Resources.ViewFormText;

            //Tabs
            this.tabDisplay.Text = Resources.ViewForm_DisplayTabText;
            this.showRpm.Text = Resources.ViewForm_ShowRPMButtonText;
            this.showDigitalKV.Text = Resources.ViewForm_ShowDigitalKVButtonText;
            this.showGrid.Text = Resources.ViewForm_ShowGridButtonText;
            this.invertColors.Text = Resources.ViewForm_InvertColorsButtonText;
            this.tabLayout.Text = Resources.ViewForm_LayoutTabText;
            this.traceWindowsGroup.Text = Resources.ViewForm_TraceWindowsGroupText;
            this.oneWindow.Text = Resources.ViewForm_1WindowButtonText;
            // Both two-window buttons share one string; the layout pictures beside them tell rows
            // from columns.
            this.twoRowWindows.Text = Resources.ViewForm_2WindowsButtonText;
            this.twoColumnWindows.Text = Resources.ViewForm_2WindowsButtonText;
            this.threeWindows.Text = Resources.ViewForm_3WindowsButtonText;
            this.fourWindows.Text = Resources.ViewForm_4WindowsButtonText;
            this.tabUnits.Text = Resources.ViewForm_UnitsTabText;
            this.traceSetupGroup.Text = Resources.ViewForm_TraceSetupGroupText;
            // The full scale and per division texts are shared by the setup and display groups.
            this.traceFullScale.Text = Resources.ViewForm_FullScaleText;
            this.displayFullScale.Text = Resources.ViewForm_FullScaleText;
            this.tracePerDivision.Text = Resources.ViewForm_PerDivisionText;
            this.displayPerDivision.Text = Resources.ViewForm_PerDivisionText;
            this.displaySettingsGroup.Text = Resources.ViewForm_DisplaySettingsGroupText;

            //Buttons
            this.backButton.Text = Resources.ViewForm_BackButtonText;
            this.exitButton.Text = Resources.ViewForm_ExitButtonText;

            //Tool Tips
            this.toolTip.SetToolTip(this.backButton, Resources.ViewForm_BackButtonToolTip);
            this.toolTip.SetToolTip(this.exitButton, Resources.ViewForm_ExitButtonToolTip);
        }

        /// <summary>
        /// Set's form controls colors
        /// </summary>
        private void SetFormColors()
        {
            if (this.ColorSettings != null)
            {
                // All three tab pages get the same tab colours and both buttons get the same
                // button colours; tabMain is not given colours here.
                this.BackColor = this.ColorSettings.FormTabMainBackColor;
                this.ForeColor = this.ColorSettings.FormTabMainForeColor;

                this.backButton.BackColor = this.ColorSettings.FormButtonBackColor;
                this.backButton.ForeColor = this.ColorSettings.FormButtonForeColor;
                this.backButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.exitButton.BackColor = this.ColorSettings.FormButtonBackColor;
                this.exitButton.ForeColor = this.ColorSettings.FormButtonForeColor;
                this.exitButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.tabDisplay.BackColor = this.ColorSettings.FormTabBackColor;
                this.tabDisplay.ForeColor = this.ColorSettings.FormTabForeColor;

                this.tabLayout.BackColor = this.ColorSettings.FormTabBackColor;
                this.tabLayout.ForeColor = this.ColorSettings.FormTabForeColor;

                this.tabUnits.BackColor = this.ColorSettings.FormTabBackColor;
                this.tabUnits.ForeColor = this.ColorSettings.FormTabForeColor;
            }
        }

        /// <summary>
        /// When an object that implements IDisposable disposes
        /// </summary>
        /// <param name="disposing"> defines if disposing the form
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup happens only when called with true. The handler removal sits inside
            // the components check, and components is non-null once the constructor has run
            // InitializeComponent.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();

                    //Remove Event handler to the form event delegate.
                    this.Load -= new System.EventHandler(this.OnFormLoad);
                    this.FormClosing -= new FormClosingEventHandler(this.OnFormClosing);
                    this.Layout -= new LayoutEventHandler(this.OnFormLayout);

                    // Removing a freshly created delegate works because delegate removal matches
                    // on target and method, not on the delegate instance.
                    this.backButton.Click -= new EventHandler(this.ButtonClickHandler);
                    this.exitButton.Click -= new EventHandler(this.ButtonClickHandler);
                    this.showRpm.Click -= new EventHandler(this.CheckBoxClickHandler);
                    this.showDigitalKV.Click -= new EventHandler(this.CheckBoxClickHandler);
                    this.showGrid.Click -= new EventHandler(this.CheckBoxClickHandler);
                    this.invertColors.Click -= new EventHandler(this.CheckBoxClickHandler);
                    this.oneWindow.Click -= new EventHandler(this.RadioButtonClickHandler);
                    this.twoRowWindows.Click -= new EventHandler(this.RadioButtonClickHandler);
                    this.twoColumnWindows.Click -= new EventHandler(this.RadioButtonClickHandler);
                    this.threeWindows.Click -= new EventHandler(this.RadioButtonClickHandler);
                    this.fourWindows.Click -= new EventHandler(this.RadioButtonClickHandler);
                    this.traceFullScale.Click -= new EventHandler(this.RadioButtonClickHandler);
                    this.tracePerDivision.Click -= new EventHandler(this.RadioButtonClickHandler);
                    this.displayFullScale.Click -= new EventHandler(this.RadioButtonClickHandler);
                    this.displayPerDivision.Click -= new EventHandler(this.RadioButtonClickHandler);
                }
            }

            base.Dispose(disposing);
            // Set after base.Dispose, so Disposed reads true only once the whole form has been
            // released.
            this.disposed = true;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// 
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabDisplay = new System.Windows.Forms.TabPage();
            this.invertColors = new System.Windows.Forms.CheckBox();
            this.showGrid = new System.Windows.Forms.CheckBox();
            this.showDigitalKV = new System.Windows.Forms.CheckBox();
            this.showRpm = new System.Windows.Forms.CheckBox();
            this.tabLayout = new System.Windows.Forms.TabPage();
            this.traceWindowsGroup = new System.Windows.Forms.GroupBox();
            this.oneWindow = new System.Windows.Forms.RadioButton();
            this.twoRowWindows = new System.Windows.Forms.RadioButton();
            this.oneWindowImg = new System.Windows.Forms.PictureBox();
            this.twoColumnWindowsImg = new System.Windows.Forms.PictureBox();
            this.twoRowWindowsImg = new System.Windows.Forms.PictureBox();
            this.twoColumnWindows = new System.Windows.Forms.RadioButton();
            this.threeWindows = new System.Windows.Forms.RadioButton();
            this.threeWindowsImg = new System.Windows.Forms.PictureBox();
            this.fourWindows = new System.Windows.Forms.RadioButton();
            this.fourWindowsImg = new System.Windows.Forms.PictureBox();
            this.tabUnits = new System.Windows.Forms.TabPage();
            this.displaySettingsGroup = new System.Windows.Forms.GroupBox();
            this.displayPerDivision = new System.Windows.Forms.RadioButton();
            this.displayFullScale = new System.Windows.Forms.RadioButton();
            this.traceSetupGroup = new System.Windows.Forms.GroupBox();
            this.tracePerDivision = new System.Windows.Forms.RadioButton();
            this.traceFullScale = new System.Windows.Forms.RadioButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.exitButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.tabMain.SuspendLayout();
            this.tabDisplay.SuspendLayout();
            this.tabLayout.SuspendLayout();
            this.traceWindowsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oneWindowImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.twoColumnWindowsImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.twoRowWindowsImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.threeWindowsImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fourWindowsImg)).BeginInit();
            this.tabUnits.SuspendLayout();
            this.displaySettingsGroup.SuspendLayout();
            this.traceSetupGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tabDisplay);
            this.tabMain.Controls.Add(this.tabLayout);
            this.tabMain.Controls.Add(this.tabUnits);
            this.tabMain.Location = new System.Drawing.Point(10, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(249, 200);
            this.tabMain.TabIndex = 0;
            // 
            // tabDisplay
            // 
            this.tabDisplay.BackColor = System.Drawing.Color.White;
            this.tabDisplay.Controls.Add(this.invertColors);
            this.tabDisplay.Controls.Add(this.showGrid);
            this.tabDisplay.Controls.Add(this.showDigitalKV);
            this.tabDisplay.Controls.Add(this.showRpm);
            this.tabDisplay.Location = new System.Drawing.Point(4, 22);
            this.tabDisplay.Name = "tabDisplay";
            this.tabDisplay.Padding = new System.Windows.Forms.Padding(3);
            this.tabDisplay.Size = new System.Drawing.Size(241, 174);
            this.tabDisplay.TabIndex = 0;
            this.tabDisplay.Text = "Display";
            // 
            // invertColors
            // 
            this.invertColors.AutoSize = true;
            this.invertColors.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.invertColors.Location = new System.Drawing.Point(8, 120);
            this.invertColors.Name = "invertColors";
            this.invertColors.Size = new System.Drawing.Size(85, 17);
            this.invertColors.TabIndex = 5;
            this.invertColors.Text = "Invert Colors";
            this.invertColors.UseVisualStyleBackColor = true;
            // 
            // showGrid
            // 
            this.showGrid.AutoSize = true;
            this.showGrid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.showGrid.Location = new System.Drawing.Point(8, 90);
            this.showGrid.Name = "showGrid";
            this.showGrid.Size = new System.Drawing.Size(75, 17);
            this.showGrid.TabIndex = 3;
            this.showGrid.Text = "Show Grid";
            this.showGrid.UseVisualStyleBackColor = true;
            // 
            // showDigitalKV
            // 
            this.showDigitalKV.AutoSize = true;
            this.showDigitalKV.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.showDigitalKV.Location = new System.Drawing.Point(8, 60);
            this.showDigitalKV.Name = "showDigitalKV";
            this.showDigitalKV.Size = new System.Drawing.Size(102, 17);
            this.showDigitalKV.TabIndex = 1;
            this.showDigitalKV.Text = "Show Digital KV";
            this.showDigitalKV.UseVisualStyleBackColor = true;
            // 
            // showRpm
            // 
            this.showRpm.AutoSize = true;
            this.showRpm.Location = new System.Drawing.Point(8, 30);
            this.showRpm.Name = "showRpm";
            this.showRpm.Size = new System.Drawing.Size(80, 17);
            this.showRpm.TabIndex = 0;
            this.showRpm.Text = "Show RPM";
            this.showRpm.UseVisualStyleBackColor = true;
            // 
            // tabLayout
            // 
            this.tabLayout.BackColor = System.Drawing.Color.White;
            this.tabLayout.Controls.Add(this.traceWindowsGroup);
            this.tabLayout.Location = new System.Drawing.Point(4, 22);
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.Padding = new System.Windows.Forms.Padding(3);
            this.tabLayout.Size = new System.Drawing.Size(241, 174);
            this.tabLayout.TabIndex = 1;
            this.tabLayout.Text = "Layout";
            // 
            // traceWindowsGroup
            // 
            this.traceWindowsGroup.Controls.Add(this.oneWindow);
            this.traceWindowsGroup.Controls.Add(this.twoRowWindows);
            this.traceWindowsGroup.Controls.Add(this.oneWindowImg);
            this.traceWindowsGroup.Controls.Add(this.twoColumnWindowsImg);
            this.traceWindowsGroup.Controls.Add(this.twoRowWindowsImg);
            this.traceWindowsGroup.Controls.Add(this.twoColumnWindows);
            this.traceWindowsGroup.Controls.Add(this.threeWindows);
            this.traceWindowsGroup.Controls.Add(this.threeWindowsImg);
            this.traceWindowsGroup.Controls.Add(this.fourWindows);
            this.traceWindowsGroup.Controls.Add(this.fourWindowsImg);
            this.traceWindowsGroup.Location = new System.Drawing.Point(4, 6);
            this.traceWindowsGroup.Name = "traceWindowsGroup";
            this.traceWindowsGroup.Size = new System.Drawing.Size(235, 106);
            this.traceWindowsGroup.TabIndex = 0;
            this.traceWindowsGroup.TabStop = false;
            this.traceWindowsGroup.Text = "Trace Windows";
            // 
            // oneWindow
            // 
            this.oneWindow.AutoSize = true;
            this.oneWindow.Checked = true;
            this.oneWindow.Location = new System.Drawing.Point(6, 17);
            this.oneWindow.Name = "oneWindow";
            this.oneWindow.Size = new System.Drawing.Size(73, 17);
            this.oneWindow.TabIndex = 0;
            this.oneWindow.TabStop = true;
            this.oneWindow.Text = "1 Window";
            this.oneWindow.UseVisualStyleBackColor = true;
            // 
            // twoRowWindows
            // 
            this.twoRowWindows.AutoSize = true;
            this.twoRowWindows.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.twoRowWindows.Location = new System.Drawing.Point(6, 47);
            this.twoRowWindows.Name = "twoRowWindows";
            this.twoRowWindows.Size = new System.Drawing.Size(78, 17);
            this.twoRowWindows.TabIndex = 1;
            this.twoRowWindows.Text = "2 Windows";
            this.twoRowWindows.UseVisualStyleBackColor = true;
            // 
            // oneWindowImg
            // 
            this.oneWindowImg.Image = global::Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_window_1_24x24;
            this.oneWindowImg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.oneWindowImg.Location = new System.Drawing.Point(90, 19);
            this.oneWindowImg.Name = "oneWindowImg";
            this.oneWindowImg.Size = new System.Drawing.Size(24, 24);
            this.oneWindowImg.TabIndex = 6;
            this.oneWindowImg.TabStop = false;
            // 
            // twoColumnWindowsImg
            // 
            this.twoColumnWindowsImg.Image = global::Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_window_1x2_24x24;
            this.twoColumnWindowsImg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.twoColumnWindowsImg.Location = new System.Drawing.Point(204, 49);
            this.twoColumnWindowsImg.Name = "twoColumnWindowsImg";
            this.twoColumnWindowsImg.Size = new System.Drawing.Size(24, 24);
            this.twoColumnWindowsImg.TabIndex = 11;
            this.twoColumnWindowsImg.TabStop = false;
            // 
            // twoRowWindowsImg
            // 
            this.twoRowWindowsImg.Image = global::Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_window_2x1_24x24;
            this.twoRowWindowsImg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.twoRowWindowsImg.Location = new System.Drawing.Point(90, 49);
            this.twoRowWindowsImg.Name = "twoRowWindowsImg";
            this.twoRowWindowsImg.Size = new System.Drawing.Size(24, 24);
            this.twoRowWindowsImg.TabIndex = 7;
            this.twoRowWindowsImg.TabStop = false;
            // 
            // twoColumnWindows
            // 
            this.twoColumnWindows.AutoSize = true;
            this.twoColumnWindows.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.twoColumnWindows.Location = new System.Drawing.Point(120, 47);
            this.twoColumnWindows.Name = "twoColumnWindows";
            this.twoColumnWindows.Size = new System.Drawing.Size(78, 17);
            this.twoColumnWindows.TabIndex = 3;
            this.twoColumnWindows.Text = "2 Windows";
            this.twoColumnWindows.UseVisualStyleBackColor = true;
            // 
            // threeWindows
            // 
            this.threeWindows.AutoSize = true;
            this.threeWindows.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.threeWindows.Location = new System.Drawing.Point(6, 77);
            this.threeWindows.Name = "threeWindows";
            this.threeWindows.Size = new System.Drawing.Size(78, 17);
            this.threeWindows.TabIndex = 2;
            this.threeWindows.Text = "3 Windows";
            this.threeWindows.UseVisualStyleBackColor = true;
            // 
            // threeWindowsImg
            // 
            this.threeWindowsImg.Image = global::Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_window_3x1_24124;
            this.threeWindowsImg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.threeWindowsImg.Location = new System.Drawing.Point(90, 79);
            this.threeWindowsImg.Name = "threeWindowsImg";
            this.threeWindowsImg.Size = new System.Drawing.Size(24, 24);
            this.threeWindowsImg.TabIndex = 9;
            this.threeWindowsImg.TabStop = false;
            // 
            // fourWindows
            // 
            this.fourWindows.AutoSize = true;
            this.fourWindows.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fourWindows.Location = new System.Drawing.Point(120, 77);
            this.fourWindows.Name = "fourWindows";
            this.fourWindows.Size = new System.Drawing.Size(78, 17);
            this.fourWindows.TabIndex = 4;
            this.fourWindows.Text = "4 Windows";
            this.fourWindows.UseVisualStyleBackColor = true;
            // 
            // fourWindowsImg
            // 
            this.fourWindowsImg.Image = global::Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_window_4x1_24x24;
            this.fourWindowsImg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fourWindowsImg.Location = new System.Drawing.Point(204, 79);
            this.fourWindowsImg.Name = "fourWindowsImg";
            this.fourWindowsImg.Size = new System.Drawing.Size(24, 24);
            this.fourWindowsImg.TabIndex = 13;
            this.fourWindowsImg.TabStop = false;
            // 
            // tabUnits
            // 
            this.tabUnits.BackColor = System.Drawing.Color.White;
            this.tabUnits.Controls.Add(this.displaySettingsGroup);
            this.tabUnits.Controls.Add(this.traceSetupGroup);
            this.tabUnits.Location = new System.Drawing.Point(4, 22);
            this.tabUnits.Name = "tabUnits";
            this.tabUnits.Padding = new System.Windows.Forms.Padding(3);
            this.tabUnits.Size = new System.Drawing.Size(241, 174);
            this.tabUnits.TabIndex = 2;
            this.tabUnits.Text = "Units";
            // 
            // displaySettingsGroup
            // 
            this.displaySettingsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.displaySettingsGroup.Controls.Add(this.displayPerDivision);
            this.displaySettingsGroup.Controls.Add(this.displayFullScale);
            this.displaySettingsGroup.Location = new System.Drawing.Point(7, 86);
            this.displaySettingsGroup.Name = "displaySettingsGroup";
            this.displaySettingsGroup.Size = new System.Drawing.Size(229, 73);
            this.displaySettingsGroup.TabIndex = 1;
            this.displaySettingsGroup.TabStop = false;
            this.displaySettingsGroup.Text = "Display Settings";
            // 
            // displayPerDivision
            // 
            this.displayPerDivision.AutoSize = true;
            this.displayPerDivision.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.displayPerDivision.Location = new System.Drawing.Point(6, 38);
            this.displayPerDivision.Name = "displayPerDivision";
            this.displayPerDivision.Size = new System.Drawing.Size(81, 17);
            this.displayPerDivision.TabIndex = 1;
            this.displayPerDivision.TabStop = true;
            this.displayPerDivision.Text = "Per Division";
            this.displayPerDivision.UseVisualStyleBackColor = true;
            // 
            // displayFullScale
            // 
            this.displayFullScale.AutoSize = true;
            this.displayFullScale.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.displayFullScale.Location = new System.Drawing.Point(6, 16);
            this.displayFullScale.Name = "displayFullScale";
            this.displayFullScale.Size = new System.Drawing.Size(71, 17);
            this.displayFullScale.TabIndex = 0;
            this.displayFullScale.TabStop = true;
            this.displayFullScale.Text = "Full Scale";
            this.displayFullScale.UseVisualStyleBackColor = true;
            // 
            // traceSetupGroup
            // 
            this.traceSetupGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.traceSetupGroup.Controls.Add(this.tracePerDivision);
            this.traceSetupGroup.Controls.Add(this.traceFullScale);
            this.traceSetupGroup.Location = new System.Drawing.Point(7, 6);
            this.traceSetupGroup.Name = "traceSetupGroup";
            this.traceSetupGroup.Size = new System.Drawing.Size(229, 70);
            this.traceSetupGroup.TabIndex = 0;
            this.traceSetupGroup.TabStop = false;
            this.traceSetupGroup.Text = "Trace Setup";
            // 
            // tracePerDivision
            // 
            this.tracePerDivision.AutoSize = true;
            this.tracePerDivision.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tracePerDivision.Location = new System.Drawing.Point(6, 38);
            this.tracePerDivision.Name = "tracePerDivision";
            this.tracePerDivision.Size = new System.Drawing.Size(81, 17);
            this.tracePerDivision.TabIndex = 1;
            this.tracePerDivision.TabStop = true;
            this.tracePerDivision.Text = "Per Division";
            this.tracePerDivision.UseVisualStyleBackColor = true;
            // 
            // traceFullScale
            // 
            this.traceFullScale.AutoSize = true;
            this.traceFullScale.Location = new System.Drawing.Point(6, 16);
            this.traceFullScale.Name = "traceFullScale";
            this.traceFullScale.Size = new System.Drawing.Size(71, 17);
            this.traceFullScale.TabIndex = 0;
            this.traceFullScale.TabStop = true;
            this.traceFullScale.Text = "Full Scale";
            this.traceFullScale.UseVisualStyleBackColor = true;
            // 
            // exitButton
            // 
            this.exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.exitButton.Location = new System.Drawing.Point(171, 206);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 25);
            this.exitButton.TabIndex = 2;
            this.exitButton.Text = "&Exit";
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.backButton.Location = new System.Drawing.Point(22, 206);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 25);
            this.backButton.TabIndex = 1;
            this.backButton.Text = "&Back";
            // 
            // ViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(269, 267);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.backButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = true;
            this.Name = "ViewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "View Setup";
            this.tabMain.ResumeLayout(false);
            this.tabDisplay.ResumeLayout(false);
            this.tabDisplay.PerformLayout();
            this.tabLayout.ResumeLayout(false);
            this.traceWindowsGroup.ResumeLayout(false);
            this.traceWindowsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oneWindowImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.twoColumnWindowsImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.twoRowWindowsImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.threeWindowsImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fourWindowsImg)).EndInit();
            this.tabUnits.ResumeLayout(false);
            this.displaySettingsGroup.ResumeLayout(false);
            this.displaySettingsGroup.PerformLayout();
            this.traceSetupGroup.ResumeLayout(false);
            this.traceSetupGroup.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
