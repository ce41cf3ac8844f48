/*
 * Dialog that lets the user step a trace threshold up or down in 0.1 increments between a minimum
 * and a maximum, pick a rising or falling slope, and drag the window by its body. The caller sets
 * Threshold, MinimumThreshold, MaximumThreshold, Slope, ColorSettings and, optionally,
 * SettingsCommands and TraceId before showing it, because the Load handler reads them to start the
 * business-layer session, render the values and apply colors. Every button click goes through one
 * handler that dispatches on the clicked control's Name. On closing, whether by Back, Exit or the
 * title bar close box, the current threshold and slope are sent back through SettingsCommands when
 * one is set. The window center is also saved as a percentage of the screen, and the Layout
 * handler reads it to place the form until the form is first shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Presentation.Scope.Trace
{
    /// <summary>
    /// Manual Threshold form
    /// </summary>
    public class ManualThresholdForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Step applied by each increase or decrease click. Because 0.1F is not exact in binary,
        /// repeated steps drift slightly, and the two-decimal display format hides the drift.
        /// </summary>
        private const float ThresholdIncrementDecrementAmount = 0.1F;
        /// <summary>
        /// Display format for finite values: 1234.5 renders as 1,234.50 when the current culture
        /// uses comma grouping and a period decimal point, and the separators follow the current
        /// culture.
        /// </summary>
        private const string ThresholdFormat = "#,##0.00";
        /// <summary>
        /// Text shown in a value box when the value is NaN, in place of a number.
        /// </summary>
        private const string NanRepresentation = "-----";
        /// <summary>
        /// Used by OnFormMouseMove, where the test applies to each axis, so X and Y must both move
        /// at least this many pixels.
        /// </summary>
        private const int AllowedPointOffset = 3; // Don't drag if the movement is less than this number
        private const int ButtonHorizontalSpacing = 15;

        // True if the thresholdForm is closing
        private bool formClosing;

        // Flag to indicate Dispose() has been called
        private bool disposed;

        // Holds the threshold 
        private ThresholdValue threshold;
        // Holds the minimum threshold
        private ThresholdValue minThreshold;
        // Holds the maximum threshold
        private ThresholdValue maxThreshold;
        // Holds the threshold slope
        private ThresholdSlope slope;
        // Holds the trace id
        private TraceId traceId;
        // Holds the commands class
        private IScopeBusinessSettingsCommands settingsCommands;

        // true if the mouse is down
        private bool dragging;
        // point where the down button has been pressed
        private Point pointClicked;
        // Required designer variable.
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label minSignalLabel;
        private System.Windows.Forms.Label minSignalValue;
        private System.Windows.Forms.Label thresholdLabel;
        private System.Windows.Forms.Label thresholdValue;
        private System.Windows.Forms.Label maxSignalValue;
        private System.Windows.Forms.Label maxSignalLabel;
        private System.Windows.Forms.GroupBox slopeGroup;
        private System.Windows.Forms.GroupBox thresholdGroup;
        private System.Windows.Forms.Button increaseThresholdButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button decreaseThresholdButton;
        /// <summary>
        /// Slope choice buttons. SetSelectedSlopeButton rebuilds their Selected state from the
        /// slope field, so exactly one of them is selected after it runs.
        /// </summary>
        private SelectedButton negativeButton;
        private SelectedButton positiveButton;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Arrow pictures drawn over a value box when that value is infinite. Each up/down pair
        /// shares one location (threshold at 88,42, min at 28,42, max at 150,42), and DisplayData
        /// shows at most one picture of each pair.
        /// </summary>
        private System.Windows.Forms.PictureBox negativeInfinityPic;
        private System.Windows.Forms.PictureBox positiveInfinityPic;
        private System.Windows.Forms.PictureBox minNegativeInfinityPic;
        private System.Windows.Forms.PictureBox minPositiveInfinityPic;
        private System.Windows.Forms.PictureBox maxPositiveInfinityPic;
        private System.Windows.Forms.PictureBox maxNegativeInfinityPic;
        private System.Windows.Forms.Button exitButton;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="showExit"/>
        public ManualThresholdForm(bool showExit)
        {
            // The wait cursor stays until OnFormLoad finishes and resets it to Default.
            this.Cursor = Cursors.WaitCursor;
            this.InitializeComponent();

            // With Exit shown, Back sits left and Exit right of the form's horizontal center, with
            // a 14-pixel gap between them. For example, with a Width of 346, Back (75 wide) starts
            // at 173 - 7 - 75 = 91 and Exit at 180. Otherwise Back alone is centered and Exit is
            // hidden.
            if (showExit)
            {
                this.backButton.Left = (this.Width / 2) - 7 - this.backButton.Width;
                this.exitButton.Left = (this.Width / 2) + 7;
            }
            else
            {
                this.backButton.Left = (this.Width / 2) - (this.backButton.Width / 2);
                this.exitButton.Visible = false;
            }
            
            // Set text for current locale
            this.SetLocalizedText();

            this.Icon = Dortatro.Scope.Presentation.Properties.Resources.TitleBar_ChannelSetupIcon;

            // Default values let loading and display work even if the caller assigns none of the
            // value properties; the setters replace these objects.
            this.threshold = new ThresholdValue();
            this.minThreshold = new ThresholdValue();
            this.maxThreshold = new ThresholdValue();
            this.slope = new ThresholdSlope();

            // Install event handlers
            this.Load += new System.EventHandler(this.OnFormLoad);
            // Mouse handlers on the form itself let the user drag the window from any spot not
            // covered by a child control.
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFormMouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnFormMouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnFormMouseMove);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            // OnFormLayout places the form from the saved center. The Shown handler detaches it,
            // so layout passes after the first show do not move the window back. Removing a newly
            // created delegate works because delegates compare equal by target and method.
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnFormLayout);
            this.Shown += (sender, e) => this.Layout -= new System.Windows.Forms.LayoutEventHandler(this.OnFormLayout);

            //Button click events
            this.backButton.Click += new EventHandler(this.ButtonClickHandler);
            // All six buttons share one handler, which tells them apart by Name.
            this.exitButton.Click += new EventHandler(this.ButtonClickHandler);
            this.increaseThresholdButton.Click += new EventHandler(this.ButtonClickHandler);
            this.decreaseThresholdButton.Click += new EventHandler(this.ButtonClickHandler);
            this.positiveButton.Click += new EventHandler(this.ButtonClickHandler);
            this.negativeButton.Click += new EventHandler(this.ButtonClickHandler);
        }

        /// <summary>
        /// ButtonClickHandler
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">click event information</param>
        private void ButtonClickHandler(object sender, EventArgs e)
        {
            // The wait cursor lasts for the duration of the action; if the default branch throws,
            // it is not reset.
            this.Cursor = Cursors.WaitCursor;
            // Dispatch is on the designer-assigned Name, so renaming a button in
            // InitializeComponent without updating these cases sends its clicks to the default
            // branch, which throws. The cast to Button also covers the two SelectedButton
            // instances.
            switch (((Button)sender).Name)
            {
                case "backButton":
                    // Back closes with OK. The formClosing check stops Close from being called
                    // again when OnFormClosing runs this branch for a title bar close.
                    this.DialogResult = DialogResult.OK;
                    if (!this.formClosing)
                    {
                        this.Close();
                    }

                    break;

                case "exitButton":
                    // Exit closes with Cancel. The caller can tell Back from Exit by the
                    // DialogResult, but OnFormClosing sends the threshold back in both cases.
                    this.DialogResult = DialogResult.Cancel;
                    if (!this.formClosing)
                    {
                        this.Close();
                    }
                    break;

                case "increaseThresholdButton":
                    // Increase and decrease stay within the min and max bounds and do nothing when
                    // a step would cross them.
                    this.IncreaseThreshold();
                    break;

                case "decreaseThresholdButton":
                    this.DecreaseThreshold();
                    break;

                case "positiveButton":
                    // The buttons are repainted only when the slope actually changes; clicking the
                    // slope that is already selected does nothing.
                    if (this.slope.Slope != ThresholdSlope.ThresholdSlopeType.Up)
                    {
                        this.slope.Slope = ThresholdSlope.ThresholdSlopeType.Up;
                        this.SetSelectedSlopeButton();
                    }

                    break;

                case "negativeButton":
                    if (this.slope.Slope != ThresholdSlope.ThresholdSlopeType.Down)
                    {
                        this.slope.Slope = ThresholdSlope.ThresholdSlopeType.Down;
                        this.SetSelectedSlopeButton();
                    }

                    break;

                default:
                    // Reached only for a sender whose Name matches no case.
                    throw new Exception("Invalid Button Name");
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Form Load
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">event information</param>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Only call StartManualThreshold if we're being called from the Scope portion of the app.
            if (settingsCommands != null)
            {
                // Passes the trace id to the business layer before the values are drawn. This is
                // skipped when no SettingsCommands was assigned, so TraceId matters only when both
                // are set.
                settingsCommands.StartManualThreshold(this.traceId); 
            }

            // Renders the min, threshold and max values the caller set before showing the form.
            this.DisplayData();
            this.SetFormColors();

            this.Font = CommonFont.GetDefaultFont();
            this.StartPosition = FormStartPosition.CenterScreen;
            // Slope buttons are set after SetFormColors because ResetSlopeButtons sets
            // UseVisualStyleBackColor to true on both slope buttons, overriding the value
            // SetFormColors gave them.
            this.SetSelectedSlopeButton();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// OnFormClosing
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">Event arguments</param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing from the red X at upper right
            if (this.DialogResult != DialogResult.OK && this.DialogResult != DialogResult.Cancel)
            {
                // Set flag so event is not processed twice
                this.formClosing = true;

                // Handle it as a back button click
                this.ButtonClickHandler(backButton, null);
            }
            
            // If we are part of the Scope app, then notify it that we've stopped threadholding this trace.
            if (settingsCommands != null)
            {
                // Ends the session started in OnFormLoad, then sends the current threshold and
                // slope for the trace; this runs for Back, Exit and the close box alike.
                settingsCommands.StopManualThreshold();
                settingsCommands.SetTraceThreshold(this.traceId, this.threshold, this.slope);
            }

            // Save the form location for next time
            double percentageX = Math.Round((double)((Location.X + this.Width / 2f) * 100f / Screen.GetBounds(this).Width), 4);
            // Both percentages store the form's center, not its corner, rounded to four decimals.
            // For example, Location.X 500 and Width 346 on a 1920-wide screen give (500 + 173) *
            // 100 / 1920 = 35.0521.
            double percentageY = Math.Round((double)((Location.Y + this.Height / 2f) * 100f / Screen.GetBounds(this).Height), 4);
            // OnFormLayout reads this value back under the same key string, so the two strings
            // must match.
            ScopeConfiguration.Instance.SetFormCenterLocationPercent("ManualThresholdForm", percentageX, percentageY);
        }

        /// <summary>
        /// OnFormLayout
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">Event Layout Parameters</param>
        private void OnFormLayout(object sender, LayoutEventArgs e)
        {
            // Calculate the default position for the top-left corner of the form
            double formX = Screen.GetBounds(this).Width / 2 - this.Width / 2; 
            // The default top-left centers the form on the screen. These expressions use integer
            // division, so odd sizes round down by up to a pixel.
            double formY = Screen.GetBounds(this).Height / 2 - this.Height / 2;

            double percentageX, percentageY;
            // A saved center replaces the default only when both percentages are non-negative.
            ScopeConfiguration.Instance.GetFormCenterLocationPercent("ManualThresholdForm", out percentageX, out percentageY);

            if (percentageX >= 0 && percentageY >= 0)
            {
                // Get the new top-left corner of the form
                formX = percentageX * Screen.GetBounds(this).Width / 100 - this.Width / 2; 
                // This is the inverse of the save in OnFormClosing: 35.0521 * 1920 / 100 - 173 =
                // 500.0003, which the int cast in SetBounds truncates back to 500.
                formY = percentageY * Screen.GetBounds(this).Height / 100 - this.Height / 2;
            }
            // BoundsSpecified.Location changes only the position and leaves the designed size as
            // it is.
            this.SetBounds((int)formX, (int)formY, this.Width, this.Height, BoundsSpecified.Location);
        }

        /// <summary>
        /// OnFormMouseDown
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">Event Mouse Args</param>
        private void OnFormMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Any mouse button starts a drag. The click point is kept in client coordinates as the
            // grab offset.
            this.Cursor = Cursors.NoMove2D;
            this.dragging = true;
            this.pointClicked = new Point(e.X, e.Y);
        }

        /// <summary>
        /// OnFormMouseUp
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">Event Mouse Args</param>
        private void OnFormMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.dragging = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// OnFormMouseMove
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">Event Mouse Args</param>
        private void OnFormMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Don't drag if we move by a small amount
            if ((Math.Abs(e.X - this.pointClicked.X) >= AllowedPointOffset) &&
                (Math.Abs(e.Y - this.pointClicked.Y) >= AllowedPointOffset))
            {
                // The test above needs both axes to move at least AllowedPointOffset pixels from
                // the grab point, so a purely horizontal or purely vertical motion never drags.
                // After each reposition the cursor's client position is back near pointClicked, so
                // every further step again needs that much movement on both axes.
                if (this.dragging)
                {
                    // The cursor's screen position minus the grab offset is where the client
                    // area's top-left corner must go.
                    Point location = this.PointToScreen(new Point(e.X, e.Y));
                    location.Offset(-this.pointClicked.X, -this.pointClicked.Y);
                    Point clientOrigin = this.PointToScreen(Point.Empty);
                    // Converts from the client origin to the window origin by the border and title
                    // bar size. For example, Location (100,100) with the client origin at screen
                    // (108,131) shifts the point by (-8,-31).
                    location.Offset(this.Location.X - clientOrigin.X, this.Location.Y - clientOrigin.Y);
                    this.Location = location;
                }
            }
        }

        /// <summary>
        /// Disposed flag
        /// </summary>
        public bool Disposed
        {
            // True once Dispose(bool) has completed on this instance.
            get
            {
                return this.disposed;
            }
        }

        /// <summary>
        /// Threshold property
        /// </summary>
        public ThresholdValue Threshold
        {
            get
            {
                return this.threshold;
            }

            set
            {
                // The value setters only store the value. The display changes only when
                // DisplayData runs, which OnFormLoad does, so set these before showing the form or
                // call DisplayData afterward.
                this.threshold = value;
            }
        }

        /// <summary>
        /// MinimumThreshold property
        /// </summary>
        public ThresholdValue MinimumThreshold
        {
            get
            {
                return this.minThreshold;
            }

            set
            {
                this.minThreshold = value;
            }
        }

        /// <summary>
        /// MaximumThreshold property
        /// </summary>
        public ThresholdValue MaximumThreshold
        {
            get
            {
                return this.maxThreshold;
            }

            set
            {
                this.maxThreshold = value;
            }
        }

        /// <summary>
        /// Slope property
        /// </summary>
        public ThresholdSlope Slope
        {
            get
            {
                return this.slope;
            }

            set
            {
                // Unlike the value setters, this setter repaints the slope buttons at once.
                this.Cursor = Cursors.WaitCursor;
                this.slope = value;
                this.SetSelectedSlopeButton();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// SettingsCommands property
        /// </summary>
        public IScopeBusinessSettingsCommands SettingsCommands
        {
            set
            {
                // Optional. When it is left null, OnFormLoad and OnFormClosing skip every
                // business-layer call.
                this.settingsCommands = value;
            }
        }

        /// <summary>
        /// ColorSettings property
        /// </summary>
        public ColorSettings ColorSettings { get; set; }

        /// <summary> 
        /// TraceId property 
        /// </summary> 
        public TraceId TraceId
        {
            set
            {
                // Used only in the business-layer calls, which run only when SettingsCommands is
                // set.
                this.traceId = value;
            }
        }

        /// <summary>
        /// SetLocalizedText
        /// </summary>
        private void SetLocalizedText()
        {
            // Resource strings overwrite the designer's default texts and, below, the tooltips
            // InitializeComponent assigned.
            this.Text = Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdFormText;
            this.minSignalLabel.Text = Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_MinSignalLabelText;
            this.maxSignalLabel.Text = Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_MaxSignalLabelText;
            this.thresholdLabel.Text = Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_ThresholdLabelText;
            this.slopeGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_SlopeGroupText;
            this.thresholdGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_ThresholdGroupText;
            this.backButton.Text = Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_BackButtonText;
            this.exitButton.Text = Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_ExitButtonText;

            // Tooltips for the controls
            toolTip.SetToolTip(this.minSignalValue, Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_MinSignalValueToolTip);
            toolTip.SetToolTip(this.maxSignalValue, Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_MaxSignalValueToolTip);
            toolTip.SetToolTip(this.thresholdValue, Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_ThresholdValueToolTip);
            toolTip.SetToolTip(this.positiveButton, Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_PositiveSlopeButtonToolTip);
            toolTip.SetToolTip(this.negativeButton, Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_NegativeSlopeButtonToolTip);
            toolTip.SetToolTip(this.decreaseThresholdButton, Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_DecreaseThresholdButtonToolTip);
            toolTip.SetToolTip(this.increaseThresholdButton, Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_IncreaseThresholdButtonToolTip);
            toolTip.SetToolTip(this.backButton, Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_BackButtonToolTip);
            toolTip.SetToolTip(this.exitButton, Dortatro.Scope.Presentation.Properties.Resources.ManualThresholdForm_ExitButtonToolTip);
        }

        private void IncreaseThreshold()
        {
            // Steps only when the result stays at or below the maximum. For example, 4.95 with a
            // max of 5.00 stays put, since 5.05 exceeds it. A NaN threshold or maximum makes the
            // test false, and a positive-infinity maximum never blocks.
            if ((this.threshold.Value + ThresholdIncrementDecrementAmount) <= this.maxThreshold.Value)
            {
                this.threshold.Value += ThresholdIncrementDecrementAmount;
                // The text is refreshed directly rather than through DisplayData, so the infinity
                // pictures keep their current visibility.
                this.thresholdValue.Text = this.threshold.Value.ToString(ThresholdFormat);
            }
        }

        private void DecreaseThreshold()
        {
            // Mirror of IncreaseThreshold against the minimum; a step that lands exactly on the
            // minimum is allowed.
            if ((this.threshold.Value - ThresholdIncrementDecrementAmount) >= this.minThreshold.Value)
            {
                this.threshold.Value -= ThresholdIncrementDecrementAmount;
                this.thresholdValue.Text = this.threshold.Value.ToString(ThresholdFormat);
            }
        }

        /// <summary>
        /// DisplayData
        /// </summary>
        public void DisplayData()
        {
            // Each of the three boxes first hides both of its infinity pictures, so an image from
            // an earlier call does not linger. Then positive or negative infinity blanks the text
            // and shows the matching arrow, NaN shows the dashes, and any finite value uses
            // ThresholdFormat.
            this.minNegativeInfinityPic.Visible = false;
            this.minPositiveInfinityPic.Visible = false;
            if (float.IsPositiveInfinity(this.minThreshold.Value))
            {
                this.minSignalValue.Text = string.Empty;
                this.minPositiveInfinityPic.Visible = true;
            }
            else if (float.IsNegativeInfinity(this.minThreshold.Value))
            {
                this.minSignalValue.Text = string.Empty;
                this.minNegativeInfinityPic.Visible = true;
            }
            else if (float.IsNaN(this.minThreshold.Value))
            {
                this.minSignalValue.Text = NanRepresentation;
            }
            else
            {
                this.minSignalValue.Text = this.minThreshold.Value.ToString(ThresholdFormat);
            }

            this.maxNegativeInfinityPic.Visible = false;
            this.maxPositiveInfinityPic.Visible = false;
            if (float.IsPositiveInfinity(this.maxThreshold.Value))
            {
                this.maxSignalValue.Text = string.Empty;
                this.maxPositiveInfinityPic.Visible = true;
            }
            else if (float.IsNegativeInfinity(this.maxThreshold.Value))
            {
                this.maxSignalValue.Text = string.Empty;
                this.maxNegativeInfinityPic.Visible = true;
            }
            else if (float.IsNaN(this.maxThreshold.Value))
            {
                this.maxSignalValue.Text = NanRepresentation;
            }
            else
            {
                this.maxSignalValue.Text = this.maxThreshold.Value.ToString(ThresholdFormat);
            }

            // The threshold box follows the same rules; IncreaseThreshold and DecreaseThreshold
            // later update only this box's text.
            this.positiveInfinityPic.Visible = false;
            this.negativeInfinityPic.Visible = false;
            if (float.IsPositiveInfinity(this.threshold.Value))
            {
                this.thresholdValue.Text = string.Empty;
                this.positiveInfinityPic.Visible = true;
            }
            else if (float.IsNegativeInfinity(this.threshold.Value))
            {
                this.thresholdValue.Text = string.Empty;
                this.negativeInfinityPic.Visible = true;
            }
            else if (float.IsNaN(this.threshold.Value))
            {
                this.thresholdValue.Text = NanRepresentation;
            }
            else
            {
                this.thresholdValue.Text = this.threshold.Value.ToString(ThresholdFormat);
            }
        }

        /// <summary>
        /// ResetSlopeButtons
        /// </summary>
        private void ResetSlopeButtons()
        {
            // Only SelectedButton children of the slope group are cleared; any other control added
            // there is left alone.
            foreach (Control control in slopeGroup.Controls)
            {
                if (control is SelectedButton)
                {
                    ((SelectedButton)control).Selected = false;
                    ((SelectedButton)control).UseVisualStyleBackColor = true;
                }
            }
        }

        /// <summary>
        /// SetSelectedSlopeButton
        /// </summary>
        private void SetSelectedSlopeButton()
        {
            this.ResetSlopeButtons();
            // Any slope value other than Up selects the negative button.
            if (this.slope.Slope == ThresholdSlope.ThresholdSlopeType.Up)
            {
                this.positiveButton.Selected = true;
            }
            else
            {
                this.negativeButton.Selected = true;
            }
        }

        /// <summary>
        /// Set the form colors
        /// </summary>
        private void SetFormColors()
        {
            // Without ColorSettings the designer colors remain, including the white form
            // background.
            if (this.ColorSettings != null)
            {
                this.BackColor = this.ColorSettings.FormBackColor;
                this.ForeColor = this.ColorSettings.FormForeColor;
                this.backButton.BackColor = this.ColorSettings.FormButtonBackColor;
                this.backButton.ForeColor = this.ColorSettings.FormButtonForeColor;
                this.backButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.exitButton.BackColor = this.ColorSettings.FormButtonBackColor;
                this.exitButton.ForeColor = this.ColorSettings.FormButtonForeColor;
                this.exitButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.positiveButton.BackColor = this.ColorSettings.FormButtonBackColor;
                this.positiveButton.ForeColor = this.ColorSettings.FormButtonForeColor;
                this.positiveButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.negativeButton.BackColor = this.ColorSettings.FormButtonBackColor;
                this.negativeButton.ForeColor = this.ColorSettings.FormButtonForeColor;
                this.negativeButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.increaseThresholdButton.BackColor = this.ColorSettings.FormButtonBackColor;
                this.increaseThresholdButton.ForeColor = this.ColorSettings.FormButtonForeColor;
                this.increaseThresholdButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.decreaseThresholdButton.BackColor = this.ColorSettings.FormButtonBackColor;
                this.decreaseThresholdButton.ForeColor = this.ColorSettings.FormButtonForeColor;
                this.decreaseThresholdButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// True if disposed.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Event handlers are detached only on explicit disposal and only when the designer
            // container exists, which the constructor's call to InitializeComponent always
            // creates.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    this.Load -= new System.EventHandler(this.OnFormLoad);
                    this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
                    this.Layout -= new System.Windows.Forms.LayoutEventHandler(this.OnFormLayout);
                    this.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnFormMouseDown);
                    this.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.OnFormMouseUp);
                    this.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.OnFormMouseMove);

                    //Button click events
                    this.backButton.Click -= new EventHandler(this.ButtonClickHandler);
                    this.exitButton.Click -= new EventHandler(this.ButtonClickHandler);
                    this.increaseThresholdButton.Click -= new EventHandler(this.ButtonClickHandler);
                    this.decreaseThresholdButton.Click -= new EventHandler(this.ButtonClickHandler);
                    this.positiveButton.Click -= new EventHandler(this.ButtonClickHandler);
                    this.negativeButton.Click -= new EventHandler(this.ButtonClickHandler);
                }
            }

            base.Dispose(disposing);
            // Set after the base class finishes, so Disposed reports true only once disposal has
            // run to completion.
            this.disposed = true;
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualThresholdForm));
            this.thresholdGroup = new System.Windows.Forms.GroupBox();
            this.maxPositiveInfinityPic = new System.Windows.Forms.PictureBox();
            this.maxNegativeInfinityPic = new System.Windows.Forms.PictureBox();
            this.minPositiveInfinityPic = new System.Windows.Forms.PictureBox();
            this.minNegativeInfinityPic = new System.Windows.Forms.PictureBox();
            this.maxSignalValue = new System.Windows.Forms.Label();
            this.maxSignalLabel = new System.Windows.Forms.Label();
            this.thresholdLabel = new System.Windows.Forms.Label();
            this.minSignalValue = new System.Windows.Forms.Label();
            this.minSignalLabel = new System.Windows.Forms.Label();
            this.positiveInfinityPic = new System.Windows.Forms.PictureBox();
            this.negativeInfinityPic = new System.Windows.Forms.PictureBox();
            this.thresholdValue = new System.Windows.Forms.Label();
            this.increaseThresholdButton = new System.Windows.Forms.Button();
            this.decreaseThresholdButton = new System.Windows.Forms.Button();
            this.slopeGroup = new System.Windows.Forms.GroupBox();
            this.positiveButton = new SelectedButton();
            this.negativeButton = new SelectedButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.backButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.thresholdGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxPositiveInfinityPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxNegativeInfinityPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minPositiveInfinityPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minNegativeInfinityPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positiveInfinityPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.negativeInfinityPic)).BeginInit();
            this.slopeGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // thresholdGroup
            // 
            this.thresholdGroup.Controls.Add(this.maxPositiveInfinityPic);
            this.thresholdGroup.Controls.Add(this.maxNegativeInfinityPic);
            this.thresholdGroup.Controls.Add(this.minPositiveInfinityPic);
            this.thresholdGroup.Controls.Add(this.minNegativeInfinityPic);
            this.thresholdGroup.Controls.Add(this.maxSignalValue);
            this.thresholdGroup.Controls.Add(this.maxSignalLabel);
            this.thresholdGroup.Controls.Add(this.thresholdLabel);
            this.thresholdGroup.Controls.Add(this.minSignalValue);
            this.thresholdGroup.Controls.Add(this.minSignalLabel);
            this.thresholdGroup.Controls.Add(this.positiveInfinityPic);
            this.thresholdGroup.Controls.Add(this.negativeInfinityPic);
            this.thresholdGroup.Controls.Add(this.thresholdValue);
            this.thresholdGroup.Controls.Add(this.increaseThresholdButton);
            this.thresholdGroup.Controls.Add(this.decreaseThresholdButton);
            this.thresholdGroup.Location = new System.Drawing.Point(5, 12);
            this.thresholdGroup.Name = "thresholdGroup";
            this.thresholdGroup.Size = new System.Drawing.Size(200, 128);
            this.thresholdGroup.TabIndex = 67;
            this.thresholdGroup.TabStop = false;
            this.thresholdGroup.Text = "Manual Threshold Values";
            // 
            // maxPositiveInfinityPic
            // 
            this.maxPositiveInfinityPic.BackColor = System.Drawing.SystemColors.Info;
            this.maxPositiveInfinityPic.Image = Dortatro.Scope.Presentation.Properties.Resources.Keyboard_bw_arrow_up;
            this.maxPositiveInfinityPic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.maxPositiveInfinityPic.Location = new System.Drawing.Point(150, 42);
            this.maxPositiveInfinityPic.Name = "maxPositiveInfinityPic";
            this.maxPositiveInfinityPic.Size = new System.Drawing.Size(25, 22);
            this.maxPositiveInfinityPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.maxPositiveInfinityPic.TabIndex = 17;
            this.maxPositiveInfinityPic.TabStop = false;
            this.maxPositiveInfinityPic.Visible = false;
            // 
            // maxNegativeInfinityPic
            // 
            this.maxNegativeInfinityPic.BackColor = System.Drawing.SystemColors.Info;
            this.maxNegativeInfinityPic.Image = Dortatro.Scope.Presentation.Properties.Resources.Keyboard_bw_arrow_down;
            this.maxNegativeInfinityPic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.maxNegativeInfinityPic.Location = new System.Drawing.Point(150, 42);
            this.maxNegativeInfinityPic.Name = "maxNegativeInfinityPic";
            this.maxNegativeInfinityPic.Size = new System.Drawing.Size(25, 22);
            this.maxNegativeInfinityPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.maxNegativeInfinityPic.TabIndex = 16;
            this.maxNegativeInfinityPic.TabStop = false;
            this.maxNegativeInfinityPic.Visible = false;
            // 
            // minPositiveInfinityPic
            // 
            this.minPositiveInfinityPic.BackColor = System.Drawing.SystemColors.Info;
            this.minPositiveInfinityPic.Image = Dortatro.Scope.Presentation.Properties.Resources.Keyboard_bw_arrow_up;
            this.minPositiveInfinityPic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.minPositiveInfinityPic.Location = new System.Drawing.Point(28, 42);
            this.minPositiveInfinityPic.Name = "minPositiveInfinityPic";
            this.minPositiveInfinityPic.Size = new System.Drawing.Size(25, 22);
            this.minPositiveInfinityPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.minPositiveInfinityPic.TabIndex = 15;
            this.minPositiveInfinityPic.TabStop = false;
            this.minPositiveInfinityPic.Visible = false;
            // 
            // minNegativeInfinityPic
            // 
            this.minNegativeInfinityPic.BackColor = System.Drawing.SystemColors.Info;
            this.minNegativeInfinityPic.Image = Dortatro.Scope.Presentation.Properties.Resources.Keyboard_bw_arrow_down;
            this.minNegativeInfinityPic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.minNegativeInfinityPic.Location = new System.Drawing.Point(28, 42);
            this.minNegativeInfinityPic.Name = "minNegativeInfinityPic";
            this.minNegativeInfinityPic.Size = new System.Drawing.Size(25, 22);
            this.minNegativeInfinityPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.minNegativeInfinityPic.TabIndex = 14;
            this.minNegativeInfinityPic.TabStop = false;
            this.minNegativeInfinityPic.Visible = false;
            // 
            // maxSignalValue
            // 
            this.maxSignalValue.BackColor = System.Drawing.SystemColors.Info;
            this.maxSignalValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.maxSignalValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.maxSignalValue.Location = new System.Drawing.Point(134, 41);
            this.maxSignalValue.Name = "maxSignalValue";
            this.maxSignalValue.Size = new System.Drawing.Size(56, 25);
            this.maxSignalValue.TabIndex = 5;
            this.maxSignalValue.Text = "---";
            this.maxSignalValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.maxSignalValue, "Maximum signal value");
            // 
            // maxSignalLabel
            // 
            this.maxSignalLabel.AutoSize = true;
            this.maxSignalLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.maxSignalLabel.Location = new System.Drawing.Point(133, 20);
            this.maxSignalLabel.Name = "maxSignalLabel";
            this.maxSignalLabel.Size = new System.Drawing.Size(59, 13);
            this.maxSignalLabel.TabIndex = 4;
            this.maxSignalLabel.Text = "Max Signal";
            // 
            // thresholdLabel
            // 
            this.thresholdLabel.AutoSize = true;
            this.thresholdLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.thresholdLabel.Location = new System.Drawing.Point(73, 20);
            this.thresholdLabel.Name = "thresholdLabel";
            this.thresholdLabel.Size = new System.Drawing.Size(54, 13);
            this.thresholdLabel.TabIndex = 2;
            this.thresholdLabel.Text = "Threshold";
            // 
            // minSignalValue
            // 
            this.minSignalValue.BackColor = System.Drawing.SystemColors.Info;
            this.minSignalValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.minSignalValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.minSignalValue.Location = new System.Drawing.Point(12, 41);
            this.minSignalValue.Name = "minSignalValue";
            this.minSignalValue.Size = new System.Drawing.Size(56, 25);
            this.minSignalValue.TabIndex = 1;
            this.minSignalValue.Text = "---";
            this.minSignalValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.minSignalValue, "Minimum signal value");
            // 
            // minSignalLabel
            // 
            this.minSignalLabel.AutoSize = true;
            this.minSignalLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.minSignalLabel.Location = new System.Drawing.Point(12, 20);
            this.minSignalLabel.Name = "minSignalLabel";
            this.minSignalLabel.Size = new System.Drawing.Size(56, 13);
            this.minSignalLabel.TabIndex = 0;
            this.minSignalLabel.Text = "Min Signal";
            // 
            // positiveInfinityPic
            // 
            this.positiveInfinityPic.BackColor = System.Drawing.SystemColors.Control;
            this.positiveInfinityPic.Image = Dortatro.Scope.Presentation.Properties.Resources.Keyboard_bw_arrow_up;
            this.positiveInfinityPic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.positiveInfinityPic.Location = new System.Drawing.Point(88, 42);
            this.positiveInfinityPic.Name = "positiveInfinityPic";
            this.positiveInfinityPic.Size = new System.Drawing.Size(25, 22);
            this.positiveInfinityPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.positiveInfinityPic.TabIndex = 13;
            this.positiveInfinityPic.TabStop = false;
            this.positiveInfinityPic.Visible = false;
            // 
            // negativeInfinityPic
            // 
            this.negativeInfinityPic.BackColor = System.Drawing.SystemColors.Control;
            this.negativeInfinityPic.Image = Dortatro.Scope.Presentation.Properties.Resources.Keyboard_bw_arrow_down;
            this.negativeInfinityPic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.negativeInfinityPic.Location = new System.Drawing.Point(88, 42);
            this.negativeInfinityPic.Name = "negativeInfinityPic";
            this.negativeInfinityPic.Size = new System.Drawing.Size(25, 22);
            this.negativeInfinityPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.negativeInfinityPic.TabIndex = 11;
            this.negativeInfinityPic.TabStop = false;
            this.negativeInfinityPic.Visible = false;
            // 
            // thresholdValue
            // 
            this.thresholdValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.thresholdValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.thresholdValue.Location = new System.Drawing.Point(72, 41);
            this.thresholdValue.Name = "thresholdValue";
            this.thresholdValue.Size = new System.Drawing.Size(56, 25);
            this.thresholdValue.TabIndex = 3;
            this.thresholdValue.Text = "---";
            this.thresholdValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.thresholdValue, "Adjustable threshold value");
            // 
            // increaseThresholdButton
            // 
            this.increaseThresholdButton.Image = ((System.Drawing.Image)(resources.GetObject("increaseThresholdButton.Image")));
            this.increaseThresholdButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.increaseThresholdButton.Location = new System.Drawing.Point(142, 72);
            this.increaseThresholdButton.Name = "increaseThresholdButton";
            this.increaseThresholdButton.Size = new System.Drawing.Size(40, 40);
            this.increaseThresholdButton.TabIndex = 4;
            this.toolTip.SetToolTip(this.increaseThresholdButton, "Increase the threshold value");
            this.increaseThresholdButton.UseVisualStyleBackColor = true;
            // 
            // decreaseThresholdButton
            // 
            this.decreaseThresholdButton.Image = ((System.Drawing.Image)(resources.GetObject("decreaseThresholdButton.Image")));
            this.decreaseThresholdButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.decreaseThresholdButton.Location = new System.Drawing.Point(20, 72);
            this.decreaseThresholdButton.Name = "decreaseThresholdButton";
            this.decreaseThresholdButton.Size = new System.Drawing.Size(40, 40);
            this.decreaseThresholdButton.TabIndex = 3;
            this.toolTip.SetToolTip(this.decreaseThresholdButton, "Decrease the threshold value");
            this.decreaseThresholdButton.UseVisualStyleBackColor = true;
            // 
            // slopeGroup
            // 
            this.slopeGroup.Controls.Add(this.positiveButton);
            this.slopeGroup.Controls.Add(this.negativeButton);
            this.slopeGroup.Location = new System.Drawing.Point(210, 12);
            this.slopeGroup.Name = "slopeGroup";
            this.slopeGroup.Size = new System.Drawing.Size(114, 80);
            this.slopeGroup.TabIndex = 6;
            this.slopeGroup.TabStop = false;
            this.slopeGroup.Text = "Slope";
            // 
            // positiveButton
            // 
            this.positiveButton.BackColor = System.Drawing.SystemColors.Control;
            this.positiveButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.positiveButton.Image = Dortatro.Scope.Presentation.Properties.Resources.SCOPE_ICON_CH_SLOPE_POSITIVE;
            this.positiveButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.positiveButton.Location = new System.Drawing.Point(6, 19);
            this.positiveButton.Name = "positiveButton";
            this.positiveButton.Selected = false;
            this.positiveButton.Size = new System.Drawing.Size(100, 23);
            this.positiveButton.TabIndex = 5;
            this.toolTip.SetToolTip(this.positiveButton, "Select positive slope");
            this.positiveButton.UseVisualStyleBackColor = true;
            // 
            // negativeButton
            // 
            this.negativeButton.BackColor = System.Drawing.SystemColors.Control;
            this.negativeButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.negativeButton.Image = Dortatro.Scope.Presentation.Properties.Resources.SCOPE_ICON_CH_SLOPE_NEGATIVE;
            this.negativeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.negativeButton.Location = new System.Drawing.Point(6, 48);
            this.negativeButton.Name = "negativeButton";
            this.negativeButton.Selected = false;
            this.negativeButton.Size = new System.Drawing.Size(100, 23);
            this.negativeButton.TabIndex = 6;
            this.toolTip.SetToolTip(this.negativeButton, "Select negative slope");
            this.negativeButton.UseVisualStyleBackColor = true;
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.backButton.Location = new System.Drawing.Point(98, 155);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 25);
            this.backButton.TabIndex = 1;
            this.backButton.Text = "&Back";
            this.backButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.backButton, "Closes the form");
            this.backButton.UseVisualStyleBackColor = true;
            // 
            // exitButton
            // 
            this.exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.exitButton.Location = new System.Drawing.Point(199, 155);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 25);
            this.exitButton.TabIndex = 2;
            this.exitButton.Text = "Exit";
            this.exitButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.exitButton, "Exits the Form");
            this.exitButton.UseVisualStyleBackColor = true;
            // 
            // ManualThresholdForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(330, 195);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.slopeGroup);
            this.Controls.Add(this.thresholdGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = true;
            this.Name = "ManualThresholdForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manual Threshold Select";
            this.thresholdGroup.ResumeLayout(false);
            this.thresholdGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxPositiveInfinityPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxNegativeInfinityPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minPositiveInfinityPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minNegativeInfinityPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positiveInfinityPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.negativeInfinityPic)).EndInit();
            this.slopeGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
