/*
 * Shows a fixed dialog with one toggle-style button per cylinder number. The chosen number goes to
 * the settings commands, either as the ignition cylinder count or as the trigger cylinder,
 * depending on the mode passed to the constructor. The buttons are built the first time a non-null
 * ScopeSettings is assigned, and that step reads ColorSettings, so ColorSettings must be set
 * before ScopeSettings, and SettingsCommands before any cylinder is clicked. The form's centre is
 * saved as a screen percentage when closing and restored during layout until the form is first
 * shown. The form can also be dragged by pressing and moving the mouse on its background.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Interfaces;

namespace Dortatro.Scope.Presentation.Scope
{
    /// <summary>
    /// The form will display the cylinder form.
    /// </summary>
    public class CylinderForm : Form
    {
        //Set Cylinder Button Specifics
        private const int ButtonStartLocationX = 6;
        /// <summary>
        /// Top of the first cylinder button inside the group box. Each later button sits one
        /// ButtonVerticalSpacing lower, giving 19, 48, 77 and so on.
        /// </summary>
        private const int ButtonStartLocationY = 19;
        private const int ButtonVerticalSize = 25;
        private const int ButtonVerticalSpacing = 29;
        private const int ButtonHorizontalSize = 75;
        private const int ButtonHorizontalSpacing = 10;
        /// <summary>
        /// Distance in pixels the mouse must move on both axes from the press point before the form
        /// follows it.
        /// </summary>
        private const int AllowedPointOffset = 3;
        /// <summary>
        /// Tab indices of the cylinder buttons start here, after the back button at 0 and the group
        /// box at 1.
        /// </summary>
        private const int StartingTabIndex = 2;
        private const int AdditionHorizontalSpacing = 20;
        private const int BottomVerticalSpacing = 10;

        /// <summary>
        /// Set while OnFormClosing routes a close through the back-button logic, so that logic does
        /// not call Close again.
        /// </summary>
        private bool formClosing = false;
        private bool disposed = false;

        /// <summary>
        /// True between MouseDown and MouseUp on the form; pointClicked holds the client
        /// coordinates of the press.
        /// </summary>
        private bool dragging = false;
        private Point pointClicked;

        /// <summary>
        /// When false, the exit button is hidden and the back button is centred.
        /// </summary>
        private bool showExit;
        private DisplayCylinder displayCylinder = DisplayCylinder.DisplayCylinder_TriggerCylinder;
        /// <summary>
        /// Set once the cylinder buttons are built, so later ScopeSettings assignments do nothing.
        /// </summary>
        private bool formLoaded = false;

        private System.ComponentModel.IContainer components = null;
        private GroupBox cylinderGroup;
        private Button backButton;
        private ToolTip toolTip;
        private Button exitButton;

        /// <summary>
        /// Text of the highlighted cylinder button, or empty when none is highlighted.
        /// </summary>
        private string selected = string.Empty;

        /// <summary>
        /// Specifies which cylinder to display.
        /// </summary>
        public enum DisplayCylinder { DisplayCylinder_TriggerCylinder, DisplayCylinder_IgnitionCylinder }

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="displayCylinder">The cylinder to display.</param>
        /// <param name="showExit">Specifiec whether the exit button should be dislayed.</param>
        public CylinderForm(DisplayCylinder displayCylinder, bool showExit)
        {
            this.displayCylinder = displayCylinder;
            this.showExit = showExit;

            // The wait cursor stays until OnFormLoad restores the default.
            this.Cursor = Cursors.WaitCursor;

            InitializeComponent();

            SetLocalizedText();

            Icon = Presentation.Properties.Resources.TitleBar_ChannelSetupIcon;

            Load += OnFormLoad;
            this.MouseDown += OnformMouseDown;
            this.MouseUp += OnFormMouseUp;
            this.MouseMove += OnFormMouseMove;
            FormClosing += OnFormClosing;
            this.Layout += OnFormLayout;
            // The form is repositioned on layout only until it is first shown. Detaching the
            // handler then stops later layouts from moving the form away from where the user put
            // it.
            this.Shown += (sender, e) => this.Layout -= OnFormLayout;

            this.backButton.Click += ButtonClickHandler;
            this.exitButton.Click += ButtonClickHandler;
        }

        /// <summary>
        /// Click event handler for the form buttons.
        /// </summary>
        /// <remarks>
        /// Closes the form for the back and exit buttons and selects the cylinder for the cylinder buttons.
        /// </remarks>
        /// <param name="sender">The object calling this function.</param>
        /// <param name="e"> Interesting event arguments for this call, not used in this routine.</param>
        private void ButtonClickHandler(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // Buttons are told apart by the first eight characters of their Name: "backButton"
            // gives "backButt", "exitButton" gives "exitButt" and "cylinder4" gives "cylinder". A
            // name shorter than eight characters makes Substring throw.
            switch (((Button)sender).Name.Substring(0, 8))
            {
                case "backButt":
                    // Back closes with OK. When this runs from inside OnFormClosing, formClosing
                    // is set and the second Close is skipped.
                    this.DialogResult = DialogResult.OK;

                    if (!formClosing)
                    {
                        Close();
                    }
                    break;
                case "exitButt":
                    this.DialogResult = DialogResult.Cancel;

                    if (!formClosing)
                    {
                        Close();
                    }
                    break;
                case "cylinder":

                    // Clicking the cylinder that is already highlighted does nothing. Otherwise
                    // all highlights are cleared, the clicked one is set, and its number is sent
                    // on.
                    if (selected != ((SelectedButton)sender).Tag.ToString())
                    {
                        ResetSelectedButtons();
                        selected = ((SelectedButton)sender).Text;
                        DisplaySelCylinder(selected);

                        UInt32 ignitionCylinders = 0;

                        // The button text is the number written by SetupForm, so the button
                        // "cylinder4" gives 4.
                        ignitionCylinders = Convert.ToUInt32(selected);

                        // This sets the ignition cylinder count in ignition cylinder mode and the
                        // trigger cylinder in trigger cylinder mode.
                        if (this.displayCylinder == DisplayCylinder.DisplayCylinder_IgnitionCylinder)
                        {
                            SettingsCommands.SetIgnitionNumberOfCylinders(ignitionCylinders);
                        }
                        else
                        {
                            SettingsCommands.SetTriggerCylinderNumber(new TriggerCylinder(ignitionCylinders));
                        }

                            }
                    break;
                default:
                    // The cursor is restored before throwing, because the reset at the end of the
                    // method is then skipped.
                    this.Cursor = Cursors.Default;
                    throw new Exception("Invalid Button Name");
            }

            this.Cursor = Cursors.Default;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // Applies the shared default font once the form loads and clears the wait cursor set
            // in the constructor.
            Font = CommonFont.GetDefaultFont();

            this.StartPosition = FormStartPosition.CenterScreen;
            Cursor = Cursors.Default;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // A close that did not come through the back or exit buttons is handled like Back, so
            // the result becomes OK.
            if (this.DialogResult != DialogResult.OK && this.DialogResult != DialogResult.Cancel)
            {
                formClosing = true;
                ButtonClickHandler(backButton, null);
            }

            //Saves off Location Percentages of Main form for next load
            double percentageLeft = Math.Round((((((this.Location.X))
                                       + ((this.Width) / 2f))
                                       * 100f)
                                       / Screen.GetBounds(this).Width), 4);

            // Both values store the form centre as a percentage of the screen, rounded to four
            // places. For example, a 200-pixel-wide form at X 400 on a 1920-pixel screen gives
            // (400 + 100) * 100 / 1920 = 26.0417.
            double percentageTop = Math.Round((((((this.Location.Y))
                                      + ((this.Height) / 2f))
                                      * 100f)
                                      / Screen.GetBounds(this).Height), 4);

            // Stored under the key "CylinderForm", which OnFormLayout reads back.
            ScopeConfiguration.Instance.SetFormCenterLocationPercent("CylinderForm", percentageLeft, percentageTop);
        }

        private void OnFormLayout(object sender, LayoutEventArgs e)
        {
            // The default position centres the form on its screen.
            int left = Screen.GetBounds(this).Width / 2 - this.Width / 2;
            int top = Screen.GetBounds(this).Height / 2 - this.Height / 2;

            //Look up saved percentages and apply them if present.
            double percentageLeft = 0;
            double percentageTop = 0;

            ScopeConfiguration.Instance.GetFormCenterLocationPercent("CylinderForm",
                                                                      out percentageLeft,
                                                                      out percentageTop);

            // Saved percentages are used only when both are zero or more; otherwise the centred
            // default stays. Example: 26.0417 on a 1920-pixel screen with a 200-pixel form gives
            // 26.0417 * 1920 / 100 - 100 = 400.
            if (percentageLeft >= 0 &&
                percentageTop >= 0 )
            {
                left = (int)(percentageLeft * Screen.GetBounds(this).Width / 100.0 - this.Width / 2);
                top = (int)(percentageTop * Screen.GetBounds(this).Height / 100.0 - this.Height / 2);
            }

            //Set Bounds to Correct Window Location
            this.SetBounds(left, top, this.Width, this.Height, BoundsSpecified.Location);
        }

        private void OnformMouseDown(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.NoMove2D;
            dragging = true;
            // Records where in the client area the press happened, so the drag keeps that point
            // under the cursor.
            pointClicked = new Point(e.X, e.Y);
        }

        private void OnFormMouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
            Cursor = Cursors.Default;
        }

        private void OnFormMouseMove(object sender, MouseEventArgs e)
        {
            // The form moves only while the mouse button is held and the mouse is at least
            // AllowedPointOffset pixels from the press point on both axes. A purely horizontal or
            // purely vertical move does not move it.
            if ((Math.Abs(e.X - pointClicked.X) >= AllowedPointOffset) &&
                (Math.Abs(e.Y - pointClicked.Y) >= AllowedPointOffset) &&
                dragging == true)
            {
                // The cursor's screen position minus the press offset is where the client origin
                // should go. Adding the gap between Location and the client origin turns that into
                // the window's top-left. Example: window at (100,100), client origin at (108,131)
                // on screen, press at (10,10), mouse at client (20,25): the result is (110,115), a
                // move of 10 and 15 pixels.
                Point screenPoint = this.PointToScreen(new Point(e.X, e.Y));
                screenPoint.Offset(-(pointClicked.X), -(pointClicked.Y));
                Point clientOrigin = this.PointToScreen(Point.Empty);
                screenPoint.Offset(this.Location.X - clientOrigin.X, this.Location.Y - clientOrigin.Y);
                Location = screenPoint;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// True if the class has been disposed of.
        /// </summary>
        public bool Disposed
        {
            get
            {
                // True only after Dispose has run.
                return disposed;
            }
        }

        /// <summary>
        /// Sets the settinsCommands interface.
        /// </summary>
        /// <remarks>SetttingCommands interface to execute a business subsystem command.</remarks>
        public IScopeBusinessSettingsCommands SettingsCommands { get; set; }
 

        /// <summary>
        /// Sets the scopeSettings class.
        /// </summary>
        /// <remarks>Provides access to various scope settings.</remarks>
        public ScopeSettings ScopeSettings
        {
            // The first non-null value builds the buttons, applies colours and highlights the
            // current setting. Any later value, or null, is ignored.
            set
            {
                ScopeSettings scopeSettings = value;

                if (scopeSettings != null &&
                    !this.formLoaded)
                {
                    switch (this.displayCylinder)
                    {
                        case DisplayCylinder.DisplayCylinder_IgnitionCylinder:
                            if (!this.formLoaded)
                            {
                                // Ignition mode lists the counts returned by Ignition.GetCylinders
                                // and highlights the current count.
                                SetupForm(scopeSettings.Ignition.GetCylinders());
                                this.SetFormColors();

                                formLoaded = true;
                            }

                            DisplaySelCylinder(scopeSettings.Ignition.NumberOfCylinders.ToString());

                            break;
                        case DisplayCylinder.DisplayCylinder_TriggerCylinder:
                            // Trigger mode lists cylinders 1 up to the current count, for example
                            // 1, 2, 3, 4 for a count of 4, then highlights the selected trigger
                            // cylinder. A count of 0 builds no buttons.
                            uint[] cylinders = new uint[scopeSettings.Ignition.NumberOfCylinders];

                            for (uint index = 0; index < cylinders.Length; index++)
                            {
                                cylinders[index] = index + 1;
                            }

                            if (!this.formLoaded)
                            {
                                SetupForm(cylinders);
                                this.SetFormColors();

                                formLoaded = true;
                            }

                            DisplaySelCylinder(scopeSettings.SelectedTriggers.CylinderNumber.Value.ToString());
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets the color settings.
        /// </summary>
        public ColorSettings ColorSettings { get; set; }
        #endregion

        #region Non-public Methods
        /// <summary>
        /// This function sets the selected button.
        /// </summary>
        /// <param name="selectedCylinder">The cylinder to display the cylinder for</param>
        protected void DisplaySelCylinder(string selectedCylinder)
        {
            // Marks the first button whose Tag, compared as text, matches the given number, and
            // records that button's Text. Other buttons are not cleared here. If nothing matches,
            // the selection is left unchanged.
            foreach (Control control in this.cylinderGroup.Controls)
            {
                if (control is SelectedButton && 
                    ((SelectedButton)control).Tag != null &&
                    ((SelectedButton)control).Tag.ToString() == selectedCylinder)
                {
                    ((SelectedButton)control).Selected = true;
                    this.selected = ((SelectedButton)control).Text;
                    break;
                }
            }
        }

        /// <summary>
        /// Resets the selected buttons colors.
        /// </summary>
        private void ResetSelectedButtons()
        {
            // Clears the highlight on every cylinder button; back and exit are plain Buttons and
            // are skipped.
            foreach (Control control in this.cylinderGroup.Controls)
            {
                if (control is SelectedButton)
                {
                    ((SelectedButton)control).Selected = false;
                }
            }
        }

        /// <summary>
        /// Sets the localized text.
        /// </summary>
        private void SetLocalizedText()
        {
            // Overwrites the Back and Exit texts set in InitializeComponent with the localized
            // resources.
            this.backButton.Text = Presentation.Properties.Resources.CylinderForm_BackButtonText;
            this.exitButton.Text = Presentation.Properties.Resources.CylinderForm_ExitButtonText;

            toolTip.SetToolTip(this.backButton, Presentation.Properties.Resources.CylinderForm_BackButtonToolTip);
            toolTip.SetToolTip(this.exitButton, Presentation.Properties.Resources.CylinderForm_ExitButtonToolTip);
        }

        /// <summary>
        /// Sets up the form controls.
        /// </summary>
        /// <param name="cylinders">Array of cylinders to setup.</param>
        protected void SetupForm(uint[] cylinders)
        {
            // Buttons are stacked in one column at X 6. Each gets Name "cylinder" plus its number,
            // which ButtonClickHandler relies on, and the number as Text and Tag.
            SelectedButton cylinder = null;
            int locationBottom;
            int width;
            int locationX = ButtonStartLocationX;
            int locationY = ButtonStartLocationY;
            int tabIndex = StartingTabIndex;

            for (int index = 0; index < cylinders.Length; index++)
            {
                cylinder = new SelectedButton();
                cylinder.AutoSize = true;
                cylinder.Location = new System.Drawing.Point(locationX, locationY);
                cylinder.Size = new System.Drawing.Size(ButtonHorizontalSize, ButtonVerticalSize);
                cylinder.TabStop = true;
                cylinder.TabIndex = tabIndex++;
                cylinder.Name = string.Format("cylinder{0}", cylinders[index]);
                cylinder.Text = cylinders[index].ToString();
                cylinder.Tag = cylinders[index];

                // Without ColorSettings, the buttons keep SelectedButton's own colours.
                if (ColorSettings != null)
                {
                    cylinder.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                    cylinder.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                    cylinder.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;

                    cylinder.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                    cylinder.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                    cylinder.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                    cylinder.Selected = false;
                }

                this.cylinderGroup.Controls.Add(cylinder);

                // Cylinder buttons share ButtonClickHandler with back and exit; Dispose detaches
                // it again.
                cylinder.Click += ButtonClickHandler;

                locationY += ButtonVerticalSpacing;
            }

            // Width for a single button column: with the group's initial Left of 12 this is 24 +
            // 20 + 75 = 119.
            width = (this.cylinderGroup.Left * 2) + AdditionHorizontalSpacing + ButtonHorizontalSize;

            // Height is the space above the buttons, one ButtonVerticalSpacing per button, the
            // existing margin below the group for the bottom row, and padding. Example: initially
            // the group sits at Top 6 and ends at 379 in a 431-high client area. With 4 buttons
            // this gives 6 + 19 + 116 + 52 + 10 = 203.
            locationBottom = this.cylinderGroup.Top +
                                ButtonStartLocationY +
                                (this.cylinderGroup.Controls.Count * ButtonVerticalSpacing) +
                                (this.ClientSize.Height - this.cylinderGroup.Bottom) +
                                BottomVerticalSpacing;

            // The client area is resized only when exit is shown. It must fit three margins plus
            // both bottom buttons: 36 + 75 + 75 = 186. The initial width of 173 is below that, so
            // the width becomes 206.
            if (showExit)
            {
                int exitAdditionalSpace = (this.cylinderGroup.Left * 3) + this.backButton.Width + this.exitButton.Width;

                if (this.ClientSize.Width <= exitAdditionalSpace)
                {
                    this.ClientSize = new Size(exitAdditionalSpace + AdditionHorizontalSpacing, locationBottom);
                }
                else
                {
                    this.ClientSize = new Size(Math.Max(width, exitAdditionalSpace), locationBottom);
                }
            }

            // The single-int Point constructor puts the low 16 bits in X and the high 16 bits in
            // Y. A small positive value therefore moves the group to Y 0, centred horizontally.
            this.cylinderGroup.Location = new Point((this.ClientSize.Width / 2) - (this.cylinderGroup.Width / 2));

            foreach (Control control in this.cylinderGroup.Controls)
            {
                // Centres every cylinder button across the group's width.
                control.Left = (this.cylinderGroup.Width / 2) - (control.Width / 2);
            }

            if (showExit)
            {
                // Back ends 5 pixels left of the client centre and exit starts 5 pixels right of
                // it. For a 206-wide client area, back's Left is 103 - 5 - 75 = 23 and exit's Left
                // is 108.
                this.backButton.Left = (this.ClientSize.Width / 2) - (ButtonHorizontalSpacing / 2) - this.backButton.Width;
                this.exitButton.Left = (this.ClientSize.Width / 2) + (ButtonHorizontalSpacing / 2);
            }
            else
            {
                // Without exit, back is centred on the form's outer width.
                this.backButton.Left = (this.Width / 2) - (this.backButton.Width / 2);
                this.exitButton.Visible = false;
            }

            // Leaves nothing selected; the ScopeSettings setter then marks the current value.
            selected = string.Empty;
        }

        /// <summary>
        /// Sets the form object colors.
        /// </summary>
        private void SetFormColors()
        {
            // With no ColorSettings, the white background and default colours from
            // InitializeComponent stay.
            if (ColorSettings != null)
            {
                this.BackColor = ColorSettings.FormBackColor;
                this.ForeColor = ColorSettings.FormForeColor;

                this.backButton.BackColor = ColorSettings.FormButtonBackColor;
                this.backButton.ForeColor = ColorSettings.FormButtonForeColor;
                // Back and exit take the not-selected visual-style flag of the cylinder buttons.
                this.backButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.exitButton.BackColor = ColorSettings.FormButtonBackColor;
                this.exitButton.ForeColor = ColorSettings.FormButtonForeColor;
                this.exitButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.toolTip.BackColor = ColorSettings.FormBackColor;
                this.toolTip.ForeColor = ColorSettings.FormForeColor;
            }
        }

        /// <summary>
        /// Cleanup after the object has been used.
        /// </summary>
        /// <param name="disposing">If true then free managed and unmanaged ojbects otherwise free only unmanaged objects.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Detaches the form's own handlers and every button's click handler before the
                // base class disposes the controls.
                Load -= OnFormLoad;
                FormClosing -= OnFormClosing;
                this.Layout -= OnFormLayout;
                this.MouseDown -= OnformMouseDown;
                this.MouseUp -= OnFormMouseUp;
                this.MouseMove -= OnFormMouseMove;

                this.backButton.Click -= ButtonClickHandler;
                this.exitButton.Click -= ButtonClickHandler;

                foreach (Control control in this.cylinderGroup.Controls)
                {
                    control.Click -= ButtonClickHandler;
                }
            }

            base.Dispose(disposing);
            // Set after base.Dispose, so Disposed reports true only once disposal has finished.
            this.disposed = true;
        }

        /// <summary>
        /// Creates and lays out the form controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cylinderGroup = new GroupBox();
            this.backButton = new Button();
            this.toolTip = new ToolTip(this.components);
            this.exitButton = new Button();
            this.SuspendLayout();
            // 
            // cylinderGroup
            // 
            this.cylinderGroup.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.cylinderGroup.Location = new Point(12, 6);
            this.cylinderGroup.Name = "cylinderGroup";
            this.cylinderGroup.Size = new Size(147, 373);
            this.cylinderGroup.TabIndex = 1;
            this.cylinderGroup.TabStop = false;
            // 
            // backButton
            // 
            this.backButton.Anchor = AnchorStyles.Bottom;
            this.backButton.ImeMode = ImeMode.NoControl;
            this.backButton.Location = new Point(12, 394);
            this.backButton.Name = "backButton";
            this.backButton.Size = new Size(ButtonHorizontalSize, ButtonVerticalSize);
            this.backButton.TabIndex = 0;
            this.backButton.Text = "Back";
            this.backButton.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // exitButton
            // 
            this.exitButton.Anchor = AnchorStyles.Bottom;
            this.exitButton.ImeMode = ImeMode.NoControl;
            this.exitButton.Location = new Point(93, 394);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new Size(ButtonHorizontalSize, ButtonVerticalSize);
            this.exitButton.TabIndex = 2;
            this.exitButton.Text = "Exit";
            this.exitButton.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // CylinderForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(173, 431);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.cylinderGroup);
            this.Controls.Add(this.backButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = true;
            this.Name = "CylinderForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cylinders";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
