/*
 * Dialog for the ignition-scope trigger that lets the user step the trigger cylinder and move the
 * trigger level, passing each change to the settings-commands interface instead of editing the
 * settings object directly. GraphSize, ColorSettings and SettingsCommands need to be set before
 * ScopeSettings is assigned. That setter sizes the level scroll bar from the selected trigger's
 * trace, runs the one-time form setup on its first call, and refreshes the cylinder display.
 * Scroll bar positions and trigger levels are converted into each other by UpdateScrollBarValues
 * and the Scroll handler, with a flag that keeps programmatic updates from being sent back. The
 * window centre is saved as a screen percentage on closing and restored during layout until the
 * form is first shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dortatro.Scope.Presentation.Scope.Trigger
{
    public class TriggerFormIS : Form
    {
        /// <summary>
        /// Minimum mouse travel, in pixels on each axis, before a drag moves the window, so a plain
        /// click does not nudge the form.
        /// </summary>
        private const int AllowedPointOffset = 3;
        /// <summary>
        /// Gap in pixels between the back and exit buttons when both are shown; SetupForm halves it
        /// with integer division, so 15 becomes 7 on each side.
        /// </summary>
        private const int ButtonHorizontalSpacing = 15;

        /// <summary>
        /// True between MouseDown and MouseUp; OnFormMouseMove moves the window only while it is
        /// set.
        /// </summary>
        private bool dragging;
        /// <summary>
        /// Client coordinates of the mouse at MouseDown, kept so the form moves with that same
        /// point under the cursor.
        /// </summary>
        private Point pointClicked;

        /// <summary>
        /// Set when closing was started by the window itself, so ButtonClickHandler sets the result
        /// without calling Close a second time.
        /// </summary>
        private bool formClosing;
        private bool disposed;
        /// <summary>
        /// Raised while UpdateScrollBarValues writes the scroll bar, so the Scroll handler ignores
        /// those changes and does not echo the level back to the instrument.
        /// </summary>
        private bool settingScrollBarValue;
        /// <summary>
        /// Ensures SetupForm and SetFormColors run only on the first ScopeSettings assignment.
        /// </summary>
        private bool formLoaded;
        private bool showExit;
        /// <summary>
        /// Zero-based index into cylinderList; index 0 is cylinder "1".
        /// </summary>
        private int selectedCylinderIndex;
        private Dortatro.Scope.Business.Interfaces.IScopeBusinessSettingsCommands settingsCommands;
        private Dortatro.Scope.Common.Library.ScopeSettings scopeSettings;
        private Size graphSize;
        /// <summary>
        /// Cylinder numbers as text, "1" to the cylinder count, rebuilt by DisplayCylinder each
        /// time settings are displayed.
        /// </summary>
        private string[] cylinderList;

        public TriggerFormIS(bool showExit)
        {
            this.showExit = showExit;
            this.InitializeComponent();
            this.SetLocalizedText();

            Cursor = Cursors.WaitCursor;

            this.Icon = Dortatro.Scope.Presentation.Properties.Resources.TitleBar_TriggerSetupIcon;
            this.DoubleBuffered = true;

            this.Load += new EventHandler(OnFormLoad);
            this.FormClosing += new FormClosingEventHandler(OnFormClosing);
            this.Layout += new LayoutEventHandler(OnFormLayout);
            // Removes the layout handler once the form is shown, so the saved position is applied
            // only during the first layout and not after the user moves or resizes the window.
            this.Shown += (sender, e) => this.Layout -= new LayoutEventHandler(OnFormLayout);
            this.MouseDown += new MouseEventHandler(this.OnFormMouseDown);
            this.MouseUp += new MouseEventHandler(this.OnFormMouseUp);
            this.MouseMove += new MouseEventHandler(this.OnFormMouseMove);

            this.backButton.Click += new EventHandler(this.ButtonClickHandler);
            this.exitButton.Click += new EventHandler(this.ButtonClickHandler);
            this.cylinderIncrementButton.Click += new EventHandler(this.ButtonClickHandler);
            this.cylinderDecrementButton.Click += new EventHandler(this.ButtonClickHandler);
            this.levelScrollBar.Scroll += new ScrollEventHandler(PercentageVScrollBarHandler);
        }

        /// <summary>
        /// Dispatches on the control's Name, so renaming a button in the designer without updating
        /// these cases reaches the default branch and throws.
        /// </summary>
        private void ButtonClickHandler(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            switch (((Button)sender).Name)
            {
                case "backButton":
                    DialogResult = DialogResult.OK;
                    // When the FormClosing handler calls in here, formClosing is already true and
                    // only DialogResult is set, because the form is closing anyway.
                    if (!formClosing)
                    {
                        Close();
                    }
                    break;

                case "exitButton":
                    DialogResult = DialogResult.Cancel;
                    if (!formClosing)
                    {
                        Close();
                    }
                    break;

                case "cylinderIncrementButton":
                    // The cursor stays in wait mode until the command returns and is reset at the
                    // end of this method.
                    ChangeCylinder(CylinderType.Increment);
                    break;

                case "cylinderDecrementButton":
                    ChangeCylinder(CylinderType.Decrement);
                    break;

                default:
                    throw new Exception("Invalid Button Name");
            }
            this.Cursor = Cursors.Default;
        }

        private void PercentageVScrollBarHandler(object sender, EventArgs e)
        {
            // Reads the new position from the scroll bar and converts it back to a trigger level,
            // the inverse of UpdateScrollBarValues.
            PercentageScrollBar scrollbar = (PercentageScrollBar)sender;
            // Skips changes made by code and does nothing until a trigger is selected and a sweep
            // exists.
            if ((!settingScrollBarValue) && (scopeSettings.Triggers.SelectedTrigger != null)
                    && (scopeSettings.Sweep != null))
            {
                double tempLevel = 0;

                if (scrollbar.Name == "levelScrollBar")
                {
                    Dortatro.Scope.Common.Library.Trace trace = GetAssociatedTrace();
                    if (trace != null)
                    {
                        // The scroll bar holds the level offset by the trace's full-scale value;
                        // for example, with a full scale of 10 a value of 13 gives 3, which
                        // becomes -3 on a non-inverted trace.
                        tempLevel = levelScrollBar.CurrentValue - trace.Scale.FullScaleValue;
                        if (!trace.Inverted.Value)
                        {
                            // On a non-inverted trace the sign is flipped, matching the flip in
                            // UpdateScrollBarValues so the round trip returns the same level.
                            tempLevel = -tempLevel;
                        }

                        // Only Decrement and Increment actions send a level to the
                        // instrument; any other action type leaves the level unchanged.
                        if (scrollbar.ActionType == PercentageScrollBar.ChangeType.Decrement
                            || scrollbar.ActionType == PercentageScrollBar.ChangeType.Increment)
                        {
                            MoveTriggerLevel(tempLevel);
                        }
                    }
                }
                else
                {
                    throw new Exception("Invalid PercentageScrollBar Name");
                }
            }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // Font is applied at load time, not in the constructor, after the designer layout has
            // been built.
            this.Font = Dortatro.Scope.Common.Library.CommonFont.GetDefaultFont();
            StartPosition = FormStartPosition.CenterScreen;
            Cursor = Cursors.Default;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing from the title bar or system menu leaves DialogResult unset, so it is
            // treated like the back button and reports OK.
            if ((DialogResult != DialogResult.OK) && (DialogResult != DialogResult.Cancel))
            {
                formClosing = true;
                ButtonClickHandler(this.backButton, null);
            }

            // Stores the window centre as a percentage of the screen, rounded to four places; for
            // example, X 800 and width 264 on a 1920-wide screen give (800 + 132) * 100 / 1920 =
            // 48.5417.
            double centerXPercent = Math.Round(((Location.X + (this.Width / 2f)) * 100 / Screen.GetBounds(this).Width), 4);
            double centerYPercent = Math.Round(((Location.Y + (this.Height / 2f)) * 100 / Screen.GetBounds(this).Height), 4);
            Dortatro.Scope.Common.Library.ScopeConfiguration.Instance.SetFormCenterLocationPercent("TriggerFormIS", centerXPercent, centerYPercent);
        }

        private void OnFormLayout(object sender, LayoutEventArgs e)
        {
            // The default is to centre on the screen; a negative saved percentage means no usable
            // position, and the default is kept.
            int newFormX = (Screen.GetBounds(this).Width / 2) - (this.Width / 2);
            int newFormY = (Screen.GetBounds(this).Height / 2) - (this.Height / 2);

            double centerXPercent, centerYPercent;
            Dortatro.Scope.Common.Library.ScopeConfiguration.Instance.GetFormCenterLocationPercent("TriggerFormIS", out centerXPercent, out centerYPercent);
            if ((centerXPercent >= 0) && (centerYPercent >= 0))
            {
                // Turns the saved centre percentage back into a top-left corner; for example, 50
                // percent on a 1920-wide screen with a 264-wide form gives 960 - 132 = 828.
                newFormX = (int)((centerXPercent * Screen.GetBounds(this).Width / 100) - (this.Width / 2));
                newFormY = (int)((centerYPercent * Screen.GetBounds(this).Height / 100) - (this.Height / 2));
            }
            // Only the location is changed; the width and height passed here are ignored because
            // of BoundsSpecified.Location.
            this.SetBounds(newFormX, newFormY, this.Width, this.Height, BoundsSpecified.Location);
        }

        //---------------------------------------------------//
        // Methods - Mouse Drag
        private void OnFormMouseDown(object sender, MouseEventArgs e)
        {
            // Any press on the form's own surface starts a drag; presses on child controls go to
            // those controls and not here.
            this.Cursor = Cursors.NoMove2D;
            dragging = true;
            pointClicked = new Point(e.X, e.Y);
        }

        private void OnFormMouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
            this.Cursor = Cursors.Default;
        }

        private void OnFormMouseMove(object sender, MouseEventArgs e)
        {
            Point newLocation;

            // Both axes have to move at least AllowedPointOffset pixels, so a purely horizontal or
            // purely vertical drag of less than that on one axis does not move the window.
            if (Math.Abs(e.X - pointClicked.X) >= AllowedPointOffset && Math.Abs(e.Y - pointClicked.Y) >= AllowedPointOffset && dragging)
            {
                newLocation = PointToScreen(new Point(e.X, e.Y));
                // Subtracting the click offset gives where the client area's origin should be on
                // screen.
                newLocation.Offset(-pointClicked.X, -pointClicked.Y);
                Point clientOrigin = PointToScreen(Point.Empty);
                // Adds the offset between the window's top-left and its client origin (border and
                // title bar), because Location is the outer window corner.
                newLocation.Offset(Location.X - clientOrigin.X, Location.Y - clientOrigin.Y);
                Location = newLocation;
            }
        }

        /// <summary>
        /// Get disposed
        /// </summary>
        public bool Disposed
        {
            // Set at the end of Dispose, so a caller can check whether the form can still be used.
            get { return disposed; }
        }

        /// <summary>
        /// Set settings commands
        /// </summary>
        public Dortatro.Scope.Business.Interfaces.IScopeBusinessSettingsCommands SettingsCommands { set { this.settingsCommands = value; } }

        /// <summary>
        /// Set scope settings
        /// </summary>
        public Dortatro.Scope.Common.Library.ScopeSettings ScopeSettings
        {
            set
            {
                // Everything that depends on the trace, trigger or graph height is done here, so
                // this setter is the point where the form is filled.
                this.Cursor = Cursors.WaitCursor;
                scopeSettings = value;
                // Scroll bar setup needs a non-zero graph height from GraphSize, so GraphSize
                // should be assigned first; with a width of zero the level controls are left as
                // they were.
                if ((scopeSettings.Sweep != null) && (graphSize.Width != 0))
                {
                    SetupScrollBars();
                    UpdateScrollBarValues();

                    Dortatro.Scope.Common.Library.Trigger trigger = scopeSettings.Triggers.SelectedTrigger;
                    // Hidden when the trigger has no level, and disabled but visible when the
                    // level exists but cannot be changed.
                    if (trigger.IsSupportedLevel)
                    {
                        levelGroup.Show();
                    }
                    else
                    {
                        levelGroup.Hide();
                    }

                    cylinderGroup.Enabled = trigger.IsModifiableCylinderNumber;
                    levelGroup.Enabled = trigger.IsModifiableLevel;
                }
                // SetupForm also sets up the scroll bars and computes button positions from the
                // form width; SetFormColors reads ColorSettings, so colours assigned after the
                // first call are not applied.
                if (!formLoaded)
                {
                    this.SetupForm();
                    SetFormColors();
                    formLoaded = true;
                }
                // Runs on each assignment, rebuilding the cylinder list from the current ignition
                // settings.
                DisplaySettings();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets the ColorSettings
        /// </summary>
        public Dortatro.Scope.Common.Library.ColorSettings ColorSettings { set; get; }

        /// <summary>
        /// Set graph size
        /// </summary>
        public Size GraphSize
        {
            // Only its height is used, to set the scroll bar range, and a zero width makes the
            // ScopeSettings setter skip scroll bar setup.
            set { this.graphSize = value; }
        }

        /// <summary>
        /// Change the cylinder
        /// </summary>
        /// <param name="typ"></param>
        private void ChangeCylinder(CylinderType typ)
        {
            // The index is clamped to the list, so pressing at either end sends the current
            // cylinder again instead of going out of range.
            if (typ == CylinderType.Increment)
            {
                ++selectedCylinderIndex;

                if (selectedCylinderIndex >= cylinderList.Length)
                {
                    selectedCylinderIndex = cylinderList.Length - 1;
                }
            }
            else
            {
                --selectedCylinderIndex;

                if (selectedCylinderIndex < 0)
                {
                    selectedCylinderIndex = 0;
                }
            }
            // Converts the displayed text back to a number; since entry i holds i + 1, index 2
            // sends cylinder 3.
            settingsCommands.SetTriggerCylinderNumber(new Dortatro.Scope.Common.Library.TriggerCylinder(uint.Parse(cylinderList[selectedCylinderIndex])));
        }

        /// <summary>
        /// Display cylinder
        /// </summary>
        private void DisplayCylinder()
        {
            // Entries are the numbers 1 through the cylinder count as strings; four cylinders give
            // "1", "2", "3", "4".
            cylinderList = new string[(int)scopeSettings.Ignition.NumberOfCylinders];
            for (int i = 0; i < (int)scopeSettings.Ignition.NumberOfCylinders; i++)
            {
                cylinderList[i] = (i + 1).ToString();
            }

            // The trigger's cylinder number is one-based; cylinder 4 maps to index 3.
            selectedCylinderIndex = (int)(scopeSettings.Triggers.SelectedTrigger.CylinderNumber.Value) - 1;
            cylinderDisplay.Text = cylinderList[selectedCylinderIndex];

            // Step buttons are disabled at each end of the list; with four cylinders and index 3,
            // increment is off and decrement is on.
            if (selectedCylinderIndex >= (cylinderList.Length - 1))
            {
                cylinderIncrementButton.Enabled = false;
            }
            else
            {
                cylinderIncrementButton.Enabled = true;
            }

            if (selectedCylinderIndex <= 0)
            {
                cylinderDecrementButton.Enabled = false;
            }
            else
            {
                cylinderDecrementButton.Enabled = true;
            }
        }

        /// <summary>
        /// Display the settings
        /// </summary>
        private void DisplaySettings()
        {
            DisplayCylinder();
        }

        /// <summary>
        /// Move the trigger level
        /// </summary>
        /// <param name="value"></param>
        private void MoveTriggerLevel(double value)
        {
            // The level is only passed on through settingsCommands; the form's own display is not
            // changed here.
            if (scopeSettings.Triggers.SelectedTrigger != null)
            {
                Dortatro.Scope.Common.Library.TriggerLevel newLevel = new Dortatro.Scope.Common.Library.TriggerLevel(value);
                if (settingsCommands != null)
                {
                    this.Cursor = Cursors.WaitCursor;
                    settingsCommands.SetTriggerLevel(newLevel);
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Set the localized ext
        /// </summary>
        private void SetLocalizedText()
        {
            this.cylinderGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormIS_CylinderGroupText;
            this.cylinderLabel.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormIS_CylinderLabelText;
            this.levelGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormIS_LevelGroupText;
            this.backButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormIS_BackButtonText;
            this.exitButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TriggerFormIS_ExitButtonText;
            this.toolTip.SetToolTip(this.backButton, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormIS_BackButtonToolTip);
            this.toolTip.SetToolTip(this.exitButton, Dortatro.Scope.Presentation.Properties.Resources.TriggerFormIS_ExitButtonToolTip);
        }

        /// <summary>
        /// Sets the title of the window
        /// </summary>
        private void SetTitle()
        {
            // Each scope type has its own title prefix followed by the trigger form title; any
            // other type throws.
            switch (scopeSettings.ScopeType)
            {
                case Dortatro.Scope.Common.Library.ScopeType.ScopeType_LabScope:
                    Text = Dortatro.Scope.Presentation.Properties.Resources.FormTitle_LabScope + " - " + Dortatro.Scope.Presentation.Properties.Resources.TriggerFormTitle;
                    break;

                case Dortatro.Scope.Common.Library.ScopeType.ScopeType_DigitalMeter:
                    Text = Dortatro.Scope.Presentation.Properties.Resources.FormTitle_DigitalMeter + " - " + Dortatro.Scope.Presentation.Properties.Resources.TriggerFormTitle;
                    break;

                case Dortatro.Scope.Common.Library.ScopeType.ScopeType_GraphingMeter:
                    Text = Dortatro.Scope.Presentation.Properties.Resources.FormTitle_GraphingMeter + " - " + Dortatro.Scope.Presentation.Properties.Resources.TriggerFormTitle;
                    break;

                case Dortatro.Scope.Common.Library.ScopeType.ScopeType_IgnitionScope:
                    Text = Dortatro.Scope.Presentation.Properties.Resources.FormTitle_IgnitionScope + " - " + Dortatro.Scope.Presentation.Properties.Resources.TriggerFormTitle;
                    break;

                default:
                    throw new Exception("Invalid Scope Type");
            }
        }

        /// <summary>
        /// Set up the form
        /// </summary>
        private void SetupForm()
        {
            // Resets the cylinder index before the first DisplayCylinder call replaces it with the
            // trigger's own cylinder.
            selectedCylinderIndex = 0;
            SetupScrollBars();
            UpdateScrollBarValues();

            SetTitle();
            if (showExit)
            {
                // Centres the pair of buttons on the form; with a width of 280, back starts at 140
                // - 7 - 75 = 58 and exit at 147.
                backButton.Left = (this.Width / 2) - (ButtonHorizontalSpacing / 2) - backButton.Width;
                exitButton.Left = (this.Width / 2) + (ButtonHorizontalSpacing / 2);
            }
            else
            {
                // With the exit button hidden, the back button alone is centred.
                backButton.Left = (this.Width / 2) - (backButton.Width / 2);
                exitButton.Visible = false;
            }
        }
        /// <summary>
        /// Set up the scroll bars
        /// </summary>
        private void SetupScrollBars()
        {
            // Skipped with no trace or a zero full-scale value, leaving the previous range in
            // place.
            Dortatro.Scope.Common.Library.Trace associatedTrace = GetAssociatedTrace();

            if ((associatedTrace != null) && (associatedTrace.Scale.FullScaleValue != 0))
            {
                // The scroll bar spans twice the trace's full scale, so the offset by one full
                // scale in UpdateScrollBarValues and the Scroll handler keeps both positive and
                // negative levels in range.
                this.levelScrollBar.FullScaleValue = 2 * associatedTrace.Scale.FullScaleValue;
                this.levelScrollBar.Minimum = 0;

                // The step range is tied to the graph height in pixels, doubled to match the
                // doubled value span.
                this.levelScrollBar.ActualMaximum = 2 * graphSize.Height;
                this.levelScrollBar.Maximum = 2 * graphSize.Height;
            }
        }

        private void UpdateScrollBarValues()
        {
            Dortatro.Scope.Common.Library.Trigger trigger = scopeSettings.Triggers.SelectedTrigger;
            Dortatro.Scope.Common.Library.Trace trace = GetAssociatedTrace();
            const int precision = 2;
            // Reads the selected trigger without a null check, so a trigger must be selected
            // before settings are assigned.
            double levelValue = trigger.Level.Value;
            settingScrollBarValue = true;

            if (trace != null)
            {
                if (!trace.Inverted.Value)
                {
                    levelValue = -levelValue;
                }

                // Example: a level of -3 on a non-inverted trace with full scale 10 becomes 3, so
                // the scroll bar is set to 13.
                this.levelScrollBar.CurrentValue = levelValue + trace.Scale.FullScaleValue;
            }
            else
            {
                // Zero is the best default for the trigger
                this.levelScrollBar.CurrentValue = 0;
            }

            if (trace != null)
            {
                // The text shows the sign-adjusted value, formatted to two places with the trace's
                // unit.
                levelValueDisplay.Text = trace.Scale.FormatLevel(levelValue, precision) + " " + trace.Scale.UnitString;
            }
            else
            {
                // Without a trace there is no unit, so the value is shown as a plain number with
                // two decimals.
                levelValueDisplay.Text = levelValue.ToString("#,##0.00");
            }
            // Cleared only after every control is updated, so Scroll events raised above are
            // ignored.
            settingScrollBarValue = false;
        }

        /// <summary>
        /// Get the associated trace
        /// </summary>
        /// <returns></returns>
        protected Dortatro.Scope.Common.Library.Trace GetAssociatedTrace()
        {
            // Returns the trace the trigger points at; returns null when it has none and the
            // fallback below does not apply.
            Dortatro.Scope.Common.Library.Trace trace = scopeSettings.Triggers.SelectedTrigger.AssociatedTrace;

            if ((trace == null)
                    && (scopeSettings.ScopeType == Dortatro.Scope.Common.Library.ScopeType.ScopeType_IgnitionScope)
                    && scopeSettings.Triggers.SelectedTrigger.Source.IsCylinder())
            {
                // For an ignition scope with a cylinder source and no trace of its own, trace 1 is
                // used for scale and inversion.
                trace = scopeSettings.Traces[new Dortatro.Scope.Common.Library.TraceId(1)];
            }
            return trace;
        }

        /// <summary>
        /// Set the colors onto the screen
        /// </summary>
        private void SetFormColors()
        {
            // Only the form and its two bottom buttons are coloured; the groups and their controls
            // keep the designer colours.
            if (ColorSettings != null)
            {
                BackColor = ColorSettings.FormTabBackColor;
                ForeColor = ColorSettings.FormForeColor;

                this.backButton.BackColor = ColorSettings.FormButtonBackColor;
                this.backButton.ForeColor = ColorSettings.FormButtonForeColor;
                this.backButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.exitButton.BackColor = ColorSettings.FormButtonBackColor;
                this.exitButton.ForeColor = ColorSettings.FormButtonForeColor;
                this.exitButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only on explicit disposal and only when the component
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();

                // This is to remove a memory leak
                this.Load -= new EventHandler(OnFormLoad);
                this.FormClosing -= new FormClosingEventHandler(OnFormClosing);
                this.Layout -= new LayoutEventHandler(OnFormLayout);

                if (this.backButton != null)
                {
                    this.backButton.Click -= new EventHandler(this.ButtonClickHandler);
                }

                if (this.exitButton != null)
                {
                    this.exitButton.Click -= new EventHandler(this.ButtonClickHandler);
                }

                if (this.cylinderIncrementButton != null)
                {
                    this.cylinderIncrementButton.Click -= new EventHandler(this.ButtonClickHandler);
                }

                if (this.cylinderDecrementButton != null)
                {
                    this.cylinderDecrementButton.Click -= new EventHandler(this.ButtonClickHandler);
                }

                if (this.levelScrollBar != null)
                {
                    this.levelScrollBar.Scroll -= new ScrollEventHandler(PercentageVScrollBarHandler);
                }
            }
            base.Dispose(disposing);
            // Set after base disposal so the Disposed property reports true once everything has
            // been released.
            disposed = true;
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.backButton = new System.Windows.Forms.Button();
            this.cylinderIncrementButton = new System.Windows.Forms.Button();
            this.cylinderDecrementButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.levelScrollBar = new Dortatro.Scope.Presentation.PercentageScrollBar();
            this.cylinderDisplay = new System.Windows.Forms.TextBox();
            this.cylinderLabel = new System.Windows.Forms.Label();
            this.cylinderGroup = new System.Windows.Forms.GroupBox();
            this.levelGroup = new System.Windows.Forms.GroupBox();
            this.levelValueDisplay = new System.Windows.Forms.Label();
            this.cylinderGroup.SuspendLayout();
            this.levelGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // backButton
            // 
            this.backButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.backButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.backButton.Location = new System.Drawing.Point(12, 220);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 25);
            this.backButton.TabIndex = 2;
            this.backButton.Text = "&OK";
            this.backButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.backButton, "Closes the window");
            // 
            // cylinderIncrementButton
            // 
            this.cylinderIncrementButton.Image = global::Dortatro.Scope.Presentation.Properties.Resources.Up;
            this.cylinderIncrementButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cylinderIncrementButton.Location = new System.Drawing.Point(115, 24);
            this.cylinderIncrementButton.Name = "cylinderIncrementButton";
            this.cylinderIncrementButton.Size = new System.Drawing.Size(25, 25);
            this.cylinderIncrementButton.TabIndex = 2;
            this.toolTip.SetToolTip(this.cylinderIncrementButton, "Move to next cylinder");
            // 
            // cylinderDecrementButton
            // 
            this.cylinderDecrementButton.Image = global::Dortatro.Scope.Presentation.Properties.Resources.Down;
            this.cylinderDecrementButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cylinderDecrementButton.Location = new System.Drawing.Point(115, 55);
            this.cylinderDecrementButton.Name = "cylinderDecrementButton";
            this.cylinderDecrementButton.Size = new System.Drawing.Size(25, 25);
            this.cylinderDecrementButton.TabIndex = 3;
            this.toolTip.SetToolTip(this.cylinderDecrementButton, "Move to previous cylinder");
            // 
            // exitButton
            // 
            this.exitButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.exitButton.Location = new System.Drawing.Point(180, 220);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 25);
            this.exitButton.TabIndex = 5;
            this.exitButton.Text = "Exit";
            this.exitButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.exitButton, "Exits from Window");
            // 
            // levelScrollBar
            // 
            this.levelScrollBar.ActualMaximum = 0;
            this.levelScrollBar.ArrowDownArea = new System.Drawing.Rectangle(0, 126, 31, 24);
            this.levelScrollBar.ArrowLeftArea = new System.Drawing.Rectangle(0, 0, 18, 16);
            this.levelScrollBar.ArrowRightArea = new System.Drawing.Rectangle(62, 0, 18, 16);
            this.levelScrollBar.ArrowSizePercent = 0.165D;
            this.levelScrollBar.ArrowUpArea = new System.Drawing.Rectangle(0, 0, 31, 24);
            this.levelScrollBar.BarArea = new System.Drawing.Rectangle(0, 24, 31, 102);
            this.levelScrollBar.CurrentValue = double.NaN;
            this.levelScrollBar.DownArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40_sel;
            this.levelScrollBar.DownArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40;
            this.levelScrollBar.FullScaleValue = 0D;
            this.levelScrollBar.LargeChangeDecimal = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.levelScrollBar.Location = new System.Drawing.Point(25, 44);
            this.levelScrollBar.MaximumDecimal = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.levelScrollBar.Minimum = -100;
            this.levelScrollBar.MinimumDecimal = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.levelScrollBar.Name = "levelScrollBar";
            this.levelScrollBar.Orientation = System.Windows.Forms.ScrollOrientation.VerticalScroll;
            this.levelScrollBar.Size = new System.Drawing.Size(31, 150);
            this.levelScrollBar.SmallChangeDecimal = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.levelScrollBar.TabIndex = 2;
            this.levelScrollBar.TabStop = false;
            this.levelScrollBar.ThumbArea = new System.Drawing.Rectangle(0, 57, 30, 36);
            this.levelScrollBar.ThumbIdle = global::Dortatro.Scope.Presentation.Properties.Resources.uni_nav_bar_large_button_70x40_up;
            this.levelScrollBar.ThumbSizeMinimum = 36;
            this.toolTip.SetToolTip(this.levelScrollBar, "Move trigger level manually");
            this.levelScrollBar.UpArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40_sel;
            this.levelScrollBar.UpArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40;
            this.levelScrollBar.UseSystemTheme = false;
            this.levelScrollBar.ValueDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.levelScrollBar.ValueMode = Dortatro.Scope.Presentation.CustomScrollbar.ValueModeType.Decimal;
            this.levelScrollBar.VerticalScrollImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_scroll_1x40_gradient;
            // 
            // cylinderDisplay
            // 
            this.cylinderDisplay.BackColor = System.Drawing.SystemColors.Info;
            this.cylinderDisplay.Location = new System.Drawing.Point(69, 41);
            this.cylinderDisplay.Name = "cylinderDisplay";
            this.cylinderDisplay.ReadOnly = true;
            this.cylinderDisplay.Size = new System.Drawing.Size(40, 20);
            this.cylinderDisplay.TabIndex = 1;
            this.cylinderDisplay.TabStop = false;
            // 
            // cylinderLabel
            // 
            this.cylinderLabel.AutoSize = true;
            this.cylinderLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cylinderLabel.Location = new System.Drawing.Point(19, 44);
            this.cylinderLabel.Name = "cylinderLabel";
            this.cylinderLabel.Size = new System.Drawing.Size(44, 13);
            this.cylinderLabel.TabIndex = 0;
            this.cylinderLabel.Text = "Cylinder";
            // 
            // cylinderGroup
            // 
            this.cylinderGroup.Controls.Add(this.cylinderLabel);
            this.cylinderGroup.Controls.Add(this.cylinderDecrementButton);
            this.cylinderGroup.Controls.Add(this.cylinderDisplay);
            this.cylinderGroup.Controls.Add(this.cylinderIncrementButton);

            this.cylinderGroup.Location = new System.Drawing.Point(6, 6);
            this.cylinderGroup.Name = "cylinderGroup";
            this.cylinderGroup.Size = new System.Drawing.Size(162, 102);
            this.cylinderGroup.TabIndex = 0;
            this.cylinderGroup.TabStop = false;
            this.cylinderGroup.Text = "Cylinder";
            // 
            // levelGroup
            // 
            this.levelGroup.Controls.Add(this.levelScrollBar);
            this.levelGroup.Controls.Add(this.levelValueDisplay);
            this.levelGroup.Location = new System.Drawing.Point(174, 6);
            this.levelGroup.Name = "levelGroup";
            this.levelGroup.Size = new System.Drawing.Size(80, 200);
            this.levelGroup.TabIndex = 4;
            this.levelGroup.TabStop = false;
            this.levelGroup.Text = "Vertical";
            // 
            // levelValueDisplay
            // 
            this.levelValueDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.levelValueDisplay.Location = new System.Drawing.Point(9, 24);
            this.levelValueDisplay.Name = "levelValueDisplay";
            this.levelValueDisplay.Size = new System.Drawing.Size(63, 13);
            this.levelValueDisplay.TabIndex = 0;
            this.levelValueDisplay.Text = "Level Value";
            this.levelValueDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TriggerFormIS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(263, 257);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.levelGroup);
            this.Controls.Add(this.cylinderGroup);
            this.Controls.Add(this.backButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TriggerFormIS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Trigger Setup";
            this.cylinderGroup.ResumeLayout(false);
            this.cylinderGroup.PerformLayout();
            this.levelGroup.ResumeLayout(false);
            this.levelGroup.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button cylinderIncrementButton;
        private System.Windows.Forms.Button cylinderDecrementButton;
        private System.Windows.Forms.TextBox cylinderDisplay;
        private System.Windows.Forms.Label cylinderLabel;
        private System.Windows.Forms.GroupBox cylinderGroup;
        private System.Windows.Forms.GroupBox levelGroup;
        private System.Windows.Forms.Label levelValueDisplay;
        private System.Windows.Forms.Button exitButton;
        /// <summary>
        /// Custom scroll bar whose CurrentValue is the level offset by the trace's full scale; its
        /// Scroll event drives PercentageVScrollBarHandler.
        /// </summary>
        private PercentageScrollBar levelScrollBar;

        /// <summary>
        /// Step direction passed to ChangeCylinder by the two cylinder buttons.
        /// </summary>
        private enum CylinderType
        {
            Increment,
            Decrement,
        }
    }
}
