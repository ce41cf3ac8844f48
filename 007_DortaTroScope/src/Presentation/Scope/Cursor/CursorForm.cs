/*
 * Shows one group per scope cursor, each with a value label and a PercentageScrollBar, plus a
 * show/hide button and an OK button. When the form loads, it builds these controls from
 * ScopeSettings, stacks them vertically and sizes the form to fit. Scroll events turn into
 * SetCursorPosition calls on SettingsCommands, and the labels are reformatted through
 * PlaybackCommands and the sweep settings. The show button toggles CursorEnabled for all cursors.
 * The form's center is saved as a screen percentage when it closes and restored during layout
 * before it is first shown. ScopeSettings must be set before the form loads, because loading reads
 * its cursor list.
 */
namespace Dortatro.Scope.Presentation.Scope.Cursor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using Dortatro.Scope.Business.Interfaces;
    using Dortatro.Scope.Common.Library;
    using Dortatro.Scope.Presentation.Interfaces;
    using Dortatro.Scope.Presentation.Properties;

    /// <summary>
    /// Displays a cursor form.
    /// </summary>
    public class CursorForm : Form
    {
        #region Constants

        /// <summary>
        /// Vertical gap, in pixels, between the summed cursor group heights and the top of both
        /// buttons.
        /// </summary>
        private const int LargeControlSpace = 26;

        /// <summary>
        /// Fixed height of each cursor group; ShowCursorGroup stacks groups at this height plus an
        /// 8 px gap.
        /// </summary>
        private const int CursorGroupHeight = 81;

        private const int CursorGroupX = 10;

        private const int CursorGroupY = 5;

        private const int CursorGroupWidth = 335;

        /// <summary>
        /// Minimum pointer travel, in pixels on each axis, from the press point before a drag moves
        /// the form.
        /// </summary>
        private const int AllowedPointOffset = 3;

        #endregion

        #region Fields

        /// <summary>
        /// Set by OnFormClosing so that the back-button path does not call Close again while the
        /// form is already closing.
        /// </summary>
        private bool formClosing;

        /// <summary>
        /// Raised while UpdateScrollBarValues writes bar values, so any Scroll event fired by those
        /// writes is ignored by the scroll handler.
        /// </summary>
        private bool settingScrollBarValue;

        private ScopeSettings scopeSettings;

        private GroupBox[] cursorGroups;

        private Label[] cursorPositionValues;

        private PercentageScrollBar[] cursorPositions;

        /// <summary>
        /// True between a mouse press and release on the form background; OnFormMouseMove only
        /// moves the form while it is set.
        /// </summary>
        private bool dragging = false;

        /// <summary>
        /// Client coordinates of the mouse press, kept so that point stays under the pointer while
        /// dragging.
        /// </summary>
        private Point pointClicked;

        private IContainer components;

        private Button backButton;

        private ToolTip toolTip;

        private Button showButton;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CursorForm"/> class.
        /// </summary>
        public CursorForm()
        {
            // Default graph width of 632 becomes the scroll bar range in SetupScrollBars; a width
            // of 0 disables scroll handling and scroll bar setup.
            this.GraphSize = new Size(632, 446);
            this.Waveforms = null;
            this.DisplayData = true;
            this.ShowButtonState = false;
            this.ShowButtonText = string.Empty;
            this.HideButtonText = string.Empty;
            this.Disposed = false;

            // The wait cursor stays until OnFormLoad finishes building the cursor groups.
            this.Cursor = Cursors.WaitCursor;
            this.InitializeComponent();
            // Must run after InitializeComponent, because it writes to the buttons and the tooltip
            // created there.
            this.SetLocalizedText();
            this.Icon = Resources.TitleBar_CursorIcon;
            this.DoubleBuffered = true;
            this.Load += this.OnFormLoad;
            this.FormClosing += this.OnFormClosing;
            this.Layout += this.OnFormLayout;
            // The layout handler is removed once the form is shown, so the saved position is
            // applied only during the layout passes before the first display.
            this.Shown += (sender, e) => this.Layout -= this.OnFormLayout;
            this.MouseDown += this.OnFormMouseDown;
            this.MouseUp += this.OnFormMouseUp;
            this.MouseMove += this.OnFormMouseMove;

            this.backButton.Click += this.ButtonClickHandler;
            this.showButton.Click += this.ButtonClickHandler;
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles both buttons, switching on the control Name, which must match the names set in
        /// InitializeComponent; any other name throws.
        /// </summary>
        private void ButtonClickHandler(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            switch (((Button)sender).Name)
            {
                case "backButton":
                    // Setting OK here also tells OnFormClosing that the close came from this
                    // button, so it does not call this handler again.
                    this.DialogResult = DialogResult.OK;
                    // When OnFormClosing calls this handler, the form is already closing, so Close
                    // is skipped to avoid a nested close.
                    if (!this.formClosing)
                    {
                        this.Close();
                    }

                    break;
                case "showButton":
                    this.ShowButtonState = !this.ShowButtonState;
                    if (this.ShowButtonState)
                    {
                        this.showButton.Text = this.HideButtonText;
                    }
                    else
                    {
                        this.showButton.Text = this.ShowButtonText;
                    }

                    // Nothing is sent and no group changes when there are no cursors or no command
                    // sink, but the button text and state still toggle.
                    if (this.scopeSettings.Cursors != null && this.scopeSettings.Cursors.Count > 0 && this.SettingsCommands != null)
                    {
                        CursorEnabled cursorEnabled = new CursorEnabled(this.ShowButtonState);
                        this.SettingsCommands.SetCursorEnabled(cursorEnabled);

                        // Every group follows the toggle here, whatever each cursor's
                        // IsModifiablePosition is; SetCursorGroupsEnabledState applies that flag
                        // instead.
                        foreach (GroupBox groupBox in this.cursorGroups)
                        {
                            groupBox.Enabled = this.ShowButtonState;
                        }
                    }

                    break;
                default:
                    throw new Exception("Invalid Button Name");
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Turns a scroll action on one cursor's bar into a relative move of that cursor, using the
        /// bar's CurrentValue as the step.
        /// </summary>
        private void PercentageHorizontalScrollBarHandler(object sender, EventArgs e)
        {
            var scrollBar = (PercentageScrollBar)sender;
            if (!this.settingScrollBarValue && this.scopeSettings.Cursors != null)
            {
                if (this.GraphSize.Width != 0)
                {
                    // Bar names come from SetupForm as "cursorPosition" plus a 1-based number;
                    // only the last character is treated as that number, so this check and parse
                    // hold only for cursors 1 to 9.
                    if (((PercentageScrollBar)sender).Name.Substring(0, ((PercentageScrollBar)sender).Name.Length - 1) != "cursorPosition")
                    {
                        throw new Exception("Invalid PercentageScrollBar Name");
                    }

                    // For example, "cursorPosition2" gives the digit 2 and index 1.
                    int index = int.Parse(((PercentageScrollBar)sender).Name.Substring(((PercentageScrollBar)sender).Name.Length - 1, 1)) - 1;

                    double value = this.cursorPositions[index].CurrentValue;

                    // first move, set the reference value to what vision currently has
                    if (value == 0 && this.cursorPositions[index].Value == 0)
                    {
                        // Resets the stored position to zero and refreshes the labels before the
                        // step below is applied.
                        CursorPosition cursorPosition = new CursorPosition(0.0);
                        if (this.SettingsCommands != null)
                        {
                            this.SettingsCommands.SetCursorPosition(this.scopeSettings.Cursors[index].Id, cursorPosition);
                        }

                        this.UpdateCursorPosition();
                    }

                    // A decrement subtracts the step, an increment adds it, and any other action
                    // type leaves the cursor where it is.
                    if (scrollBar.ActionType == PercentageScrollBar.ChangeType.Decrement)
                    {
                        // Subtract value
                        this.MoveCursorPosition(index, -value);
                    }
                    else if (scrollBar.ActionType == PercentageScrollBar.ChangeType.Increment)
                    {
                        // Add value
                        this.MoveCursorPosition(index, value);
                    }

                    // Blocks the UI thread for 10 ms after each handled scroll event, which limits
                    // how quickly repeated scroll events are processed.
                    Thread.Sleep(10);
                }
            }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // SetupForm creates the per-cursor controls and must come before ShowCursorGroup,
            // which positions them and sizes the form.
            this.SetupForm();
            this.ShowCursorGroup();
            this.Font = CommonFont.GetDefaultFont();
            this.StartPosition = FormStartPosition.CenterScreen;
            this.SetFormColors();
            this.Cursor = Cursors.Default;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // A close that did not come from the OK button, such as the title bar close box, is
            // routed through the back-button handler so DialogResult still ends as OK.
            if (this.DialogResult != DialogResult.OK)
            {
                this.formClosing = true;
                this.ButtonClickHandler(this.backButton, null);
            }

            // save location
            double newLocationX = Math.Round(((this.Location.X + (this.Width / 2.0f)) * 100f) / Screen.GetBounds(this).Width, 4);
            // Stores the window center as a percentage of the screen, rounded to 4 decimals. For
            // example, X 800 and width 360 on a 1920 px screen give (800 + 180) * 100 / 1920 =
            // 51.0417.
            double newLocationY = Math.Round(((this.Location.Y + (this.Height / 2.0f)) * 100f) / Screen.GetBounds(this).Height, 4);
            // OnFormLayout reads this value back under the same "CursorForm" key.
            ScopeConfiguration.Instance.SetFormCenterLocationPercent("CursorForm", newLocationX, newLocationY);
        }

        /// <summary>
        /// Places the form from the saved center percentage; if no usable value is stored, it
        /// centers the form on the screen.
        /// </summary>
        private void OnFormLayout(object sender, LayoutEventArgs e)
        {
            // Restore window position from percentage format
            int x = (Screen.GetBounds(this).Width / 2) - (this.Width / 2);
            int y = (Screen.GetBounds(this).Height / 2) - (this.Height / 2);
            ScopeConfiguration.Instance.GetFormCenterLocationPercent("CursorForm", out double percentageX, out double percentageY);
            
            // The saved center is used only when both percentages are non-negative; otherwise the
            // screen-centered x and y computed above remain.
            if (percentageX >= 0 && percentageY >= 0)
            {
                // This reverses the saved value. For example, 51.0417 * 1920 / 100 - 180 gives
                // 800.0006, which becomes 800 after truncation.
                x = (int)((percentageX * Screen.GetBounds(this).Width / 100.0) - (this.Width / 2));
                y = (int)((percentageY * Screen.GetBounds(this).Height / 100.0) - (this.Height / 2));
            }

            this.SetBounds(x, y, this.Width, this.Height, BoundsSpecified.Location);
        }

        private void OnFormMouseDown(object sender, MouseEventArgs e)
        {
            // Any press on the form background starts a drag and shows the move cursor until the
            // button is released.
            this.Cursor = Cursors.NoMove2D;
            this.dragging = true;
            this.pointClicked = new Point(e.X, e.Y);
        }

        private void OnFormMouseUp(object sender, MouseEventArgs e)
        {
            this.dragging = false;
            this.Cursor = Cursors.Default;
        }

        private void OnFormMouseMove(object sender, MouseEventArgs e)
        {
            // Both the X and the Y distance from the press point must reach AllowedPointOffset, so
            // a purely horizontal or vertical move does not start the drag.
            if ((Math.Abs(e.X - this.pointClicked.X) >= AllowedPointOffset) && (Math.Abs(e.Y - this.pointClicked.Y) >= AllowedPointOffset))
            {
                if (this.dragging == true)
                {
                    // Get the current screen position of the mouse
                    Point pointMoveTo = this.PointToScreen(new Point(e.X, e.Y));
                    // Subtracting the press offset gives the screen position the client area's
                    // origin should have.
                    pointMoveTo.Offset(-this.pointClicked.X, -this.pointClicked.Y);
                    Point clientOrigin = this.PointToScreen(Point.Empty);
                    // Adding the gap between the window location and the client origin (border and
                    // title bar) converts that client position into a window location.
                    pointMoveTo.Offset(this.Location.X - clientOrigin.X, this.Location.Y - clientOrigin.Y);
                    this.Location = pointMoveTo;
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Sets the settings commands.
        /// </summary>
        public IScopeBusinessSettingsCommands SettingsCommands { private get; set; }

        /// <summary>
        /// Sets the playback commands.
        /// </summary>
        public IScopePresentationPlaybackCommands PlaybackCommands { private get; set; }

        /// <summary>
        /// Sets the scope settings.
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            // Copies the enabled flag and button text from the settings. The scroll bars and group
            // states are refreshed only once the form has loaded, because until then the control
            // arrays are null and the calls below do nothing.
            set
            {
                this.Cursor = Cursors.WaitCursor;
                this.scopeSettings = value;
                // With no cursors, the button state, text and scroll bars are left unchanged.
                if (this.scopeSettings.Cursors.Count > 0)
                {
                    this.ShowButtonState = this.scopeSettings.Cursors.AllEnabled.Value;
                    if (this.ShowButtonState)
                    {
                        this.showButton.Text = this.HideButtonText;
                    }
                    else
                    {
                        this.showButton.Text = this.ShowButtonText;
                    }

                    if (this.scopeSettings.Sweep != null)
                    {
                        if (this.GraphSize.Width != 0)
                        {
                            // Refreshes bar values and labels from the stored cursor positions,
                            // with Scroll handling suppressed.
                            this.UpdateScrollBarValues();
                        }
                    }

                    this.SetCursorGroupsEnabledState();
                }

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Gets or sets the color settings for the form.
        /// </summary>
        public ColorSettings ColorSettings { get; set; }

        /// <summary>
        /// A group is enabled only when every cursor is enabled and that cursor's position is
        /// modifiable. This relies on cursorGroups having one entry per cursor, in the same order.
        /// </summary>
        private void SetCursorGroupsEnabledState()
        {
            if (this.cursorGroups != null)
            {
                if (this.scopeSettings != null)
                {
                    for (int i = 0; i < this.cursorGroups.Length; i++)
                    {
                        this.cursorGroups[i].Enabled = this.scopeSettings.Cursors.AllEnabled.Value && this.scopeSettings.Cursors[i].IsModifiablePosition;
                    }
                }
            }
        }

        /// <summary>
        ///  Gets or sets the graph size.
        /// </summary>
        public Size GraphSize { private get; set; }

        /// <summary>
        /// Gets or sets the waveforms.
        /// </summary>
        public WaveformList Waveforms { private get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is disposed.
        /// </summary>
        public bool Disposed { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether data is displayed.
        /// </summary>
        public bool DisplayData { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the show button is pressed.
        /// </summary>
        public bool ShowButtonState { get; set; }

        /// <summary>
        /// Gets or sets the show button text.
        /// </summary>
        public string ShowButtonText { get; set; }

        /// <summary>
        /// Gets or sets the hide button text.
        /// </summary>
        public string HideButtonText { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Adds a signed step to cursor index + 1, which is 1-based, and sends the new absolute
        /// position. For example, a position of 2.5 and a step of -0.5 send 2.0.
        /// </summary>
        private void MoveCursorPosition(int index, double value)
        {
            if (this.scopeSettings.Cursors != null)
            {
                if (this.GraphSize.Width != 0)
                {
                    CursorId cursorId = new CursorId(index + 1);
                    var cursor = this.scopeSettings.Cursors[cursorId];
                    // The step is applied to the position held in scopeSettings, so the result
                    // depends on those settings being current.
                    CursorPosition cursorPosition = new CursorPosition(cursor.Position.Value + value);
                    if (this.SettingsCommands != null)
                    {
                        this.SettingsCommands.SetCursorPosition(cursor.Id, cursorPosition);
                    }
                }
            }
        }

        private void SetLocalizedText()
        {
            // The localized show text is copied into ShowButtonText so the toggle can switch
            // between it and HideButtonText.
            this.showButton.Text = Resources.CursorForm_ShowButtonText;
            this.HideButtonText = Resources.CursorForm_HideButtonText;
            this.ShowButtonText = this.showButton.Text;
            this.backButton.Text = Resources.CursorForm_BackButtonText;

            this.toolTip.SetToolTip(this.backButton, Resources.CursorForm_BackButtonToolTip);
            this.toolTip.SetToolTip(this.showButton, Resources.CursorForm_ShowButtonToolTip);
        }

        /// <summary>
        /// Builds the title as the scope type's name plus the cursor form title; an unknown scope
        /// type throws.
        /// </summary>
        private void SetTitle()
        {
            switch (this.scopeSettings.ScopeType)
            {
                case ScopeType.ScopeType_LabScope:
                    this.Text = Resources.FormTitle_LabScope + " - " + Resources.CursorFormTitle;
                    break;
                case ScopeType.ScopeType_IgnitionScope:
                    this.Text = Resources.FormTitle_IgnitionScope + " - " + Resources.CursorFormTitle;
                    break;
                case ScopeType.ScopeType_DigitalMeter:
                    this.Text = Resources.FormTitle_DigitalMeter + " - " + Resources.CursorFormTitle;
                    break;
                case ScopeType.ScopeType_GraphingMeter:
                    this.Text = Resources.FormTitle_GraphingMeter + " - " + Resources.CursorFormTitle;
                    break;
                default:
                    throw new Exception("Invalid Scope Type");
            }
        }

        /// <summary>
        /// Builds three parallel arrays with one group, label and scroll bar per cursor, all hidden
        /// until ShowCursorGroup places them.
        /// </summary>
        private void SetupForm()
        {
            this.cursorGroups = new GroupBox[this.scopeSettings.Cursors.Count];
            this.cursorPositionValues = new Label[this.scopeSettings.Cursors.Count];
            this.cursorPositions = new PercentageScrollBar[this.scopeSettings.Cursors.Count];
            for (int i = 0; i < this.scopeSettings.Cursors.Count; i++)
            {
                this.cursorGroups[i] = new GroupBox();
                this.cursorPositionValues[i] = new Label();
                this.cursorPositions[i] = new PercentageScrollBar();
                this.cursorGroups[i].Controls.Add(this.cursorPositionValues[i]);
                this.cursorGroups[i].Controls.Add(this.cursorPositions[i]);
                this.Controls.Add(this.cursorGroups[i]);
                // The 1-based number suffix is what the scroll handler parses back into an array
                // index.
                this.cursorGroups[i].Name = "cursorGroup" + (i + 1).ToString();
                // The "{0}" placeholder in the resource text is replaced with the cursor number,
                // for example "2".
                this.cursorGroups[i].Text = Resources.CursorForm_CursorGroupText.Replace("{0}", (i + 1).ToString());
                // This first enabled state uses only IsModifiablePosition; ShowCursorGroup later
                // applies SetCursorGroupsEnabledState.
                this.cursorGroups[i].Enabled = this.scopeSettings.Cursors[i].IsModifiablePosition;
                this.cursorPositionValues[i].Name = "cursorPositionValue" + (i + 1).ToString();
                // Placeholder text that stays visible until UpdateCursorPosition can format a real
                // value.
                this.cursorPositionValues[i].Text = "XXX.XX";
                this.cursorPositions[i].Name = "cursorPosition" + (i + 1).ToString();

                this.toolTip.SetToolTip(this.cursorPositions[i], Resources.CursorForm_ScrollBarToolTip);

                this.cursorGroups[i].Hide();

                this.cursorPositions[i].Scroll += this.PercentageHorizontalScrollBarHandler;
            }

            this.SetTitle();
        }

        /// <summary>
        /// Styles each bar and maps the graph width in pixels to its range, with the sweep duration
        /// in seconds as the full-scale value. It does nothing without a sweep or with a zero graph
        /// width.
        /// </summary>
        private void SetupScrollBars()
        {
            if (this.scopeSettings.Sweep != null)
            {
                if (this.GraphSize.Width != 0)
                {
                    if (this.cursorPositions != null)
                    {
                        foreach (PercentageScrollBar dscBar in this.cursorPositions)
                        {
                            dscBar.UseSystemTheme = false;
                            dscBar.HorizontalScrollImage = Resources.scroll_bars_lower_scroll_40x1;
                            dscBar.LeftArrowClickImage = Resources.scroll_bars_left_arrow_40x40_sel;
                            dscBar.LeftArrowImage = Resources.scroll_bars_left_arrow_40x40;
                            dscBar.RightArrowClickImage = Resources.scroll_bars_right_arrow_40x40_sel;
                            dscBar.RightArrowImage = Resources.scroll_bars_right_arrow_40x40;
                            dscBar.ThumbIdle = Resources.uni_nav_bar_large_button_70x40_up;
                            dscBar.FullScaleValue = this.scopeSettings.Sweep.Seconds;
                            dscBar.Minimum = 0;
                            dscBar.ActualMaximum = this.GraphSize.Width;
                            dscBar.LargeChange = 50;
                            // With the default 632 px graph size, the range is 0 to 632.
                            dscBar.Maximum = this.GraphSize.Width;
                            dscBar.ArrowSizePercent = 0.165;
                            dscBar.ThumbSizeMinimum = 48;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each label shows the cursor position formatted by the sweep, using a compression taken
        /// from the zoom factor and the current frame and buffer sizes, followed by the sweep
        /// units.
        /// </summary>
        private void UpdateCursorPosition()
        {
            if (this.cursorPositionValues != null)
            {
                // Without PlaybackCommands, the labels are not updated and keep their previous
                // text.
                if (this.PlaybackCommands != null)
                {
                    for (int i = 0; i < this.cursorPositionValues.Length; i++)
                    {
                        // set cursor position value text.
                        BufferPosition frameSize = this.PlaybackCommands.FrameSize;
                        BufferPosition bufferSize = this.PlaybackCommands.BufferSize;
                        double compression = this.scopeSettings.ZoomFactor.Compression(frameSize, bufferSize);
                        this.cursorPositionValues[i].Text = this.scopeSettings.Sweep.FormatCursorPosition(this.scopeSettings.Cursors[i].Position.Value, compression) + " " +
                            this.scopeSettings.Sweep.Units;
                    }
                }
            }
        }

        /// <summary>
        /// Copies stored cursor positions into the bars and relabels them, with
        /// settingScrollBarValue set so the scroll handler ignores Scroll events raised during the
        /// writes.
        /// </summary>
        private void UpdateScrollBarValues()
        {
            if (this.cursorPositionValues != null)
            {
                this.settingScrollBarValue = true;
                for (int i = 0; i < this.cursorPositionValues.Length; i++)
                {
                    this.cursorPositions[i].CurrentValue = this.scopeSettings.Cursors[i].Position.Value;
                }

                this.UpdateCursorPosition();

                this.settingScrollBarValue = false;
            }
        }

        /// <summary>
        /// Stacks the groups, then places the buttons below them and resizes the form. The scroll
        /// bars are set up last, after they have their final size.
        /// </summary>
        private void ShowCursorGroup()
        {
            int height = 0;

            for (int i = 0; i < this.scopeSettings.Cursors.Count; i++)
            {
                this.cursorGroups[i].Show();

                // set group size
                this.cursorGroups[i].Size = new Size(this.ClientSize.Width - 20, CursorGroupHeight);
                // Each group sits at 5 + i * (81 + 8); for example, the second group starts at y
                // 94.
                this.cursorGroups[i].Location = new Point(CursorGroupX, CursorGroupY + (i * (this.cursorGroups[i].Height + 8)));
                this.cursorPositionValues[i].Location = new Point(6, 40);
                this.cursorPositionValues[i].AutoSize = true;
                // The bar begins 10 px after the auto-sized label, whose width depends on the
                // "XXX.XX" placeholder.
                this.cursorPositions[i].Location = new Point(CursorGroupX + this.cursorPositionValues[i].Width + CursorGroupX, 27);
                this.cursorPositions[i].Size = new Size(this.ClientSize.Width - 20 - this.cursorPositionValues[i].Width - 45, 42);
            }

            // Sums group heights only, without the 5 px start or the 8 px gaps. Two cursors give
            // 162, which puts the buttons at y 188, 13 px below the last group's bottom at 175.
            for (int i = 0; i < this.cursorGroups.Length; i++)
            {
                height += this.cursorGroups[i].Height;
            }

            // set control sizes and locations

            this.showButton.Location = new Point(this.showButton.Location.X, height + LargeControlSpace);
            // Both buttons share one row, so their X positions from the designer are kept.
            this.backButton.Location = new Point(this.backButton.Location.X, height + LargeControlSpace);

            // set this size.
            this.ClientSize = new Size(this.ClientSize.Width, this.showButton.Bottom + this.showButton.Top - (this.cursorGroups.Length > 0 ? this.cursorGroups[this.cursorGroups.Length - 1].Bottom : 0));

            this.SetupScrollBars();
            if (this.scopeSettings.Sweep != null)
            {
                this.UpdateScrollBarValues();
            }

            // Runs last so the all-enabled and modifiable rules replace the states set during
            // SetupForm.
            this.SetCursorGroupsEnabledState();
        }

        /// <summary>
        /// Applies the theme colors only when ColorSettings was set before loading; otherwise the
        /// designer colors remain.
        /// </summary>
        private void SetFormColors()
        {
            if (this.ColorSettings != null)
            {
                // Set the back and fore color for tabs. (Form tab background should be same as form color)
                this.BackColor = this.ColorSettings.FormTabBackColor;
                this.ForeColor = this.ColorSettings.FormTabForeColor;

                // Set color for buttons
                this.backButton.BackColor = this.ColorSettings.FormButtonBackColor;
                this.backButton.ForeColor = this.ColorSettings.FormButtonForeColor;
                this.backButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.showButton.BackColor = this.ColorSettings.FormButtonBackColor;
                this.showButton.ForeColor = this.ColorSettings.FormButtonForeColor;
                this.showButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.toolTip.BackColor = this.ColorSettings.FormBackColor;
                this.toolTip.ForeColor = this.ColorSettings.FormForeColor;
            }
        }

        /// <summary>
        ///  Frees resources.
        /// </summary>
        /// <param name="disposing">If true, this object resources will be freed.</param>
        protected override void Dispose(bool disposing)
        {
            // Event handlers are removed only when disposing with a component container. Disposed
            // is set afterwards on every path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
                this.Load -= this.OnFormLoad;
                this.FormClosing -= this.OnFormClosing;
                this.Layout -= this.OnFormLayout;
                this.MouseDown -= this.OnFormMouseDown;
                this.MouseUp -= this.OnFormMouseUp;
                this.MouseMove -= this.OnFormMouseMove;
                this.backButton.Click -= this.ButtonClickHandler;
                this.showButton.Click -= this.ButtonClickHandler;
                if (this.cursorPositions != null)
                {
                    for (int i = 0; i < this.cursorPositions.Length; i++)
                    {
                        this.cursorPositions[i].Scroll -= this.PercentageHorizontalScrollBarHandler;
                    }
                }
            }

            base.Dispose(disposing);
            this.Disposed = true;
        }

        /// <summary>
        /// The button names set here are the strings that ButtonClickHandler matches. The designer
        /// texts are replaced by SetLocalizedText, and the size and position are replaced during
        /// load and layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.backButton = new Button();
            this.toolTip = new ToolTip(this.components);
            this.showButton = new Button();
            this.SuspendLayout();

            // backButton
            this.backButton.Anchor = AnchorStyles.Top;
            this.backButton.ImeMode = ImeMode.NoControl;
            this.backButton.Location = new Point(230, 67);
            this.backButton.Name = "backButton";
            this.backButton.Size = new Size(75, 25);
            this.backButton.TabIndex = 5;
            this.backButton.Text = "&OK";
            this.backButton.TextAlign = ContentAlignment.MiddleCenter;

            // showButton
            this.showButton.Anchor = AnchorStyles.Top;
            this.showButton.ImeMode = ImeMode.NoControl;
            this.showButton.Location = new Point(50, 67);
            this.showButton.Name = "showButton";
            this.showButton.Size = new Size(75, 25);
            this.showButton.TabIndex = 6;
            this.showButton.Text = "&Show";
            this.showButton.TextAlign = ContentAlignment.MiddleCenter;

            // CursorForm
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(359, 97);
            this.ControlBox = false;
            this.Controls.Add(this.showButton);
            this.Controls.Add(this.backButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = true;
            this.Name = "CursorForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cursors";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
