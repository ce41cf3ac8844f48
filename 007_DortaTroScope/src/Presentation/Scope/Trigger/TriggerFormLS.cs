/*
 * Lets the user edit the scope's selected trigger: source, mode and slope through groups of toggle
 * buttons, and level and delay through two PercentageScrollBar controls. The owner sets GraphSize,
 * ColorSettings and the command interfaces before assigning ScopeSettings, because that setter
 * sizes the scroll bars from graphSize and, on its first call only, builds the source buttons and
 * applies colours. User input never edits scopeSettings in this form; each change goes out through
 * settingsCommands, and the displayed state follows only when ScopeSettings is assigned again. On
 * closing, the form's centre is saved as a screen percentage, which Form_Layout reads back to
 * place the form until it is shown.
 */
using Dortatro.Scope.Common.Library;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Dortatro.Scope.Presentation.Scope.Trigger
{
    /// <summary>
    /// Back ends the dialog with DialogResult.OK and Exit with DialogResult.Cancel; closing the
    /// window any other way is routed through Back, and Exit is hidden unless the constructor
    /// received true.
    /// </summary>
    public class TriggerFormLS : Form
    {
        /// <summary>
        /// Minimum pixel distance, on X and on Y at once, between the pointer and the press point
        /// before a drag moves the form; a move along one axis alone does not move it.
        /// </summary>
        private const int AllowedPointOffset = 3;

        /// <summary>
        /// Set by Form_Closing before it routes a frame close through the Back case, so that case
        /// sets DialogResult without calling Close again from inside the closing event.
        /// </summary>
        private bool formClosing = false;
        /// <summary>
        /// Becomes true at the end of Dispose and is exposed through Disposed.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// True while UpdateScrollBarValues writes values into the bars; PercentageScrollBarHandler
        /// does nothing while it is set, so those writes are not sent back as trigger changes.
        /// </summary>
        private bool settingScrollBarValue = false;
        /// <summary>
        /// Guards the one-time setup in the ScopeSettings setter: the button reset, SetupForm and
        /// SetFormColors run only on the first assignment.
        /// </summary>
        private bool formLoaded = false;
        /// <summary>
        /// Chooses the bottom button layout in SetupForm: Back and Exit side by side, or Back alone
        /// and centred with Exit hidden.
        /// </summary>
        private bool showExit = false;

        /// <summary>
        /// Text of the selected source button; it is compared with each trigger's
        /// Source.ToString(), and a click on the button whose text matches it sends nothing.
        /// </summary>
        private string selectedSource = string.Empty;
        /// <summary>
        /// Tag strings of the selected mode and slope buttons, which SetupForm sets to the enum
        /// names; a click on the button already matching is ignored.
        /// </summary>
        private string selectedMode = string.Empty;
        private string selectedSlope = string.Empty;

        /// <summary>
        /// Receives every trigger change; when it is null, clicks and scrolls change nothing
        /// outside this form and UpdateTriggerSettings returns false.
        /// </summary>
        private Dortatro.Scope.Business.Interfaces.IScopeBusinessSettingsCommands settingsCommands;
        /// <summary>
        /// Supplies the frame and buffer sizes for the zoom compression used in the delay label;
        /// when null, the delay label is not rewritten.
        /// </summary>
        private Dortatro.Scope.Presentation.Interfaces.IScopePresentationPlaybackCommands playbackCommands;

        /// <summary>
        /// Assigned only through the ScopeSettings setter; the handlers and helpers read it without
        /// a null check, so they need that setter to have run.
        /// </summary>
        private Dortatro.Scope.Common.Library.ScopeSettings scopeSettings;
        /// <summary>
        /// Pixel size of the graph. SetupScrollBars uses Height for the level bar and Width for the
        /// delay bar, and rewrites Height to a multiple of ten. A zero Width makes the
        /// ScopeSettings setter skip its scroll bar and group refresh.
        /// </summary>
        private Size graphSize = new Size();

        /// <summary>
        /// Pixels meant between Back and Exit; it is halved with integer division on each side of
        /// the centre, so the actual gap is 14.
        /// </summary>
        private const int ButtonHorizontalSpacing = 15;
        /// <summary>
        /// Shown in place of a level value when the selected source is a cylinder.
        /// </summary>
        private const string Dashes = "----";

        /// <summary>
        /// Drag state: dragging is true between MouseDown and MouseUp, and pointClicked keeps the
        /// press point in client coordinates.
        /// </summary>
        private bool dragging;
        private Point pointClicked = new Point();

        /// <summary>
        /// Builds the controls, replaces the designer texts with resource strings and wires every
        /// event; the wait cursor set here stays until Form_Load resets it.
        /// </summary>
        public TriggerFormLS(bool showExit)
        {
            this.showExit = showExit;

            // Must come first: every later line in the constructor uses the controls it creates,
            // and SetLocalizedText overwrites the texts it sets.
            InitializeComponent();
            SetLocalizedText();
            Cursor = Cursors.WaitCursor;

            this.Icon = Dortatro.Scope.Presentation.Properties.Resources.TitleBar_TriggerSetupIcon;

            DoubleBuffered = true;

            Load += new System.EventHandler(Form_Load);
            FormClosing += new FormClosingEventHandler(Form_Closing);
            Layout += new LayoutEventHandler(Form_Layout);
            // Once the form is shown, Form_Layout is detached, so later layout passes no longer
            // snap the form back to the saved position after the user drags it.
            Shown += (sender, e) => Layout -= new LayoutEventHandler(Form_Layout);
            MouseDown += new MouseEventHandler(Form_MouseDown);
            MouseUp += new MouseEventHandler(Form_MouseUp);
            MouseMove += new MouseEventHandler(Form_MouseMove);

            // All twelve buttons share ButtonClickHandler, which tells them apart by control Name,
            // so a renamed control would reach its default case and throw.
            backButton.Click += new System.EventHandler(ButtonClickHandler);
            exitButton.Click += new System.EventHandler(ButtonClickHandler);
            trace1Button.Click += new System.EventHandler(ButtonClickHandler);
            trace2Button.Click += new System.EventHandler(ButtonClickHandler);
            trace3Button.Click += new System.EventHandler(ButtonClickHandler);
            trace4Button.Click += new System.EventHandler(ButtonClickHandler);
            cylinderButton.Click += new System.EventHandler(ButtonClickHandler);
            noneButton.Click += new System.EventHandler(ButtonClickHandler);
            autoButton.Click += new System.EventHandler(ButtonClickHandler);
            manualButton.Click += new System.EventHandler(ButtonClickHandler);
            positiveButton.Click += new System.EventHandler(ButtonClickHandler);
            negativeButton.Click += new System.EventHandler(ButtonClickHandler);
            // Both bars share one handler, which also tells them apart by Name.
            levelScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PercentageScrollBarHandler);
            delayScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PercentageScrollBarHandler);
        }

        /// <summary>
        /// Dispatches a click by the sender's Name: Back and Exit set DialogResult and close, while
        /// the source, mode and slope buttons clear their group and send a new setting only when
        /// the clicked button differs from the stored selection. A name not listed throws.
        /// </summary>
        private void ButtonClickHandler(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            switch (((Button)sender).Name)
            {
                case "backButton":
                    {
                        DialogResult = DialogResult.OK;
                        // Skipped when the click was raised by Form_Closing, since the form is
                        // already closing and calling Close there again is not needed.
                        if (!formClosing)
                        {
                            Close();
                        }
                    }
                    break;
                case "exitButton":
                    {
                        DialogResult = DialogResult.Cancel;
                        if (!formClosing)
                        {
                            Close();
                        }
                    }
                    break;
                case "noneButton":
                case "trace1Button":
                case "trace2Button":
                case "trace3Button":
                case "trace4Button":
                case "cylinderButton":
                    {
                        // Sources are matched by button Text rather than Tag, because
                        // UpdateTriggerSettings looks for the trigger whose Source.ToString()
                        // equals that text.
                        if (selectedSource != ((SelectedButton)sender).Text)
                        {
                            // The group is cleared before the new value is stored; DisplaySettings
                            // marks the matching button again when ScopeSettings is next assigned.
                            ResetTriggerButtons(Group.Source);
                            selectedSource = ((SelectedButton)sender).Text;
                            UpdateTriggerSettings(Group.Source);
                        }
                    }
                    break;

                case "autoButton":
                case "manualButton":
                    {
                        // Mode has two buttons, and UpdateTriggerSettings toggles the current mode
                        // instead of reading the Tag, so the click only proceeds when the clicked
                        // Tag differs from the stored one; clicking the selected button again does
                        // nothing.
                        if (selectedMode != ((SelectedButton)sender).Tag.ToString())
                        {
                            ResetTriggerButtons(Group.Mode);
                            selectedMode = ((SelectedButton)sender).Tag.ToString();
                            UpdateTriggerSettings(Group.Mode);
                        }
                    }
                    break;

                case "positiveButton":
                case "negativeButton":
                    {
                        // Same toggle rule as mode: the positive and negative buttons carry the Up
                        // and Down enum names as Tags, and a differing click switches the current
                        // slope.
                        if (selectedSlope != ((SelectedButton)sender).Tag.ToString())
                        {
                            ResetTriggerButtons(Group.Slope);
                            selectedSlope = ((SelectedButton)sender).Tag.ToString();
                            UpdateTriggerSettings(Group.Slope);
                        }
                    }
                    break;

                default:
                    {
                        throw new Exception("Invalid Button Name");
                    }
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Turns a scroll on either bar into a trigger command. It is ignored while
        /// UpdateScrollBarValues is writing the bars, or when there is no selected trigger or no
        /// sweep.
        /// </summary>
        private void PercentageScrollBarHandler(object sender, EventArgs e)
        {
            PercentageScrollBar percentageScrollBar = (PercentageScrollBar)sender;

            if ((settingScrollBarValue == false) && (scopeSettings.Triggers.SelectedTrigger != null) && (scopeSettings.Sweep != null))
            {
                double currentValue = 0;

                switch (percentageScrollBar.Name)
                {
                    case "delayScrollBar":
                        {
                            // The delay bar's CurrentValue is passed with the sign of the action,
                            // and MoveTriggerDelay adds it to the trigger's present delay; scrolls
                            // that are neither an increment nor a decrement add nothing.
                            currentValue = delayScrollBar.CurrentValue;
                            // When the bar stands at zero by both CurrentValue and Value, a zero
                            // delay is sent directly; the increment or decrement branch below
                            // still runs afterwards.
                            if(currentValue == 0 && delayScrollBar.Value == 0)
                            {
                                Dortatro.Scope.Common.Library.TriggerDelay delay = new Dortatro.Scope.Common.Library.TriggerDelay(0);
                                if (settingsCommands != null)
                                {
                                    settingsCommands.SetTriggerDelay(delay);
                                }
                            }

                            if (percentageScrollBar.ActionType == PercentageScrollBar.ChangeType.Decrement)
                            {
                                this.MoveTriggerDelay(-currentValue);
                            }
                            else if (percentageScrollBar.ActionType == PercentageScrollBar.ChangeType.Increment)
                            {
                                this.MoveTriggerDelay(currentValue);
                            }
                        }
                        break;
                    case "levelScrollBar":
                        {
                            // The level bar spans 0 to twice the full-scale value, so subtracting
                            // the full-scale value gives a level from minus to plus full scale:
                            // with full scale 5, CurrentValue 7 gives 2. An inverted trace negates
                            // it to -2, the reverse of the mapping in UpdateScrollBarValues.
                            currentValue = levelScrollBar.CurrentValue - scopeSettings.Triggers.SelectedTrigger.AssociatedTrace.Scale.FullScaleValue;
                            if (scopeSettings.Triggers.SelectedTrigger.AssociatedTrace.Inverted.Value)
                            {
                                currentValue = -currentValue;
                            }
                            // MoveTriggerLevel sends this as an absolute level, unlike the delay,
                            // which is sent as an offset from the present delay.
                            this.MoveTriggerLevel(currentValue);
                        }
                        break;
                    default:
                        {
                            throw new Exception("Invalid PercentageScrollBar Name");
                        }
                }
            }
        }

        /// <summary>
        /// Applies the common font once the form loads and drops the wait cursor set in the
        /// constructor.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            this.Font = Dortatro.Scope.Common.Library.CommonFont.GetDefaultFont();
            this.StartPosition = FormStartPosition.CenterScreen;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// A close that did not come from Back or Exit leaves DialogResult at neither OK nor
        /// Cancel; it is then routed through the Back case, so a frame close counts as Back. Every
        /// close then saves the form centre as a percentage of the screen, rounded to four places.
        /// </summary>
        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK && DialogResult != DialogResult.Cancel)
            {
                formClosing = true;
                ButtonClickHandler(backButton, null);
            }

            //Save the form location
            double LocationX;
            double LocationY;
            // Example: Location.X 400, Width 388 and a 1920-pixel screen give (400 + 194) * 100 /
            // 1920 = 30.9375.
            LocationX = Math.Round((this.Location.X + (this.Width / 2.0f)) * 100.0f / Screen.GetBounds(this).Width, 4);
            LocationY = Math.Round((this.Location.Y + (this.Height / 2.0f)) * 100.0f / Screen.GetBounds(this).Height, 4);
            // Stored under the form's name, the same key Form_Layout reads back.
            Dortatro.Scope.Common.Library.ScopeConfiguration.Instance.SetFormCenterLocationPercent("TriggerFormLS", LocationX, LocationY);
        }

        /// <summary>
        /// Runs on every layout pass until the form is shown and recentres the form each time. It
        /// uses the saved centre percentage when both saved values are zero or above, and otherwise
        /// centres the form on the screen.
        /// </summary>
        private void Form_Layout(object sender, LayoutEventArgs e)
        {
            //Control Form Location
            int Location_X;
            int Location_Y;
            double savedLocationX, savedLocationY;

            // Default position is the screen centre; integer division can leave it half a pixel
            // left of or above the exact centre.
            Location_X = Screen.GetBounds(this).Width / 2 - this.Width / 2;
            Location_Y = Screen.GetBounds(this).Height / 2 - this.Height / 2;
            ScopeConfiguration.Instance.GetFormCenterLocationPercent("TriggerFormLS", out savedLocationX, out savedLocationY);
            if (savedLocationX >= 0 && savedLocationY >= 0)
            {
                // Reverses the saved percentage: 30.9375 * 1920 / 100 - 388 / 2 = 594 - 194 = 400,
                // truncated by the int cast.
                Location_X = (int)(savedLocationX * Screen.GetBounds(this).Width / 100 - this.Width / 2);
                Location_Y = (int)(savedLocationY * Screen.GetBounds(this).Height / 100 - this.Height / 2);
            }
            // BoundsSpecified.Location changes only the position and keeps the width and height as
            // they are.
            this.SetBounds(Location_X, Location_Y, this.Width, this.Height, BoundsSpecified.Location);
        }

        /// <summary>
        /// Starts a drag from the form's own surface, not from its child controls, keeping the
        /// press point in client coordinates.
        /// </summary>
        private void Form_MouseDown(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.NoMove2D;
            dragging = true;
            pointClicked = new Point(e.X, e.Y);
        }

        private void Form_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
            Cursor = Cursors.Default;
        }

        private void Form_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves the form only while dragging and only after the pointer has left the press
            // point by at least AllowedPointOffset on both axes.
            if ((Math.Abs(e.X - pointClicked.X) >= AllowedPointOffset) && (Math.Abs(e.Y - pointClicked.Y) >= AllowedPointOffset) && dragging)
            {
                // The pointer in screen coordinates minus the press offset is where the client
                // origin should go; adding Location minus the current client origin, the frame and
                // title bar offset, turns that into a window location. Example: pointer (500,
                // 300), press (20, 10) and offset (-8, -31) give Location (472, 259).
                Point newPoint = PointToScreen(new Point(e.X, e.Y));
                newPoint.Offset(-pointClicked.X, -pointClicked.Y);
                Point clientOrigin = PointToScreen(Point.Empty);
                newPoint.Offset(Location.X - clientOrigin.X, Location.Y - clientOrigin.Y);
                Location = newPoint;
            }
        }

        /// <summary>
        /// True once Dispose has run, whether it was called with disposing true or false.
        /// </summary>
        public bool Disposed
        {
            get
            {
                return (disposed);
            }
        }

        /// <summary>
        /// Write-only; it must be set for any click or scroll to send a change.
        /// </summary>
        public Dortatro.Scope.Business.Interfaces.IScopeBusinessSettingsCommands SettingsCommands
        {
            set
            {
                settingsCommands = value;
            }
        }

        public Dortatro.Scope.Presentation.Interfaces.IScopePresentationPlaybackCommands PlaybackCommands
        {
            set
            {
                playbackCommands = value;
            }
        }

        /// <summary>
        /// Each assignment stores the settings and refreshes the display but sends nothing back;
        /// GraphSize and ColorSettings must already be set for the bars and colours to be applied.
        /// </summary>
        public Dortatro.Scope.Common.Library.ScopeSettings ScopeSettings
        {
            set
            {
                Cursor = Cursors.WaitCursor;
                this.scopeSettings = value;

                // Bar ranges, group visibility and enabled state are refreshed only when a sweep
                // exists and a graph width is known; this block reads SelectedTrigger without a
                // null check, so it needs one.
                if (this.scopeSettings.Sweep != null && this.graphSize.Width != 0)
                {
                    // SetupScrollBars runs first because UpdateScrollBarValues writes values into
                    // the ranges it sets.
                    this.SetupScrollBars();
                    this.UpdateScrollBarValues();

                    Dortatro.Scope.Common.Library.Trigger trigger = scopeSettings.Triggers.SelectedTrigger;

                    // IsSupported flags decide whether each group is shown and IsModifiable flags
                    // whether it accepts input, so a supported but unmodifiable group stays
                    // visible and disabled.
                    if (trigger.IsSupportedSource)
                        this.sourceGroup.Show();
                    else
                        this.sourceGroup.Hide();

                    if (trigger.IsSupportedLevel)
                        this.levelGroup.Show();
                    else
                        this.levelGroup.Hide();

                    if (trigger.IsSupportedDelay)
                        this.delayGroup.Show();
                    else
                        this.delayGroup.Hide();

                    if (trigger.IsSupportedSlope)
                        this.slopeGroup.Show();
                    else
                        this.slopeGroup.Hide();

                    if (trigger.IsSupportedMode)
                        this.modeGroup.Show();
                    else
                        this.modeGroup.Hide();

                    this.sourceGroup.Enabled = trigger.IsModifiableSource;
                    this.levelGroup.Enabled = trigger.IsModifiableLevel;
                    this.delayGroup.Enabled = trigger.IsModifiableDelay;
                    this.slopeGroup.Enabled = trigger.IsModifiableSlope;
                    this.modeGroup.Enabled = trigger.IsModifiableMode;
                }

                // First assignment only: clear all three groups, build the source buttons and
                // layout in SetupForm, then apply ColorSettings; a ColorSettings value set after
                // this point is not applied.
                if(!formLoaded)
                {
                    ResetTriggerButtons(Group.Source);
                    ResetTriggerButtons(Group.Mode);
                    ResetTriggerButtons(Group.Slope);

                    SetupForm();
                    SetFormColors();

                    this.formLoaded = true;
                }

                // Runs on every assignment, so the highlighted buttons and stored selections
                // follow the latest settings.
                DisplaySettings();

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Read only by SetFormColors on the first ScopeSettings assignment; null keeps the
        /// designer colours.
        /// </summary>
        public Dortatro.Scope.Common.Library.ColorSettings ColorSettings { get; set; }

        /// <summary>
        /// Must be set before ScopeSettings; SetupScrollBars may round its Height to a multiple of
        /// ten.
        /// </summary>
        public Size GraphSize
        {
            set
            {
                graphSize = value;
            }
        }

        /// <summary>
        /// Sends the present delay plus value, so value is an offset and may be negative. Nothing
        /// is sent without a selected trigger, a sweep or settingsCommands.
        /// </summary>
        private void MoveTriggerDelay(double value)
        {
            if ((scopeSettings.Triggers.SelectedTrigger != null) && (scopeSettings.Sweep != null))
            {
                Dortatro.Scope.Common.Library.TriggerDelay triggerDelay = new Dortatro.Scope.Common.Library.TriggerDelay(scopeSettings.Triggers.SelectedTrigger.Delay.Value + value);

                if (settingsCommands != null)
                {
                    this.Cursor = Cursors.WaitCursor;
                    settingsCommands.SetTriggerDelay(triggerDelay);
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Clears the three groups, then in each marks the first button whose identifying string
        /// equals the selected trigger's value: Text for source, Tag for mode and slope. If no
        /// button matches, that group stays unselected and its stored selection keeps the previous
        /// value.
        /// </summary>
        private void DisplaySettings()
        {
            ResetTriggerButtons(Group.Source);
            ResetTriggerButtons(Group.Mode);
            ResetTriggerButtons(Group.Slope);

            //Trigger source
            foreach (Control control in sourceGroup.Controls)
            {
                if (control is SelectedButton)
                {
                    if ((control as SelectedButton).Text == scopeSettings.Triggers.SelectedTrigger.Source.ToString())
                    {
                        (control as SelectedButton).Selected = true;
                        // Stored so that a later click on this same button is recognised as no
                        // change.
                        selectedSource = (control as SelectedButton).Text;
                        break;
                    }
                }
            }
            //Trigger Mode
            foreach (Control control in modeGroup.Controls)
            {
                if (control is SelectedButton)
                {
                    // SetupForm sets these Tags to the enum names before DisplaySettings first
                    // runs, so they compare directly with Mode.ToString() and Slope.ToString().
                    if ((control as SelectedButton).Tag.ToString() == scopeSettings.Triggers.SelectedTrigger.Mode.ToString())
                    {
                        (control as SelectedButton).Selected = true;
                        selectedMode = (control as SelectedButton).Tag.ToString();
                        break;
                    }
                }
            }
            //Trigger Slope
            foreach (Control control in slopeGroup.Controls)
            {
                if (control is SelectedButton)
                {
                    if ((control as SelectedButton).Tag.ToString() == scopeSettings.Triggers.SelectedTrigger.Slope.ToString())
                    {
                        (control as SelectedButton).Selected = true;
                        selectedSlope = (control as SelectedButton).Tag.ToString();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sends value as the new absolute level; nothing is sent without a selected trigger that
        /// has an associated trace, or without settingsCommands.
        /// </summary>
        private void MoveTriggerLevel(double value)
        {
            if ((scopeSettings.Triggers.SelectedTrigger != null) && (scopeSettings.Triggers.SelectedTrigger.AssociatedTrace != null))
            {
                Dortatro.Scope.Common.Library.TriggerLevel triggerLevel = new TriggerLevel(value);

                if (settingsCommands != null)
                {
                    this.Cursor = Cursors.WaitCursor;
                    settingsCommands.SetTriggerLevel(triggerLevel);
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Clears Selected on every SelectedButton in the chosen group box; other child controls
        /// are skipped.
        /// </summary>
        private void ResetTriggerButtons(Group gp)
        {
            Control control = null;

            switch (gp)
            {
                case Group.Source:
                    {
                        control = sourceGroup;
                    }
                    break;
                case Group.Mode:
                    {
                        control = modeGroup;
                    }
                    break;
                case Group.Slope:
                    {
                        control = slopeGroup;
                    }
                    break;
                default:
                    {
                        throw new Exception("Invalid Group");
                    }
            }

            foreach (Control child in control.Controls)
            {
                if (child is SelectedButton)
                {
                    (child as SelectedButton).Selected = false;
                }
            }
        }

        /// <summary>
        /// Replaces designer texts and tooltips with resource strings; the trace buttons fill the
        /// {0} placeholder with their number by plain string replacement. Because source matching
        /// uses button Text, these strings must equal the triggers' Source.ToString() for a source
        /// click to find its trigger.
        /// </summary>
        private void SetLocalizedText()
        {
            this.sourceGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_SourceGroupText;
            this.trace1Button.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_TraceButtonText.Replace("{0}", "1");
            this.trace2Button.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_TraceButtonText.Replace("{0}", "2");
            this.trace3Button.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_TraceButtonText.Replace("{0}", "3");
            this.trace4Button.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_TraceButtonText.Replace("{0}", "4");
            this.toolTip.SetToolTip(this.trace1Button, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_TraceButtonToolTip.Replace("{0}", "1"));
            this.toolTip.SetToolTip(this.trace2Button, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_TraceButtonToolTip.Replace("{0}", "2"));
            this.toolTip.SetToolTip(this.trace3Button, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_TraceButtonToolTip.Replace("{0}", "3"));
            this.toolTip.SetToolTip(this.trace4Button, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_TraceButtonToolTip.Replace("{0}", "4"));
            this.cylinderButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_CylinderButtonText;
            this.toolTip.SetToolTip(this.cylinderButton, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_CylinderButtonToolTip);
            this.noneButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_NoneButtonText;
            this.toolTip.SetToolTip(this.noneButton, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_NoneButtonToolTip);
            this.modeGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_ModeGroupText;
            this.autoButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_AutoButtonText;
            this.toolTip.SetToolTip(this.autoButton, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_AutoButtonToolTip);
            this.manualButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_ManualButtonText;
            this.toolTip.SetToolTip(this.manualButton, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_ManualButtonToolTip);
            this.slopeGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_SlopeGroupText;
            this.toolTip.SetToolTip(this.positiveButton, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_PositiveButtonToolTip);
            this.toolTip.SetToolTip(this.negativeButton, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_NegativeButtonToolTip);
            this.levelGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_LevelGroupText;
            this.toolTip.SetToolTip(this.levelScrollBar, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_LevelScrollBarToolTip);
            this.delayGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_DelayGroupText;
            this.toolTip.SetToolTip(this.delayScrollBar, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_DelayScrollBarToolTip);
            this.backButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_BackButtonText;
            this.exitButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_ExitButtonText;
            this.toolTip.SetToolTip(this.backButton, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_BackButtonToolTip);
            this.toolTip.SetToolTip(this.exitButton, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormLS_ExitButtonToolTip);
        }

        /// <summary>
        /// Sets the caption to the scope type's title, a dash and the trigger title; an unlisted
        /// scope type throws.
        /// </summary>
        private void SetTitle()
        {
            switch (scopeSettings.ScopeType)
            {
                case ScopeType.ScopeType_LabScope:
                    {
                        this.Text = Dortatro.Scope.Presentation.Properties.Resources.FormTitle_LabScope + " - " + Dortatro.Scope.Presentation.Properties.Resources.TriggerFormTitle;
                    }
                    break;
                case ScopeType.ScopeType_DigitalMeter:
                    {
                        this.Text = Dortatro.Scope.Presentation.Properties.Resources.FormTitle_DigitalMeter + " - " + Dortatro.Scope.Presentation.Properties.Resources.TriggerFormTitle;
                    }
                    break;
                case ScopeType.ScopeType_GraphingMeter:
                    {
                        this.Text = Dortatro.Scope.Presentation.Properties.Resources.FormTitle_GraphingMeter + " - " + Dortatro.Scope.Presentation.Properties.Resources.TriggerFormTitle;
                    }
                    break;
                case ScopeType.ScopeType_IgnitionScope:
                    {
                        this.Text = Dortatro.Scope.Presentation.Properties.Resources.FormTitle_IgnitionScope + " - " + Dortatro.Scope.Presentation.Properties.Resources.TriggerFormTitle;
                    }
                    break;
                default:
                    {
                        throw new Exception("Invalid Scope Type");
                    }
            }
        }

        /// <summary>
        /// Builds the source buttons from the triggers: all six are hidden, then each trigger shows
        /// its button when its source is supported. A trace Id outside 1 to 4 or an unknown source
        /// type throws.
        /// </summary>
        private void SetupForm()
        {
            this.trace1Button.Hide();
            this.trace2Button.Hide();
            this.trace3Button.Hide();
            this.trace4Button.Hide();
            this.cylinderButton.Hide();
            this.noneButton.Hide();

            foreach (Dortatro.Scope.Common.Library.Trigger trigger in scopeSettings.Triggers)
            {
                switch (trigger.Source.Type)
                {
                    case Dortatro.Scope.Common.Library.TriggerSource.SourceType.Trace:
                        {
                            if (trigger.AssociatedTrace != null)
                            {
                                switch (trigger.AssociatedTrace.Id.Value)
                                {
                                    case 1:
                                        {
                                            if (trigger.IsSupportedSource)
                                            {
                                                this.trace1Button.Show();
                                            }

                                            // Enabling is separate from showing: a trace button is
                                            // enabled only when its trace is enabled, may be
                                            // enabled while hidden, and is never disabled here
                                            // once the designer default is overridden.
                                            if (trigger.AssociatedTrace.Enabled.Value == true)
                                            {
                                                trace1Button.Enabled = true;
                                            }
                                        }
                                        break;
                                    case 2:
                                        {
                                            if (trigger.IsSupportedSource)
                                            {
                                                this.trace2Button.Show();
                                            }

                                            if (trigger.AssociatedTrace.Enabled.Value == true)
                                            {
                                                trace2Button.Enabled = true;
                                            }
                                        }
                                        break;
                                    case 3:
                                        {
                                            if (trigger.IsSupportedSource)
                                            {
                                                this.trace3Button.Show();
                                            }
                                            if (trigger.AssociatedTrace.Enabled.Value == true)
                                            {
                                                trace3Button.Enabled = true;
                                            }
                                        }
                                        break;
                                    case 4:
                                        {
                                            if (trigger.IsSupportedSource)
                                            {
                                                this.trace4Button.Show();
                                            }
                                            if (trigger.AssociatedTrace.Enabled.Value == true)
                                            {
                                                trace4Button.Enabled = true;
                                            }
                                        }
                                        break;
                                    default:
                                        {
                                            throw new Exception("Invalid Trace Id");
                                        }
                                }
                            }
                        }
                        break;
                    case Dortatro.Scope.Common.Library.TriggerSource.SourceType.Cylinder:
                        {
                            if (trigger.IsSupportedSource)
                            {
                                this.cylinderButton.Show();
                            }

                            // Cylinder and None are enabled for any such trigger, regardless of
                            // whether the source is supported.
                            this.cylinderButton.Enabled = true;
                        }
                        break;
                    case Dortatro.Scope.Common.Library.TriggerSource.SourceType.None:
                        {
                            if (trigger.IsSupportedSource)
                            {
                                this.noneButton.Show();
                            }

                            this.noneButton.Enabled = true;
                        }
                        break;
                    default:
                        {
                            throw new Exception("Invalid Trigger Source Type");
                        }
                }
            }

            // Mode and slope Tags are set to the enum names here, replacing the designer values,
            // so they compare with Mode.ToString() and Slope.ToString() in DisplaySettings.
            this.autoButton.Tag = Dortatro.Scope.Common.Library.TriggerMode.TriggerModeType.Auto.ToString();
            this.manualButton.Tag = Dortatro.Scope.Common.Library.TriggerMode.TriggerModeType.Normal.ToString();
            this.positiveButton.Tag = Dortatro.Scope.Common.Library.TriggerSlope.SlopeType.Up.ToString();
            this.negativeButton.Tag = Dortatro.Scope.Common.Library.TriggerSlope.SlopeType.Down.ToString();

            // Bars and title read scopeSettings, so SetupForm must run after it has been assigned.
            SetupScrollBars();
            UpdateScrollBarValues();
            SetTitle();

            if (this.showExit == true)
            {
                // Two buttons: Back ends 7 pixels left of centre and Exit starts 7 pixels right of
                // it. With Width 400, Back.Left = 200 - 7 - 75 = 118 and Exit.Left = 207.
                this.backButton.Left = this.Width / 2 - ButtonHorizontalSpacing / 2 - this.backButton.Width;
                this.exitButton.Left = this.Width / 2 + ButtonHorizontalSpacing / 2;
            }
            else
            {
                // One button: Back is centred and Exit is hidden.
                backButton.Left = this.Width / 2 - backButton.Width / 2;
                exitButton.Visible = false;
            }
        }

        /// <summary>
        /// Sets the two bars' ranges from the trace scale, the sweep and graphSize. Each bar is
        /// left unchanged when the value it is scaled from is missing or zero.
        /// </summary>
        private void SetupScrollBars()
        {
            if ((scopeSettings.Triggers.SelectedTrigger.AssociatedTrace != null) && (scopeSettings.Triggers.SelectedTrigger.AssociatedTrace.Scale.FullScaleValue != 0))
            {
                // The bar covers minus to plus full scale, so its full-scale value is twice the
                // trace's.
                levelScrollBar.FullScaleValue = 2 * scopeSettings.Triggers.SelectedTrigger.AssociatedTrace.Scale.FullScaleValue;
                levelScrollBar.Minimum = 0;                
                
                // One tenth of the graph height, rounded half up by adding 0.5 before the int
                // cast: height 203 gives 20.3 + 0.5 = 20.8, so LargeChange is 20.
                double increment = graphSize.Height / 10.0;
                increment = increment + .5;
                
                levelScrollBar.LargeChange = (int)increment;
                // Height becomes LargeChange times ten, 200 in that example, so each half of the
                // range is exactly ten large steps and Maximum becomes 400.
                graphSize.Height = levelScrollBar.LargeChange * 10;
                
                levelScrollBar.Maximum = 2 * graphSize.Height;
                levelScrollBar.ActualMaximum = levelScrollBar.Maximum;

                // Example: with full scale 5 the span is 10, so 10 / 20 = 0.5; after FormatLevel
                // at precision 2 and parsing back, times ten gives end labels " 5" and "-5".
                double fscalelabel = levelScrollBar.FullScaleValue / 20; // reduces to get Volts per Division 
                fscalelabel = Convert.ToDouble(scopeSettings.Triggers.SelectedTrigger.AssociatedTrace.Scale.FormatLevel(fscalelabel, 2)); // rounds the current value          
                levelP5.Text = " " + (fscalelabel * 10).ToString(); //enables digit alignment, multiplies label by 10
               
                levelN5.Text = "-" + (fscalelabel * 10).ToString();
            }
            
            if ((scopeSettings.Sweep != null) && (scopeSettings.Sweep.Seconds != 0))
            {
                // The delay bar maps the graph width in pixels onto the sweep time.
                delayScrollBar.FullScaleValue = scopeSettings.Sweep.Seconds;
                delayScrollBar.Minimum = 0;
                delayScrollBar.Maximum = graphSize.Width;
                // Integer division runs before the multiply: width 587 gives 587 / 100 = 5, times
                // 10 is 50.
                delayScrollBar.LargeChange = delayScrollBar.Maximum / 100 * 10;
                delayScrollBar.ActualMaximum = delayScrollBar.Maximum;
            }
        }

        /// <summary>
        /// Writes the trigger's level and delay into the bars and labels under the
        /// settingScrollBarValue guard. The level is negated for an inverted trace and shifted by
        /// full scale into the bar's 0 to twice-full-scale range; with no trace the bar is set to
        /// 0.
        /// </summary>
        private void UpdateScrollBarValues()
        {
            this.settingScrollBarValue = true;

            Dortatro.Scope.Common.Library.Trigger trigger = scopeSettings.Triggers.SelectedTrigger;
            int decimalPrecision = 2;

            double levelValue = trigger.Level.Value;
            double delayValue = trigger.Delay.Value;

            if (trigger.AssociatedTrace != null)
            {
                if (trigger.AssociatedTrace.Inverted.Value)
                {
                    levelValue = -levelValue;
                }
                // Reverse of the handler's mapping: level -2 on an inverted trace with full scale
                // 5 becomes 2 + 5 = 7.
                levelScrollBar.CurrentValue = levelValue +  scopeSettings.Triggers.SelectedTrigger.AssociatedTrace.Scale.FullScaleValue;
            }
            else
            {
                levelScrollBar.CurrentValue = 0;
            }
            delayScrollBar.CurrentValue = delayValue;

            // Cylinder sources show dashes; a trace shows the level in its own format and unit,
            // negated when inverted; otherwise two decimals with group separators are used, so
            // 1234.5 shows as 1,234.50 under an English culture.
            if (scopeSettings.Triggers.SelectedTrigger.Source.IsCylinder())
            {
                levelValueDisplay.Text = Dashes;
            }
            else if (trigger.AssociatedTrace != null)
            {
                levelValueDisplay.Text = trigger.AssociatedTrace.Scale.FormatLevel(levelValue, decimalPrecision) + " " + trigger.AssociatedTrace.Scale.UnitString;
            }
            else
            {
                levelValueDisplay.Text = levelValue.ToString("#,##0.00");
            }

            // The delay text depends on the playback zoom compression. Without playback commands
            // or a sweep, the delay label keeps its previous text.
            if (this.playbackCommands != null && scopeSettings.Sweep != null)
            {
                Dortatro.Scope.Common.Library.BufferPosition frameSize = playbackCommands.FrameSize;
                Dortatro.Scope.Common.Library.BufferPosition bufferSize = playbackCommands.BufferSize;
                // The compression from the playback frame and buffer sizes is passed to the
                // sweep's delay formatter together with the raw delay.
                double xZoomFactor = scopeSettings.ZoomFactor.Compression(frameSize, bufferSize);

                this.delayValueDisplay.Text = scopeSettings.Sweep.FormatTriggerDelay(delayValue, xZoomFactor) + " " + scopeSettings.Sweep.Units;
            }

            this.settingScrollBarValue = false;
        }

        /// <summary>
        /// Sends the group's new setting and returns false when settingsCommands is null. Source
        /// looks up the first trigger whose Source.ToString() equals selectedSource and sends that
        /// Source; if none matches, nothing is sent. Mode and slope take the selected trigger's
        /// value and call Switch, so the click toggles the current setting rather than sending the
        /// clicked button's Tag. ButtonClickHandler ignores the return value.
        /// </summary>
        private bool UpdateTriggerSettings(Group gp)
        {
            bool retVal = true;

            if (settingsCommands != null)
            {
                switch (gp)
                {
                    case Group.Source:
                        {
                            if (settingsCommands != null)
                            {
                                foreach (Dortatro.Scope.Common.Library.Trigger trigger in scopeSettings.Triggers)
                                {
                                    if (trigger.Source.ToString() == selectedSource)
                                    {
                                        settingsCommands.SetTriggerSource(trigger.Source);
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    case Group.Mode:
                        {
                            if (scopeSettings.Triggers.SelectedTrigger != null)
                            {
                                Dortatro.Scope.Common.Library.TriggerMode updatedMode = new Dortatro.Scope.Common.Library.TriggerMode(scopeSettings.Triggers.SelectedTrigger.Mode);
                                updatedMode.Switch();

                                if (settingsCommands != null)
                                {
                                    settingsCommands.SetTriggerMode(updatedMode);
                                }
                            }
                        }
                        break;
                    case Group.Slope:
                        {
                            if (scopeSettings.Triggers.SelectedTrigger != null)
                            {
                                Dortatro.Scope.Common.Library.TriggerSlope updatedSlope = new Dortatro.Scope.Common.Library.TriggerSlope(scopeSettings.Triggers.SelectedTrigger.Slope);
                                updatedSlope.Switch();

                                if (settingsCommands != null)
                                {
                                    settingsCommands.SetTriggerSlope(updatedSlope);
                                }
                            }
                        }
                        break;
                    default:
                        {
                            retVal = false;
                            throw new Exception("Invalid Group");
                        }
                }
            }
            else
            {
                retVal = false;
            }

            return (retVal);
        }

        /// <summary>
        /// Applies ColorSettings: Back and Exit get plain back and fore colours, while each
        /// SelectedButton gets separate selected and unselected colour sets. Does nothing when
        /// ColorSettings is null.
        /// </summary>
        private void SetFormColors()
        {
            if (ColorSettings != null)
            {
                this.BackColor = ColorSettings.FormTabBackColor;
                this.ForeColor = ColorSettings.FormForeColor;

                backButton.BackColor = ColorSettings.FormButtonBackColor;
                backButton.ForeColor = ColorSettings.FormButtonForeColor;
                backButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                exitButton.BackColor = ColorSettings.FormButtonBackColor;
                exitButton.ForeColor = ColorSettings.FormButtonForeColor;
                exitButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;                  

                manualButton.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                manualButton.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                manualButton.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                manualButton.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                manualButton.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                manualButton.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;

                autoButton.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                autoButton.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                autoButton.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                autoButton.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                autoButton.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                autoButton.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;

                trace1Button.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                trace1Button.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                trace1Button.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                trace1Button.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                trace1Button.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                trace1Button.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;

                trace2Button.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                trace2Button.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                trace2Button.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                trace2Button.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                trace2Button.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                trace2Button.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;

                trace3Button.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                trace3Button.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                trace3Button.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                trace3Button.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                trace3Button.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                trace3Button.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;

                trace4Button.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                trace4Button.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                trace4Button.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                trace4Button.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                trace4Button.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                trace4Button.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;

                cylinderButton.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                cylinderButton.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                cylinderButton.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                cylinderButton.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                cylinderButton.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                cylinderButton.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;

                noneButton.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                noneButton.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                noneButton.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                noneButton.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                noneButton.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                noneButton.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;

                negativeButton.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                negativeButton.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                negativeButton.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                negativeButton.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                negativeButton.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                negativeButton.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;

                positiveButton.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                positiveButton.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                positiveButton.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                positiveButton.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                positiveButton.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                positiveButton.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;
            }
        }

        /// <summary>
        /// When disposing with a component container, releases it and detaches the load, closing,
        /// layout, click and scroll handlers added in the constructor; disposed is set after the
        /// base call in either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                Load -= new System.EventHandler(Form_Load);
                FormClosing -= new FormClosingEventHandler(Form_Closing);
                Layout -= new LayoutEventHandler(Form_Layout);
                backButton.Click -= new System.EventHandler(ButtonClickHandler);
                exitButton.Click -= new System.EventHandler(ButtonClickHandler);
                trace1Button.Click -= new System.EventHandler(ButtonClickHandler);
                trace2Button.Click -= new System.EventHandler(ButtonClickHandler);
                trace3Button.Click -= new System.EventHandler(ButtonClickHandler);
                trace4Button.Click -= new System.EventHandler(ButtonClickHandler);
                cylinderButton.Click -= new System.EventHandler(ButtonClickHandler);
                noneButton.Click -= new System.EventHandler(ButtonClickHandler);
                autoButton.Click -= new System.EventHandler(ButtonClickHandler);
                manualButton.Click -= new System.EventHandler(ButtonClickHandler);
                positiveButton.Click -= new System.EventHandler(ButtonClickHandler);
                negativeButton.Click -= new System.EventHandler(ButtonClickHandler);
                this.levelScrollBar.Scroll -= new System.Windows.Forms.ScrollEventHandler(this.PercentageScrollBarHandler);
                this.delayScrollBar.Scroll -= new System.Windows.Forms.ScrollEventHandler(this.PercentageScrollBarHandler);
            }
            base.Dispose(disposing);
            disposed = true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Names the three button groups used by ResetTriggerButtons and UpdateTriggerSettings; any
        /// other value makes them throw.
        /// </summary>
        private enum Group { Source, Mode, Slope }

        private System.ComponentModel.IContainer components;
        private ToolTip toolTip;
        private Button backButton;
        private GroupBox sourceGroup;
        private GroupBox modeGroup;
        private SelectedButton manualButton;
        private SelectedButton autoButton;
        private GroupBox slopeGroup;
        private SelectedButton negativeButton;
        private SelectedButton positiveButton;
        private SelectedButton trace4Button;
        private SelectedButton trace3Button;
        private SelectedButton trace2Button;
        private SelectedButton trace1Button;
        private SelectedButton noneButton;
        private SelectedButton cylinderButton;
        private GroupBox delayGroup;
        private GroupBox levelGroup;
        private Label delayValueDisplay;
        private Label levelValueDisplay;
        private Button exitButton;
        /// <summary>
        /// Panel beside the level bar holding the tick marks and the top, zero and bottom labels;
        /// SetupScrollBars rewrites levelP5 and levelN5, while level0 always reads 0.
        /// </summary>
        private Panel scrollbarlevelPanel;
        private Label levelN5;
        private Label levelP5;
        private Label markP1;
        private Label mark0;
        private Label level0;
        private Label markP3;
        private Label markP2;
        private Label markN1;
        private Label markN2;
        private Label markN3;
        private Label markN4;
        private Label markN5;
        private PercentageScrollBar delayScrollBar;
        private PercentageScrollBar levelScrollBar;
        private Label markP5;
        private Label markP4;

        /// <summary>
        /// Creates the controls with designer defaults. Source buttons start disabled until
        /// SetupForm, the level bar starts with Minimum -1 until SetupScrollBars sets 0, and the
        /// texts, tooltips and mode and slope Tags set here are later replaced by SetLocalizedText
        /// and SetupForm.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new ToolTip( this.components );
            this.manualButton = new SelectedButton();
            this.autoButton = new SelectedButton();
            this.noneButton = new SelectedButton();
            this.cylinderButton = new SelectedButton();
            this.trace4Button = new SelectedButton();
            this.trace3Button = new SelectedButton();
            this.trace2Button = new SelectedButton();
            this.trace1Button = new SelectedButton();
            this.delayScrollBar = new PercentageScrollBar();
            this.levelScrollBar = new PercentageScrollBar();
            this.negativeButton = new SelectedButton();
            this.positiveButton = new SelectedButton();
            this.backButton = new Button();
            this.sourceGroup = new GroupBox();
            this.modeGroup = new GroupBox();
            this.slopeGroup = new GroupBox();
            this.delayGroup = new GroupBox();
            this.delayValueDisplay = new Label();
            this.levelGroup = new GroupBox();
            this.scrollbarlevelPanel = new Panel();            
            this.markN1 = new System.Windows.Forms.Label();
            this.markN2 = new System.Windows.Forms.Label();
            this.markN3 = new System.Windows.Forms.Label();
            this.markN4 = new System.Windows.Forms.Label();
            this.markN5 = new System.Windows.Forms.Label();
            this.markP5 = new System.Windows.Forms.Label();
            this.markP4 = new System.Windows.Forms.Label();
            this.markP3 = new System.Windows.Forms.Label();
            this.markP2 = new System.Windows.Forms.Label();
            this.markP1 = new System.Windows.Forms.Label();
            this.mark0 = new System.Windows.Forms.Label();
            this.level0 = new System.Windows.Forms.Label();
            this.levelP5 = new Label();
            this.levelN5 = new Label();
            this.levelValueDisplay = new Label();
            this.exitButton = new Button();
            this.sourceGroup.SuspendLayout();
            this.modeGroup.SuspendLayout();
            this.slopeGroup.SuspendLayout();
            this.delayGroup.SuspendLayout();
            this.levelGroup.SuspendLayout();
            this.scrollbarlevelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // manualButton
            // 
            this.manualButton.BackColor = System.Drawing.SystemColors.Control;
            this.manualButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.manualButton.ImeMode = ImeMode.NoControl;
            this.manualButton.Location = new Point(19,46);
            this.manualButton.Name = "manualButton";
            this.manualButton.Size = new Size(100, 23);
            this.manualButton.TabIndex = 1;
            this.manualButton.Tag = "Normal";
            this.manualButton.Text = "Manual";
            this.toolTip.SetToolTip(this.manualButton, "Select manual mode");
            // 
            // autoButton
            // 
            this.autoButton.BackColor = System.Drawing.SystemColors.Control;
            this.autoButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.autoButton.ImeMode = ImeMode.NoControl;
            this.autoButton.Location = new Point(19,16);
            this.autoButton.Name = "autoButton";
            this.autoButton.Size = new Size(100, 23);
            this.autoButton.TabIndex = 0;
            this.autoButton.Tag = "Auto";
            this.autoButton.Text = "Auto";
            this.toolTip.SetToolTip(this.autoButton, "Select auto mode");
            // 
            // noneButton
            // 
            this.noneButton.BackColor = System.Drawing.SystemColors.Control;
            this.noneButton.Enabled = false;
            this.noneButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.noneButton.ImeMode = ImeMode.NoControl;
            this.noneButton.Location = new Point(14,163);
            this.noneButton.Name = "noneButton";
            this.noneButton.Size = new Size(100, 23);
            this.noneButton.TabIndex = 5;
            this.noneButton.Text = "None";
            this.toolTip.SetToolTip(this.noneButton, "Select no source");
            // 
            // cylinderButton
            // 
            this.cylinderButton.BackColor = System.Drawing.SystemColors.Control;
            this.cylinderButton.Enabled = false;
            this.cylinderButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cylinderButton.ImeMode = ImeMode.NoControl;
            this.cylinderButton.Location = new Point(14,135);
            this.cylinderButton.Name = "cylinderButton";
            this.cylinderButton.Size = new Size(100, 23);
            this.cylinderButton.TabIndex = 4;
            this.cylinderButton.Text = "Cylinder";
            this.toolTip.SetToolTip(this.cylinderButton, "Select cylinder as source");
            // 
            // trace4Button
            // 
            this.trace4Button.Enabled = false;
            this.trace4Button.ImeMode = ImeMode.NoControl;
            this.trace4Button.Location = new Point(14,105);
            this.trace4Button.Name = "trace4Button";
            this.trace4Button.Size = new Size(100, 23);
            this.trace4Button.TabIndex = 3;
            this.trace4Button.Text = "Trace 4";
            this.toolTip.SetToolTip(this.trace4Button, "Select trace 4 as source");
            // 
            // trace3Button
            // 
            this.trace3Button.Enabled = false;
            this.trace3Button.ImeMode = ImeMode.NoControl;
            this.trace3Button.Location = new Point(14,75);
            this.trace3Button.Name = "trace3Button";
            this.trace3Button.Size = new Size(100, 23);
            this.trace3Button.TabIndex = 2;
            this.trace3Button.Text = "Trace 3";
            this.toolTip.SetToolTip(this.trace3Button, "Select trace 3 as source");
            // 
            // trace2Button
            // 
            this.trace2Button.Enabled = false;
            this.trace2Button.ImeMode = ImeMode.NoControl;
            this.trace2Button.Location = new Point(14,46);
            this.trace2Button.Name = "trace2Button";
            this.trace2Button.Size = new Size(100, 23);
            this.trace2Button.TabIndex = 1;
            this.trace2Button.Text = "Trace 2";
            this.toolTip.SetToolTip(this.trace2Button, "Select trace 2 as source");
            // 
            // trace1Button
            // 
            this.trace1Button.Enabled = false;
            this.trace1Button.ImeMode = ImeMode.NoControl;
            this.trace1Button.Location = new Point(14,16);
            this.trace1Button.Name = "trace1Button";
            this.trace1Button.Size = new Size(100, 23);
            this.trace1Button.TabIndex = 0;
            this.trace1Button.Text = "Trace 1";
            this.toolTip.SetToolTip(this.trace1Button, "Select trace 1 as source");
            // 
            // delayScrollBar
            // 
            this.delayScrollBar.ActualMaximum = 0;
            this.delayScrollBar.ArrowDownArea = new Rectangle(0, 0, 0, 0);
            this.delayScrollBar.ArrowLeftArea = new Rectangle(0, 0, 28, 31);
            this.delayScrollBar.ArrowRightArea = new Rectangle(211, 0, 28, 31);
            this.delayScrollBar.ArrowSizePercent = 0.12D;
            this.delayScrollBar.ArrowUpArea = new Rectangle(0, 0, 0, 0);
            this.delayScrollBar.BarArea = new Rectangle(28, 0, 183, 31);
            this.delayScrollBar.CurrentValue = double.NaN;
            this.delayScrollBar.FullScaleValue = 0D;
            this.delayScrollBar.HorizontalScrollImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_lower_scroll_40x1;
            this.delayScrollBar.LargeChangeDecimal = new Decimal(new int[] { 100, 0, 0, 65536 });
            this.delayScrollBar.LeftArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_left_arrow_40x40_sel;
            this.delayScrollBar.LeftArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_left_arrow_40x40;
            this.delayScrollBar.Location = new Point(14, 46);
            this.delayScrollBar.MaximumDecimal = new Decimal(new int[] { 1000, 0, 0, 65536 });
            this.delayScrollBar.MinimumDecimal = new Decimal(new int[] { 0, 0, 0, 65536 });
            this.delayScrollBar.Name = "delayScrollBar";
            this.delayScrollBar.RightArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_right_arrow_40x40_sel;
            this.delayScrollBar.RightArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_right_arrow_40x40;
            this.delayScrollBar.Size = new Size(239, 31);
            this.delayScrollBar.SmallChangeDecimal = new Decimal(new int[] { 10, 0, 0, 65536 });
            this.delayScrollBar.TabIndex = 8;
            this.delayScrollBar.ThumbArea = new Rectangle(28, 0, 36, 31);
            this.delayScrollBar.ThumbIdle = global::Dortatro.Scope.Presentation.Properties.Resources.uni_nav_bar_large_button_70x40_up;
            this.delayScrollBar.ThumbSizeMinimum = 36;
            this.toolTip.SetToolTip(this.delayScrollBar, "Move trigger delay manually");
            this.delayScrollBar.UseSystemTheme = false;
            this.delayScrollBar.ValueDecimal = new Decimal(new int[] { 0, 0, 0, 0 });
            // 
            // levelScrollBar
            // 
            this.levelScrollBar.ActualMaximum = 0;
            this.levelScrollBar.ArrowDownArea = new Rectangle(0, 194, 31, 26);
            this.levelScrollBar.ArrowLeftArea = new Rectangle(0, 0, 18, 16);
            this.levelScrollBar.ArrowRightArea = new Rectangle(62, 0, 18, 16);
            this.levelScrollBar.ArrowSizePercent = 0.12D;
            this.levelScrollBar.ArrowUpArea = new Rectangle(0, 0, 31, 26);
            this.levelScrollBar.BarArea = new Rectangle(0, 26, 31, 168);
            this.levelScrollBar.CurrentValue = double.NaN;
            this.levelScrollBar.DownArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40_sel;
            this.levelScrollBar.DownArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40;
            this.levelScrollBar.FullScaleValue = 0D;
            this.levelScrollBar.LargeChange = 51;
            this.levelScrollBar.LargeChangeDecimal = new Decimal(new int[] { 51, 0, 0, 0 });
            this.levelScrollBar.Location = new Point(12, 40);
            this.levelScrollBar.MaximumDecimal = new Decimal(new int[] { 100, 0, 0, 0 });
            this.levelScrollBar.Minimum = -1;
            this.levelScrollBar.MinimumDecimal = new Decimal(new int[] { 1, 0, 0, int.MinValue });
            this.levelScrollBar.Name = "levelScrollBar";
            this.levelScrollBar.Orientation = ScrollOrientation.VerticalScroll;
            this.levelScrollBar.Size = new Size(31, 220);
            this.levelScrollBar.SmallChangeDecimal = new Decimal(new int[] { 1, 0, 0, 0 });
            this.levelScrollBar.TabIndex = 4;
            this.levelScrollBar.TabStop = false;
            this.levelScrollBar.Tag = "0";
            this.levelScrollBar.ThumbArea = new Rectangle(0, 27, 30, 36);
            this.levelScrollBar.ThumbIdle = global::Dortatro.Scope.Presentation.Properties.Resources.uni_nav_bar_large_button_70x40_up;
            this.levelScrollBar.ThumbSizeMinimum = 36;
            this.toolTip.SetToolTip(this.levelScrollBar, "Move trigger level manually");
            this.levelScrollBar.UpArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40_sel;
            this.levelScrollBar.UpArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40;
            this.levelScrollBar.UseSystemTheme = false;
            this.levelScrollBar.ValueDecimal = new Decimal(new int[] { 0, 0, 0, 0 });
            this.levelScrollBar.VerticalScrollImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_scroll_1x40_gradient;
            // 
            // negativeButton
            // 
            this.negativeButton.BackColor = System.Drawing.SystemColors.Control;
            this.negativeButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.negativeButton.Image = global::Dortatro.Scope.Presentation.Properties.Resources.SCOPE_ICON_CH_SLOPE_NEGATIVE;
            this.negativeButton.ImeMode = ImeMode.NoControl;
            this.negativeButton.Location = new Point(19,48);
            this.negativeButton.Name = "negativeButton";
            this.negativeButton.Size = new Size(100, 23);
            this.negativeButton.TabIndex = 1;
            this.negativeButton.Tag = "";
            this.toolTip.SetToolTip(this.negativeButton, "Select negative slope");
            // 
            // positiveButton
            // 
            this.positiveButton.BackColor = System.Drawing.SystemColors.Control;
            this.positiveButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.positiveButton.Image = global::Dortatro.Scope.Presentation.Properties.Resources.SCOPE_ICON_CH_SLOPE_POSITIVE;
            this.positiveButton.ImeMode = ImeMode.NoControl;
            this.positiveButton.Location = new Point(19,19);
            this.positiveButton.Name = "positiveButton";
            this.positiveButton.Size = new Size(100, 23);
            this.positiveButton.TabIndex = 0;
            this.positiveButton.Tag = "";
            this.toolTip.SetToolTip(this.positiveButton, "Select positive slope");
            // 
            // backButton
            // 
            this.backButton.ImeMode = ImeMode.NoControl;
            this.backButton.Location = new Point(12, 304);
            this.backButton.Name = "backButton";
            this.backButton.Size = new Size(75, 25);
            this.backButton.TabIndex = 5;
            this.backButton.Text = "&Back";
            this.backButton.TextAlign = ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.backButton, "Closes the window");
            // 
            // sourceGroup
            // 
            this.sourceGroup.Controls.Add(this.noneButton);
            this.sourceGroup.Controls.Add(this.cylinderButton);
            this.sourceGroup.Controls.Add(this.trace4Button);
            this.sourceGroup.Controls.Add(this.trace3Button);
            this.sourceGroup.Controls.Add(this.trace2Button);
            this.sourceGroup.Controls.Add(this.trace1Button);
            this.sourceGroup.Location = new Point(10, 6);
            this.sourceGroup.Name = "sourceGroup";
            this.sourceGroup.Size = new Size(128, 194);
            this.sourceGroup.TabIndex = 0;
            this.sourceGroup.TabStop = false;
            this.sourceGroup.Text = "Source";
            // 
            // modeGroup
            // 
            this.modeGroup.Controls.Add(this.manualButton);
            this.modeGroup.Controls.Add(this.autoButton);
            this.modeGroup.Location = new Point(144, 6);
            this.modeGroup.Name = "modeGroup";
            this.modeGroup.Size = new Size(138, 77);
            this.modeGroup.TabIndex = 1;
            this.modeGroup.TabStop = false;
            this.modeGroup.Text = "Mode";
            // 
            // slopeGroup
            // 
            this.slopeGroup.Controls.Add(this.negativeButton);
            this.slopeGroup.Controls.Add(this.positiveButton);
            this.slopeGroup.Location = new Point(144, 123);
            this.slopeGroup.Name = "slopeGroup";
            this.slopeGroup.Size = new Size(138, 77);
            this.slopeGroup.TabIndex = 2;
            this.slopeGroup.TabStop = false;
            this.slopeGroup.Text = "Slope";
            // 
            // delayGroup
            // 
            this.delayGroup.Controls.Add(this.delayScrollBar);
            this.delayGroup.Controls.Add(this.delayValueDisplay);
            this.delayGroup.Location = new Point(10, 203);
            this.delayGroup.Name = "delayGroup";
            this.delayGroup.Size = new Size(272, 91);
            this.delayGroup.TabIndex = 4;
            this.delayGroup.TabStop = false;
            this.delayGroup.Text = "Horizontal";
            // 
            // delayValueDisplay
            // 
            this.delayValueDisplay.AutoSize = true;
            this.delayValueDisplay.ImeMode = ImeMode.NoControl;
            this.delayValueDisplay.Location = new Point(14, 16);
            this.delayValueDisplay.Name = "delayValueDisplay";
            this.delayValueDisplay.Size = new Size(64, 13);
            this.delayValueDisplay.TabIndex = 0;
            this.delayValueDisplay.Text = "Delay Value";
            this.delayValueDisplay.TextAlign = ContentAlignment.MiddleRight;
            // 
            // levelGroup
            // 
            this.levelGroup.Controls.Add(this.scrollbarlevelPanel);
            this.levelGroup.Controls.Add(this.levelScrollBar);
            this.levelGroup.Controls.Add(this.levelValueDisplay);
            this.levelGroup.Location = new Point(288, 6);
            this.levelGroup.Name = "levelGroup";
            this.levelGroup.Size = new Size(88, 288);
            this.levelGroup.TabIndex = 3;
            this.levelGroup.TabStop = false;
            this.levelGroup.Text = "Vertical";
            // 
            // scrollbarlevelPanel
            // 
            this.scrollbarlevelPanel.AutoSize = true;
            this.scrollbarlevelPanel.BackColor = Color.White;
            this.scrollbarlevelPanel.Controls.Add(this.markN1);
            this.scrollbarlevelPanel.Controls.Add(this.markN2);
            this.scrollbarlevelPanel.Controls.Add(this.markN3);
            this.scrollbarlevelPanel.Controls.Add(this.markN4);
            this.scrollbarlevelPanel.Controls.Add(this.markN5);
            this.scrollbarlevelPanel.Controls.Add(this.markP5);
            this.scrollbarlevelPanel.Controls.Add(this.markP4);
            this.scrollbarlevelPanel.Controls.Add(this.markP3);
            this.scrollbarlevelPanel.Controls.Add(this.markP2);
            this.scrollbarlevelPanel.Controls.Add(this.markP1);
            this.scrollbarlevelPanel.Controls.Add(this.mark0);
            this.scrollbarlevelPanel.Controls.Add(this.level0);
            this.scrollbarlevelPanel.Controls.Add(this.levelP5);
            this.scrollbarlevelPanel.Controls.Add(this.levelN5);
            this.scrollbarlevelPanel.Location = new Point(48, 48);
            this.scrollbarlevelPanel.Name = "scrollbarlevelPanel";
            this.scrollbarlevelPanel.Size = new System.Drawing.Size(35, 207);
            this.scrollbarlevelPanel.TabIndex = 3;
            // 
            // markN1
            // 
            this.markN1.BackColor =  System.Drawing.SystemColors.ControlText;
            this.markN1.Location = new System.Drawing.Point(0, 119);
            this.markN1.Name = "markN1";
            this.markN1.Size = new System.Drawing.Size(5, 1);
            this.markN1.TabIndex = 61;          
            // 
            // markN2
            // 
            this.markN2.BackColor =  System.Drawing.SystemColors.ControlText;
            this.markN2.Location = new System.Drawing.Point(0, 139);
            this.markN2.Name = "markN2";
            this.markN2.Size = new System.Drawing.Size(5, 1);
            this.markN2.TabIndex = 60;          
            // 
            // markN3
            // 
            this.markN3.BackColor =  System.Drawing.SystemColors.ControlText;
            this.markN3.Location = new System.Drawing.Point(0, 158);
            this.markN3.Name = "markN3";
            this.markN3.Size = new System.Drawing.Size(5, 1);
            this.markN3.TabIndex = 59;
            // 
            // markN4
            // 
            this.markN4.BackColor =  System.Drawing.SystemColors.ControlText;
            this.markN4.Location = new System.Drawing.Point(1, 176);
            this.markN4.Name = "markN4";
            this.markN4.Size = new System.Drawing.Size(5, 1);
            this.markN4.TabIndex = 58;
            // 
            // markN5
            // 
            this.markN5.BackColor =  System.Drawing.SystemColors.ControlText;
            this.markN5.Location = new System.Drawing.Point(0, 195);
            this.markN5.Name = "markN5";
            this.markN5.Size = new System.Drawing.Size(5, 1);
            this.markN5.TabIndex = 57;
            // 
            // markP5
            // 
            this.markP5.BackColor =  System.Drawing.SystemColors.ControlText;
            this.markP5.Location = new System.Drawing.Point(0, 8);
            this.markP5.Name = "markP5";
            this.markP5.Size = new System.Drawing.Size(5, 1);
            this.markP5.TabIndex = 56;
            // 
            // markP4
            // 
            this.markP4.BackColor =  System.Drawing.SystemColors.ControlText;
            this.markP4.Location = new System.Drawing.Point(0, 27);
            this.markP4.Name = "markP4";
            this.markP4.Size = new System.Drawing.Size(5, 1);
            this.markP4.TabIndex = 55;            
            // 
            // markP3
            // 
            this.markP3.BackColor =  System.Drawing.SystemColors.ControlText;
            this.markP3.Location = new System.Drawing.Point(0, 45);
            this.markP3.Name = "markP3";
            this.markP3.Size = new System.Drawing.Size(5, 1);
            this.markP3.TabIndex = 54;
            // 
            // markP2
            // 
            this.markP2.BackColor =  System.Drawing.SystemColors.ControlText;
            this.markP2.Location = new System.Drawing.Point(0, 64);
            this.markP2.Name = "markP2";
            this.markP2.Size = new System.Drawing.Size(5, 1);
            this.markP2.TabIndex = 53;
            //
            // markP1
            // 
            this.markP1.BackColor =  System.Drawing.SystemColors.ControlText;
            this.markP1.Location = new System.Drawing.Point(0, 83);
            this.markP1.Name = "markP1";
            this.markP1.Size = new System.Drawing.Size(5, 1);
            this.markP1.TabIndex = 52;
            // 
            // mark0
            // 
            this.mark0.BackColor =  System.Drawing.SystemColors.ControlText;
            this.mark0.Location = new System.Drawing.Point(0, 102);
            this.mark0.Name = "mark0";
            this.mark0.Size = new System.Drawing.Size(5, 1);
            this.mark0.TabIndex = 51;
            // 
            // level0
            // 
            this.level0.AutoSize = true;
            this.level0.BackColor = Color.White;
            this.level0.Location = new System.Drawing.Point(6, 95);
            this.level0.Name = "level0";
            this.level0.Size = new System.Drawing.Size(13, 13);
            this.level0.TabIndex = 50;
            this.level0.Text = "0";
            this.level0.TextAlign = ContentAlignment.TopCenter;
            // 
            // levelP5
            // 
            this.levelP5.AutoSize = true;
            this.levelP5.BackColor = Color.White;
            this.levelP5.Location = new System.Drawing.Point(6,3);
            this.levelP5.Name = "levelP5";
            this.levelP5.Size = new Size(19, 13);
            this.levelP5.TabIndex = 49;
            this.levelP5.Text = "20";
            this.levelP5.TextAlign = ContentAlignment.TopCenter;
            // 
            // levelN5
            // 
            this.levelN5.AutoSize = true;
            this.levelN5.BackColor = Color.White;
            this.levelN5.Location = new System.Drawing.Point(6,188);
            this.levelN5.Name = "levelN5";
            this.levelN5.Size = new System.Drawing.Size(22, 13);
            this.levelN5.TabIndex = 34;
            this.levelN5.Text = "-20";
            this.levelN5.TextAlign = ContentAlignment.TopCenter;
            // 
            // levelValueDisplay
            // 
            this.levelValueDisplay.AutoSize = true;
            this.levelValueDisplay.ImeMode = ImeMode.NoControl;
            this.levelValueDisplay.Location = new Point(4, 20);
            this.levelValueDisplay.Name = "levelValueDisplay";
            this.levelValueDisplay.Size = new Size(63, 13);
            this.levelValueDisplay.TabIndex = 0;
            this.levelValueDisplay.Text = "Level Value";
            this.levelValueDisplay.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(297, 304);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 25);
            this.exitButton.TabIndex = 6;
            this.exitButton.Text = "&Exit";
            this.exitButton.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // TriggerFormLS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(387, 341);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.delayGroup);
            this.Controls.Add(this.levelGroup);
            this.Controls.Add(this.slopeGroup);
            this.Controls.Add(this.modeGroup);
            this.Controls.Add(this.sourceGroup);
            this.Controls.Add(this.backButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TriggerFormLS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Trigger Setup";
            this.sourceGroup.ResumeLayout(false);
            this.modeGroup.ResumeLayout(false);
            this.slopeGroup.ResumeLayout(false);
            this.delayGroup.ResumeLayout(false);
            this.delayGroup.PerformLayout();
            this.levelGroup.ResumeLayout(false);
            this.levelGroup.PerformLayout();
            this.scrollbarlevelPanel.ResumeLayout(false);
            this.scrollbarlevelPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
