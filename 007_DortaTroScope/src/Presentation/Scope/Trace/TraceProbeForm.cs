/*
 * A fixed dialog that lists the supported probes from the scope settings as buttons, up to nine
 * per column, and lets the user pick one for a single trace; each new pick goes at once to
 * SettingsCommands. The caller sets Id, and ColorSettings if wanted, before the first
 * ScopeSettings assignment, because that assignment builds the buttons using both and then marks
 * the button of the trace's current probe. Back closes with OK and Exit with Cancel, and any other
 * close is turned into Back. On close, the form's centre is stored as a percentage of the screen,
 * and the layout handler restores it until the form is first shown. Dragging the client area moves
 * the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dortatro.Scope.Presentation.Properties;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Interfaces;

namespace Dortatro.Scope.Presentation.Scope.Trace
    {
    public class TraceProbeForm : Form
        {

        #region Constructor

        /// <summary>
        /// showExit decides whether Exit is shown and how wide the bottom button row must be; the
        /// wait cursor stays until OnFormLoad resets it.
        /// </summary>
        public TraceProbeForm(bool showExit)
            {

            this.showExit = showExit;
            Cursor = Cursors.WaitCursor;

            InitializeComponent();
            SetLocalizedText();

            Icon = Resources.TitleBar_ChannelSetupIcon;

            Load += new EventHandler(OnFormLoad);

            MouseDown += new MouseEventHandler(OnFormMouseDown);
            MouseUp += new MouseEventHandler(OnFormMouseUp);
            MouseMove += new MouseEventHandler(OnFormMouseMove);

            FormClosing += OnFormClosing;
            Layout += OnFormLayout;
            // After the first Shown event the layout handler is removed, so the stored position is
            // applied only before first display and later layout passes do not move the form.
            Shown += (sender, e) => Layout -= OnFormLayout;

            // Hook up events.
            backButton.Click += new EventHandler(this.ButtonClickHandler);
            // Back, Exit and every generated probe button share ButtonClickHandler, which tells
            // them apart by the first five characters of their Name.
            exitButton.Click += new EventHandler(this.ButtonClickHandler);
            }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Dispatches on the Name prefix: "backB" and "exitB" come from the designer names
        /// backButton and exitButton, and "probe" from the generated buttons named "probe" plus the
        /// probe name. Any other prefix throws, and a Name shorter than five characters makes
        /// Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private void ButtonClickHandler(object sender, EventArgs e)
            {
            Cursor = Cursors.WaitCursor;

            switch (((Button)sender).Name.Substring(0, 5))
                {
                case "backB":
                    DialogResult = DialogResult.OK;
                    // formClosing is true only when OnFormClosing made this call, and the form is
                    // already closing then, so Close is skipped.
                    if (!formClosing)
                        {
                        Close();
                        }
                    break;

                case "exitB":
                    DialogResult = DialogResult.Cancel;
                    if (!formClosing)
                        {
                        Close();
                        }
                    break;

                case "probe":
                    // Clicking the probe that is already chosen does nothing; a different one
                    // clears every highlight, records its Tag (the probe name) and sends it
                    // through SetProbe.
                    if (this.selected != ((SelectedButton)sender).Tag.ToString())
                        {
                        this.ResetSelectedButtons();
                        this.selected = ((SelectedButton)sender).Tag.ToString();
                        this.SetProbe();
                        }
                    break;

                default:
                    throw new Exception("Invalid Button Name");
                }

            Cursor = Cursors.Default;
            }

        /// <summary>
        /// form load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormLoad(object sender, EventArgs e)
            {
            Font = CommonFont.GetDefaultFont();

            //Set at the center of the primary monitor screen.
            StartPosition = FormStartPosition.CenterScreen;

            Cursor = Cursors.Default;
            }

        /// <summary>
        /// A close by the title-bar button leaves DialogResult unset, so it is handled as Back:
        /// formClosing is set first so the handler does not call Close again, and the result
        /// becomes OK.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
            {
            if (DialogResult != DialogResult.OK
                && DialogResult != DialogResult.Cancel)
                {
                formClosing = true;
                ButtonClickHandler(backButton, null);
                }
            // Stores the centre as a percentage of the screen, rounded to four places; for
            // example, Location.X 100, Width 462 and a 1920-pixel screen give (100 + 231) * 100 /
            // 1920 = 17.2396.
            double centerX = Math.Round((Location.X + (float)Width / 2) * 100 / Screen.GetBounds(this).Width, 4);
            double centerY = Math.Round((Location.Y + (float)Height / 2) * 100 / Screen.GetBounds(this).Height, 4);
            ScopeConfiguration.Instance.SetFormCenterLocationPercent("TraceProbeForm", centerX, centerY);
            }

        /// <summary>
        /// Runs on every layout pass until the form is shown. It recomputes the location from the
        /// stored centre, or centres on the screen when no centre is stored.
        /// </summary>
        private void OnFormLayout(object sender, LayoutEventArgs e)
            {
            // The default is the screen centre, computed from the outer Width and Height; for a
            // 1920-pixel screen and Width 462, left = 960 - 231 = 729.
            int left = Screen.GetBounds(this).Width / 2 - Width / 2;
            int top = Screen.GetBounds(this).Height / 2 - Height / 2;
            double percentX;
            double percentY;
            ScopeConfiguration.Instance.GetFormCenterLocationPercent("TraceProbeForm", out percentX, out percentY);
            // The stored centre is used only when both percentages are zero or more; otherwise the
            // screen-centred default stays.
            if (percentX >= 0 && percentY >= 0)
                {
                // Turns the percentage back into a corner; 17.2396 * 1920 / 100 = 331.0003, minus
                // 231 gives 100 after the int cast, which restores the saved Location.X.
                left = (int)((percentX * Screen.GetBounds(this).Width / 100) - Width / 2);
                top = (int)((percentY * Screen.GetBounds(this).Height / 100) - Height / 2);
                }
            // BoundsSpecified.Location makes SetBounds change only the position, leaving the size
            // computed in SetupForm.
            SetBounds(left, top, Width, Height, BoundsSpecified.Location);
            }

        /// <summary>
        /// form mouse down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormMouseDown(object sender, MouseEventArgs e)
            {
            Cursor = Cursors.NoMove2D;
            dragging = true;
            // The click point is in client coordinates and is the anchor that OnFormMouseMove
            // measures against.
            pointClicked = new Point(e.X, e.Y);
            }

        /// <summary>
        /// form mouse up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormMouseUp(object sender, MouseEventArgs e)
            {
            this.dragging = false;
            Cursor = Cursors.Default;
            }

        /// <summary>
        /// form mouse moved
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormMouseMove(object sender, MouseEventArgs e)
            {            
            // The form moves only while dragging and only once the pointer is at least
            // AllowedPointOffset pixels from the click point on both axes, so a purely horizontal
            // or vertical motion does not move it.
            if ((Math.Abs(e.X - pointClicked.X) >= AllowedPointOffset)
                && (Math.Abs(e.Y - pointClicked.Y) >= AllowedPointOffset) && dragging)
                {
                // The pointer's screen position minus the click offset is where the client origin
                // should go; adding the gap between Location and the on-screen client origin
                // (border and title bar) turns that into a window position. For example, a click
                // at (50,40) and a pointer at screen (500,300), with the client origin 8,31 inside
                // the window, give Location (442,229).
                Point pt = PointToScreen(new Point(e.X, e.Y));
                pt.Offset(-pointClicked.X, -pointClicked.Y);
                Point clientOrigin = PointToScreen(Point.Empty);
                pt.Offset(Location.X - clientOrigin.X, Location.Y - clientOrigin.Y);
                Location = pt;
                }
            }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Set to true once Dispose has run.
        /// </summary>
        public bool Disposed
            {
            get
                {
                return disposed;
                }
            }

        /// <summary>
        /// When null, a chosen probe is recorded in SelectedProbe but not sent anywhere.
        /// </summary>
        public IScopeBusinessSettingsCommands SettingsCommands
            { get; set; }

        /// <summary>
        /// The first assignment builds the probe buttons and applies colours, so id and
        /// ColorSettings must already be set; every assignment then marks the button of the trace's
        /// current probe.
        /// </summary>
        public ScopeSettings ScopeSettings
            {
            set
                {
                Cursor = Cursors.WaitCursor;

                scopeSettings = value;

                if (!formLoaded)
                    {
                    SetupForm();
                    SetFormColors();
                    formLoaded = true;
                    }

                DisplayProbeSetting();

                Cursor = Cursors.Default;
                }
            }

        public ColorSettings ColorSettings
            { get; set; }

        /// <summary>
        /// Sets the title from TraceProbeFormText; SetupForm later replaces it with
        /// TraceProbeFormTitle on the first ScopeSettings assignment.
        /// </summary>
        public TraceId Id
            {
            set
                {
                id = value;
                this.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceProbeFormText.Replace("{0}", id.Value.ToString());
                }
            }

        /// <summary>
        /// The Tag (probe name) of the chosen button, or String.Empty between SetupForm and the
        /// first match or click.
        /// </summary>
        public string SelectedProbe
            {
            get
                {
                return selected;
                }
            }

        #endregion Properties

        #region Implementation

        /// <summary>
        /// Matches each button's Text, which SetupForm sets to the probe name, against the trace's
        /// probe name. Only the first match is marked and recorded, other buttons keep their state,
        /// and with no match selected is left as it was.
        /// </summary>
        private void DisplayProbeSetting()
            {
            foreach (System.Windows.Forms.Control control in probeGroup.Controls)
                {
                if (control is SelectedButton)
                    {
                    if (((SelectedButton)control).Text == scopeSettings.Traces[id].Probe.Name)
                        {
                        ((SelectedButton)control).Selected = true;
                        this.selected = ((SelectedButton)control).Tag.ToString();
                        break;
                        }
                    }
                }
            }

        private void ResetSelectedButtons()
            {
            // Clears the highlight on every SelectedButton in the group; the Back and Exit buttons
            // are outside the group and are not touched.
            foreach (System.Windows.Forms.Control control in probeGroup.Controls)
                {
                if (control is SelectedButton)
                    {
                    ((SelectedButton)control).Selected = false;
                    }
                }
            }

        private void SetLocalizedText()
            {
            // Resource strings replace the designer's fixed English texts and tooltips.
            backButton.Text = Properties.Resources.TraceProbeForm_BackButtonText;
            exitButton.Text = Properties.Resources.TraceProbeForm_ExitButtonText;

            toolTip.SetToolTip(backButton, Properties.Resources.TraceProbeForm_BackButtonToolTip);
            toolTip.SetToolTip(exitButton, Properties.Resources.TraceProbeForm_ExitButtonToolTip);
            }

        /// <summary>
        /// Runs once, from the first ScopeSettings assignment. Name carries the "probe" prefix that
        /// ButtonClickHandler dispatches on, Tag is the key SetProbe uses in Probes, and Text is
        /// what DisplayProbeSetting matches.
        /// </summary>
        private void SetupForm()
            {
            Text = Properties.Resources.TraceProbeFormTitle.Replace("{0}", id.Value.ToString());

            SelectedButton probeButton = null;

            // Tab indices start at StartingTabIndex, after the designer's 0 to 2 for Back, the
            // group and Exit.
            int probeCount = 0, columns = 1, tabIndex = StartingTabIndex;
            int buttonHeight = 0;

            foreach (TraceProbe probe in scopeSettings.Probes)
                {
                if (probe.IsSupported)
                    {
                    probeButton = new SelectedButton();
                    probeButton.AutoSize = true;
                    probeButton.Image = GetProbeGraphic(probe.Type);
                    probeButton.ImageAlign = ContentAlignment.MiddleLeft;
                    probeButton.TabStop = true;
                    probeButton.TabIndex = tabIndex++;
                    
                    probeButton.Name = "probe" + probe.Name;
                    probeButton.Tag = probe.Name;
                    probeButton.Text = probe.Name;
                    // Without ColorSettings the buttons keep SelectedButton's own colours.
                    if (ColorSettings != null)
                        {
                        probeButton.SelectedBackColor = this.ColorSettings.FormSelectedButtonBackColor;
                        probeButton.SelectedForeColor = this.ColorSettings.FormSelectedButtonForeColor;
                        probeButton.SelectedUseVisualStyleBackColor = this.ColorSettings.FormSelectedButtonUseVisualStyleBackColor;
                        probeButton.UnselectedBackColor = this.ColorSettings.FormNotSelectedButtonBackColor;
                        probeButton.UnselectedForeColor = this.ColorSettings.FormNotSelectedButtonForeColor;
                        probeButton.UnselectedUseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                        probeButton.Selected = false;
                        }
                    if (buttonHeight == 0)
                        {
                        buttonHeight = probeButton.Image.Width;
                        }

                    probeGroup.Controls.Add(probeButton);

                    probeButton.Click += this.ButtonClickHandler;

                    probeCount++;
                    // columns starts at 1 and grows each time a column fills. With 20 probes it
                    // reaches 3 and probeCount ends at 2. With 18 it also reaches 3 but probeCount
                    // ends at 0, so the step below brings it back to 2.
                    if (probeCount == MaxButtonsPerColumn)
                        {
                        probeCount = 0;                        
                        columns++;
                        }
                    }
                }

            // if the last column was empty since the modulo of buttons per column equal to zero,
            // reduce the column count by 1.
            if (probeCount == 0)
                {
                // With no supported probes, columns drops to 0 here, and Controls[0] further down
                // then throws; at least one supported probe is needed.
                columns--;
                }
           
            int maxButtonWidth = 0, maxButtonHeight = 0;

            #region Check for possible customization for dyanmic controls

            // This section is for customization of dynamic controls.

            foreach (Control control in probeGroup.Controls)
                {
                // Finds the widest and tallest auto-sized button so every button can be given one
                // uniform size. AutoSize is switched off so that size is kept.
                maxButtonWidth = Math.Max(maxButtonWidth, control.Width);
                maxButtonHeight = Math.Max(maxButtonHeight, control.Height);
                control.AutoSize = false;
                }

            // Adds 40 pixels of width to each button.
            maxButtonWidth = maxButtonWidth + 40;

            #endregion Check for possible customization for dyanmic controls
            // The left margin (group Left plus ButtonStartLocationX) is doubled to cover both
            // sides, then the columns and the gaps between them are added; with Left 12, three
            // columns of 120 give 36 + 360 + 30 = 426.
            int maxGroupWidth = probeGroup.Left + ButtonStartLocationX;
            maxGroupWidth += maxGroupWidth;
            maxGroupWidth += (columns * maxButtonWidth) + ((columns - 1) * ButtonHorizontalSpacing);

            int bottomButtonAreaSize;

            if (showExit == true)
                {
                // The bottom row holds Back and Exit with three margins, for example 12 * 3 + 75 +
                // 75 = 186; without Exit it holds Back and two margins.
                bottomButtonAreaSize = (probeGroup.Left * 3) + backButton.Width + exitButton.Width;
                }
            else
                {
                bottomButtonAreaSize = (probeGroup.Left * 2) + backButton.Width;
                }

            int dynamicControlHeight = probeGroup.Controls[0].Height;
            // Rows are capped at MaxButtonsPerColumn. The height adds the group top, the start
            // offset, each row plus its spacing, and the strip below the group where Back and Exit
            // sit; with designer sizes and 9 rows of 30 that is 12 + 19 + 315 + 50 = 396.
            int rows = Math.Min(MaxButtonsPerColumn, probeGroup.Controls.Count);
            int maxGroupHeight = probeGroup.Top + ButtonStartLocationY + (rows * (maxButtonHeight + ButtonVerticalSpacing) + (ClientSize.Height - probeGroup.Bottom));
            
            // The client width is the larger of the button grid and the bottom row. The group is
            // anchored on all sides and so resizes with the client area, and the bottom-anchored
            // buttons move down with it.
            ClientSize = new Size(Math.Max(maxGroupWidth, bottomButtonAreaSize), maxGroupHeight);

            #region Set location for dyanmic controls

            int dynamicControlsCount = 1, dynamicControlsRow = 1, dynamicControlsLeft;
         
            if (columns == 1)
            {
                // A single column is centred in the group, using the group width after the resize
                // above.
                dynamicControlsLeft = probeGroup.Width / 2 - (maxButtonWidth / 2);
            }
            else
            {
                dynamicControlsLeft = ButtonStartLocationX;
            }

            int dynamicControlsTop = ButtonStartLocationY;
            // Buttons are placed top to bottom; after MaxButtonsPerColumn the next column starts
            // one button width plus spacing to the right, back at the top.
            foreach (Control control in probeGroup.Controls)
                {
                control.Location = new Point(dynamicControlsLeft, dynamicControlsTop);
                control.Size = new Size(maxButtonWidth, maxButtonHeight);

                dynamicControlsCount++;
                if (dynamicControlsCount > MaxButtonsPerColumn)
                    {
                    dynamicControlsRow++;
                    dynamicControlsCount = 1;

                    dynamicControlsLeft += maxButtonWidth + ButtonHorizontalSpacing;
                    dynamicControlsTop = ButtonStartLocationY; //first row, reset to top
                    }
                else
                    {
                    dynamicControlsTop += maxButtonHeight + ButtonVerticalSpacing;
                    }
                }

            #endregion Set location for dyanmic controls

            if (showExit == true)
                {
                // With Exit shown, the two buttons sit 7 pixels either side of the centre;
                // otherwise Back is centred and Exit is hidden.
                backButton.Left = (ClientSize.Width / 2) - 7 - backButton.Width;
                exitButton.Left = (ClientSize.Width / 2) + 7;
                }
            else
                {
                backButton.Left = (ClientSize.Width / 2) - (backButton.Width / 2);
                exitButton.Visible = false;
                }

            // Clears the choice so that DisplayProbeSetting, called right after by the
            // ScopeSettings setter, records the current probe.
            this.selected = String.Empty;
            }
    

        private void SetProbe()
            {
            if (SettingsCommands != null)
                {
                // Looks up the probe in Probes by the recorded name and sends it with the trace's
                // own Id.
                SettingsCommands.SetTraceProbe(scopeSettings.Traces[id].Id, scopeSettings.Probes[selected]);
                }
            }

        /// <summary>
        /// Maps a probe type to its 16x16 button image; user-defined and any unlisted type fall
        /// back to the test-leads image.
        /// </summary>
        public static Image GetProbeGraphic(TraceProbe.TraceProbeType probeType)
            {
            Image retVal = null;
            switch (probeType)
                {
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                    retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_test_leads_16x16;
                    break;
               
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                     retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_mcdwell60_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                     retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_mcdwell90_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                    retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_inj_pulse_width_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                     retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_pulse_width_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                     retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_dutycycle_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                     retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_hz_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                    retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_volts_ac_rms_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                    retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_volts_avg_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                     retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_vacuum100_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                     retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_pressure100_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                    retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_pressure500_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                     retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_pressure5000_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20:
                    retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_20amp_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40:
                     retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_40amp_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60:
                     retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_60amp_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_IGNITION:
                    retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_ignition_probe_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_OHMS:                    
                    retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_ohms_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_DIODE:
                     retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_diode_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_USER_DEFINED:
                    retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_test_leads_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE:
                    retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_EEDM506D_temperature_16x16;
                     break;

                case TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM:
                    retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_MT5030_vacuum_16x16;
                    break;

                case TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE:
                    retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_MT5030_pressure_16x16;
                    break;

                default:
                    retVal = Dortatro.Scope.Presentation.Properties.Resources.tripoli_button_test_leads_16x16;
                     break;
                }

            return retVal;
            }

        private void SetFormColors()
            {
            // Without ColorSettings the designer colours stay; Back and Exit use the not-selected
            // visual-style flag.
            if (ColorSettings != null)
                {
                this.BackColor = this.ColorSettings.FormBackColor;
                this.ForeColor = this.ColorSettings.FormForeColor;

                this.backButton.BackColor = this.ColorSettings.FormButtonBackColor;
                this.backButton.ForeColor = this.ColorSettings.FormButtonForeColor;
                this.backButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.exitButton.BackColor = this.ColorSettings.FormButtonBackColor;
                this.exitButton.ForeColor = this.ColorSettings.FormButtonForeColor;
                this.exitButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                }
            }

        /// <summary>
        /// Releases components and unhooks event handlers
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
            {
            // Unhooking runs only when disposing with components created, which
            // InitializeComponent always does. Removing a new delegate for the same method and
            // target removes the existing subscription, and removing one that is no longer
            // attached (Layout after Shown) has no effect.
            if (disposing && (components != null))
                {
                components.Dispose();

                // Unhook events.
                this.Load -= new EventHandler(OnFormLoad);
                FormClosing -= new FormClosingEventHandler(OnFormClosing);
                Layout -= OnFormLayout;

                this.backButton.Click -= new EventHandler(this.ButtonClickHandler);
                this.exitButton.Click -= new EventHandler(this.ButtonClickHandler);

                foreach (Control control in probeGroup.Controls)
                    {
                    if (control is SelectedButton)
                        {
                        ((SelectedButton)control).Click -= new EventHandler(ButtonClickHandler);
                        }
                    }

                }

            base.Dispose(disposing);
            // Set after base disposal so that Disposed reports true only once cleanup has
            // finished.
            this.disposed = true;
            }

 
        #endregion Implementation

        #region Component Designer generated code

        /// <summary>
        /// Initializes the component objects
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.backButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.probeGroup = new System.Windows.Forms.GroupBox();


            this.SuspendLayout();
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.backButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.backButton.Location = new System.Drawing.Point(12, 287);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 25);
            this.backButton.TabIndex = 0;
            this.backButton.Text = "&Back";
            this.backButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.backButton, "Closes the window");
            // 
            // exitButton
            // 
            this.exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.exitButton.Location = new System.Drawing.Point(375, 287);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 25);
            this.exitButton.TabIndex = 2;
            this.exitButton.Text = "&Exit";
            this.exitButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.exitButton, "Exits Window");
            // 
            // probeGroup
            // 
            this.probeGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.probeGroup.Location = new System.Drawing.Point(12, 12);
            this.probeGroup.Name = "probeGroup";
            this.probeGroup.Size = new System.Drawing.Size(438, 262);
            this.probeGroup.TabIndex = 1;
            this.probeGroup.TabStop = false;
            // 
            // TraceProbeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(462, 324);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.probeGroup);
            this.Controls.Add(this.backButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = true;
            this.Name = "TraceProbeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Trace Probe X Setup";
            this.ResumeLayout(false);
            

            }
        #endregion Component Designer generated code

        #region Members

        /// <summary>
        /// True only while OnFormClosing calls ButtonClickHandler, so that the handler does not
        /// call Close again.
        /// </summary>
        private bool formClosing = false;

        /// <summary>
        /// Buttons per column; it sets the column break in SetupForm and caps the row count used
        /// for the height.
        /// </summary>
        private const int MaxButtonsPerColumn = 9;
        // Dynamic control formatting
        const int ButtonVerticalSpacing = 5;
        const int ButtonHorizontalSpacing = 15;
        const int ButtonStartLocationX = 6;
        const int ButtonStartLocationY = 19;
        const int StartingTabIndex = 3;
        const int ButtonGraphicWidth = 20;
        /// <summary>
        /// The minimum move in pixels, on each axis, from the click point before a drag moves the
        /// form.
        /// </summary>
        const int AllowedPointOffset = 3;

        private ScopeSettings scopeSettings;
        private TraceId id;
        /// <summary>
        /// The probe name of the current choice; SetProbe uses it as the key into
        /// ScopeSettings.Probes.
        /// </summary>
        private String selected = String.Empty;

        private Boolean disposed = false;
        /// <summary>
        /// Makes sure SetupForm and SetFormColors run only on the first ScopeSettings assignment,
        /// so buttons are not added twice.
        /// </summary>
        private Boolean formLoaded = false;
        private Boolean showExit = false;

        private Boolean dragging = false;
        /// <summary>
        /// The client-coordinate point of the last mouse down, the anchor for dragging.
        /// </summary>
        private Point pointClicked;

        private System.ComponentModel.IContainer components;

        private ToolTip toolTip;        
        private Button backButton;
        private GroupBox probeGroup;
        private Button exitButton;
        

        #endregion Members
        }
    }
