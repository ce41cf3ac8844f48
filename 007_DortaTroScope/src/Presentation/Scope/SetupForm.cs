/*
 * Lets the user view and change scope settings (measurement units, snapshot position after
 * trigger, and ignition setup) in a fixed dialog that can be dragged by its client area. For two
 * hardware types the Ignition tab page is removed. The owner supplies settings commands,
 * presentation and playback commands and colours through setters, then assigns ScopeSettings. That
 * assignment builds the ignition layout the first time or after an ignition type change, and
 * refreshes every control from the settings each time. User clicks are dispatched by control name
 * to the settings commands. The form centre is saved as a screen percentage on closing and
 * restored on each layout pass until the form is shown.
 */
namespace Dortatro.Scope.Presentation.Scope
{
    using Dortatro.Scope.Business.Interfaces;
    using Dortatro.Scope.Common.Library;
    using Dortatro.Scope.Presentation.Interfaces;
    using Dortatro.Scope.Presentation.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Back closes with DialogResult.OK. Exit closes with Cancel, and so do the firing order and
    /// cylinder buttons when their form call returns true.
    /// </summary>
    public class SetupForm : Form
    {
        /// <summary>
        /// Minimum distance in pixels, on both the X and Y axes, from the press point before a drag
        /// moves the form; a 2-pixel drag on either axis leaves the form where it is.
        /// </summary>
        private const int AllowedPointOffset = 3;
        private const int ButtonHorizontalSpacing = 15;
        /// <summary>
        /// Set by Form_Closing before it routes a control-box close through the Back case, so that
        /// case assigns OK without calling Close on a form that is already closing.
        /// </summary>
        private bool formClosing;
        /// <summary>
        /// Set at the end of Dispose and exposed through Disposed so the owner can test it.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// False until the first ScopeSettings assignment has built the layout; afterwards the
        /// layout is rebuilt only when ignitionTypeChanged is set.
        /// </summary>
        private bool formLoaded;
        /// <summary>
        /// Set by ChangePolarity so the next DisplayCylinder keeps the selected polarity position
        /// instead of resetting it to 0 for waste spark; DisplayCylinder clears it again.
        /// </summary>
        private bool changedPolarity;
        /// <summary>
        /// Starts true so the first ScopeSettings assignment runs SetupFormMethod; set again
        /// whenever the ignition type is clicked or corrected, and cleared after the rebuild.
        /// </summary>
        private bool ignitionTypeChanged = true;
        private IContainer components;
        private Button backButton;
        private TabControl tabMain;
        private TabPage tabIgnition;
        private TabPage tabUnits;
        private TabPage tabSnapshot;
        private GroupBox cylindersGroup;
        private GroupBox number1TriggerGroup;
        private GroupBox typeGroup;
        private GroupBox pressureGroup;
        private GroupBox vacuumGroup;
        private GroupBox percentAfterTriggerGroup;
        private SelectedButton percentButton90;
        private SelectedButton percentButton80;
        private SelectedButton percentButton70;
        private SelectedButton percentButton60;
        private SelectedButton percentButton50;
        private SelectedButton percentButton40;
        private SelectedButton percentButton30;
        private SelectedButton percentButton20;
        private SelectedButton percentButton10;
        private ToolTip toolTip;
        private RadioButton kgcm2PressureUnit;
        private RadioButton barPressureUnit;
        private RadioButton kPaPressureUnit;
        private RadioButton psiPressureUnit;
        private RadioButton mmHgVacuumUnit;
        private RadioButton kPaVacuumUnit;
        private RadioButton inHgVacuumUnit;
        private Panel number1TriggerPanel;
        private Panel polarityPanel;
        private GroupBox polarityGroup;
        private RadioButton directType;
        private RadioButton wasteSparkType;
        private RadioButton standardType;
        private RadioButton otherType;
        private Button moveNextPolaritySetting;
        private Button movePreviousPolaritySetting;
        private Button changePolarityNegative;
        private Button changePolarityPositive;
        private TextBox polarity;
        private TextBox description;
        private TextBox rpm;
        private PictureBox snapshotIcon;
        private RadioButton trigger2;
        private RadioButton trigger1;
        /// <summary>
        /// Tag text ("10" to "90") of the highlighted percent button, recorded whenever a button is
        /// selected.
        /// </summary>
        private string selectedSnapshot = string.Empty;
        private GroupBox descriptionGroup;
        private GroupBox rpmGroup;
        private GroupBox firingOrderGroup;
        private Button firingOrderButton;
        private Button cylinderButton;
        private Button exitButton;
        private GroupBox temperatureGroup;
        private RadioButton degCTemperatureUnit;
        private RadioButton degFTemperatureUnit;
        /// <summary>
        /// Localized firing order caption, copied at the end of SetLocalizedText and put back by
        /// DisplayFiringOrder after DisplayRPMFactor has replaced it.
        /// </summary>
        private string firingOrderGroupText = string.Empty;
        /// <summary>
        /// Caption put on the shared firing order group when the Other ignition type shows the RPM
        /// factor.
        /// </summary>
        private string rpmFactorGroupText = string.Empty;
        private IScopeBusinessSettingsCommands settingsCommands;
        private ScopeSettings scopeSettings;
        /// <summary>
        /// Refetched from the ignition settings on every DisplayFiringOrder call.
        /// </summary>
        private string[] firingOrders;
        /// <summary>
        /// Filled by SetupFormMethod; DisplayRPMFactor loops over it, so the setup has to run
        /// before the first display.
        /// </summary>
        private string[] rpmFactors;
        /// <summary>
        /// Localized RPM label placed before each displayed value.
        /// </summary>
        private string rpmDisplayText;
        /// <summary>
        /// Index of the polarity character currently highlighted; moved in steps of 2 and kept
        /// between 0 and the text length minus 1.
        /// </summary>
        private int selectedPolarityPosition;
        /// <summary>
        /// Cylinder counts filled by SetupFormMethod and searched by DisplayCylinder.
        /// </summary>
        private uint[] cylinders;
        private RpmValueList rpmValue;
        /// <summary>
        /// When true, Form_Load and every received RPM update ask playback for a further update,
        /// forming a polling loop.
        /// </summary>
        private bool formMustRequestRpmUpdates;
        private IScopePresentationPlaybackCommands playbackCommands;
        private IScopePresentationCommands presentationCommands;
        /// <summary>
        /// True between MouseDown and MouseUp on the form surface; MouseMove moves the form only
        /// while it is set.
        /// </summary>
        private bool dragging;
        /// <summary>
        /// Press position in client coordinates, kept as the cursor offset inside the form so the
        /// same point stays under the cursor while dragging.
        /// </summary>
        private Point pointClicked;

        /// <summary>
        /// Builds the controls, places Back and Exit around the form middle, applies localized text
        /// and wires every event. For two hardware types the Ignition tab page is removed from the
        /// tab control, which leaves the Units and Snapshot pages.
        /// </summary>
        public SetupForm(ScopeHardwareType hardwareType)
        {
            // Wait cursor until Form_Load resets it.
            this.Cursor = Cursors.WaitCursor;

            this.InitializeComponent();

            // Back ends 7 pixels left of the middle and Exit starts 7 pixels right of it, a
            // 14-pixel gap; with a form width of 320 and button width 75, Back goes to 78 and Exit
            // to 167.
            this.backButton.Left = (this.Width / 2) - 7 - this.backButton.Width;
            this.exitButton.Left = (this.Width / 2) + 7;
            // Runs after InitializeComponent so resource strings replace the designer captions,
            // including the firing order caption that SetLocalizedText stores for later.
            this.SetLocalizedText();

            this.Icon = Resources.TitleBar_SetupIcon;

            if (hardwareType == ScopeHardwareType.ScopeHardwareType_GEP_2channel || hardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2)
            {
                // Hide Ignition tab for GEP and OBDELIA-M2 hardware
                this.tabMain.Controls.Remove(this.tabIgnition);
            }

            // Load, FormClosing and Layout handle startup placement and the saved location; the
            // three mouse handlers let the form be dragged by its client area.
            this.Load += this.Form_Load;
            this.FormClosing += this.Form_Closing;
            this.Layout += this.Form_Layout;
            // Repositioning stops once the form is shown, so later layout passes do not pull a
            // dragged form back to the stored centre.
            this.Shown += (sender, e) => this.Layout -= this.Form_Layout;
            this.MouseDown += this.Form_MouseDown;
            this.MouseUp += this.Form_MouseUp;
            this.MouseMove += this.Form_MouseMove;
            // All buttons and radio buttons route to one of two handlers that switch on the
            // control Name, so each Name set in InitializeComponent must match a case there.
            this.backButton.Click += this.ButtonClickHandler;
            this.exitButton.Click += this.ButtonClickHandler;
            this.percentButton10.Click += this.ButtonClickHandler;
            this.percentButton20.Click += this.ButtonClickHandler;
            this.percentButton30.Click += this.ButtonClickHandler;
            this.percentButton40.Click += this.ButtonClickHandler;
            this.percentButton50.Click += this.ButtonClickHandler;
            this.percentButton60.Click += this.ButtonClickHandler;
            this.percentButton70.Click += this.ButtonClickHandler;
            this.percentButton80.Click += this.ButtonClickHandler;
            this.percentButton90.Click += this.ButtonClickHandler;
            this.movePreviousPolaritySetting.Click += this.ButtonClickHandler;
            this.moveNextPolaritySetting.Click += this.ButtonClickHandler;
            this.changePolarityPositive.Click += this.ButtonClickHandler;
            this.changePolarityNegative.Click += this.ButtonClickHandler;
            this.firingOrderButton.Click += this.ButtonClickHandler;
            this.cylinderButton.Click += this.ButtonClickHandler;
            this.standardType.Click += this.RadioButtonClickHandler;
            this.wasteSparkType.Click += this.RadioButtonClickHandler;
            this.directType.Click += this.RadioButtonClickHandler;
            this.otherType.Click += this.RadioButtonClickHandler;
            this.inHgVacuumUnit.Click += this.RadioButtonClickHandler;
            this.kPaVacuumUnit.Click += this.RadioButtonClickHandler;
            this.mmHgVacuumUnit.Click += this.RadioButtonClickHandler;
            this.psiPressureUnit.Click += this.RadioButtonClickHandler;
            this.kPaPressureUnit.Click += this.RadioButtonClickHandler;
            this.barPressureUnit.Click += this.RadioButtonClickHandler;
            this.kgcm2PressureUnit.Click += this.RadioButtonClickHandler;
            this.degFTemperatureUnit.Click += this.RadioButtonClickHandler;
            this.degCTemperatureUnit.Click += this.RadioButtonClickHandler;
            this.trigger1.Click += this.RadioButtonClickHandler;
            this.trigger2.Click += this.RadioButtonClickHandler;
        }

        private enum CylinderType
        {
            Increment,
            Decrement
        }

        private enum FiringOrderType
        {
            Increment,
            Decrement
        }

        /// <summary>
        /// Direction for ChangePolarityPosition; each step moves two characters.
        /// </summary>
        private enum PolarityPositionType
        {
            Next,
            Previous
        }

        /// <summary>
        /// Sign ChangePolarity writes at the selected position; the opposite sign goes to its
        /// partner position.
        /// </summary>
        private enum PolarityType
        {
            Positive,
            Negative
        }

        private enum RpmFactorType
        {
            Next,
            Previous
        }

        /// <summary>
        /// Dispatches every button click by control Name. Percent buttons pass their Tag, parsed as
        /// an integer, to SetSnapshotPercent; the four polarity buttons move or change the selected
        /// polarity character; the firing order and cylinder buttons call presentationCommands and
        /// close this form with Cancel when that call returns true. A name with no case throws.
        /// </summary>
        private void ButtonClickHandler(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            switch (((Button)sender).Name)
            {
                case "backButton":
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    // When Form_Closing routed a control-box close here, only DialogResult is set,
                    // because closing is already in progress.
                    if (!this.formClosing)
                    {
                        this.Close();
                    }
                    break;
                case "exitButton":
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    if (!this.formClosing)
                    {
                        this.Close();
                    }
                    break;
                case "percentButton10":
                case "percentButton20":
                case "percentButton30":
                case "percentButton40":
                case "percentButton50":
                case "percentButton60":
                case "percentButton70":
                case "percentButton80":
                case "percentButton90":
                    // Tag "30" parses to 30, which SetSnapshotPercent casts to
                    // SnapshotPercentAfter.
                    this.SetSnapshotPercent(int.Parse(((Button)sender).Tag.ToString()));
                    break;
                case "movePreviousPolaritySetting":
                    this.ChangePolarityPosition(PolarityPositionType.Previous);
                    break;
                case "moveNextPolaritySetting":
                    this.ChangePolarityPosition(PolarityPositionType.Next);
                    break;
                case "changePolarityPositive":
                    this.ChangePolarity(PolarityType.Positive);
                    break;
                case "changePolarityNegative":
                    this.ChangePolarity(PolarityType.Negative);
                    break;
                case "firingOrderButton":
                    // Only a true result from the presentation commands closes this form; false
                    // leaves it open with its settings.
                    if (this.presentationCommands.ShowFiringOrderForm(true))
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        if (!this.formClosing)
                        {
                            this.Close();
                        }
                    }
                    break;
                case "cylinderButton":
                    if (this.presentationCommands.ShowIgnitionCylinderForm(true))
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        if (!this.formClosing)
                        {
                            this.Close();
                        }
                    }
                    break;
                default:
                    throw new Exception("Invalid Button Name");
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sends the clicked ignition type, unit or number-one trigger to the settings commands.
        /// Ignition type cases also set ignitionTypeChanged so the next ScopeSettings assignment
        /// rebuilds the layout for the new type. Setting Checked in code, as DisplaySettings does,
        /// does not raise Click, so only user clicks reach here.
        /// </summary>
        private void RadioButtonClickHandler(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            switch (((RadioButton)sender).Name)
            {
                case "standardType":
                    this.ignitionTypeChanged = true;
                    this.settingsCommands.SetIgnitionType(Ignition.Type.Conventional);
                    break;
                case "wasteSparkType":
                    this.ignitionTypeChanged = true;
                    this.settingsCommands.SetIgnitionType(Ignition.Type.WasteSpark);
                    break;
                case "directType":
                    this.ignitionTypeChanged = true;
                    this.settingsCommands.SetIgnitionType(Ignition.Type.Direct);
                    break;
                case "otherType":
                    this.ignitionTypeChanged = true;
                    this.settingsCommands.SetIgnitionType(Ignition.Type.Other);
                    break;
                case "inHgVacuumUnit":
                    this.settingsCommands.SetVacuumUnits(VacuumUnits.inHg);
                    break;
                case "kPaVacuumUnit":
                    this.settingsCommands.SetVacuumUnits(VacuumUnits.kPa);
                    break;
                case "mmHgVacuumUnit":
                    this.settingsCommands.SetVacuumUnits(VacuumUnits.mmHg);
                    break;
                case "psiPressureUnit":
                    this.settingsCommands.SetPressureUnits(PressureUnits.psi);
                    break;
                case "kPaPressureUnit":
                    this.settingsCommands.SetPressureUnits(PressureUnits.kPa);
                    break;
                case "barPressureUnit":
                    this.settingsCommands.SetPressureUnits(PressureUnits.bar);
                    break;
                case "kgcm2PressureUnit":
                    this.settingsCommands.SetPressureUnits(PressureUnits.kgcm2);
                    break;
                case "degFTemperatureUnit":
                    this.settingsCommands.SetTemperatureUnits(TemperatureUnits.degF);
                    break;
                case "degCTemperatureUnit":
                    this.settingsCommands.SetTemperatureUnits(TemperatureUnits.degC);
                    break;
                case "trigger1":
                case "trigger2":
                    // Both trigger radios share this case; the Tag, set to Coil or Plug by
                    // SetupFormMethod, decides the trigger, and a Tag matching neither sends
                    // nothing.
                    if (((RadioButton)sender).Tag.ToString() == Ignition.Number1Trigger.Coil.ToString())
                    {
                        this.settingsCommands.SetIgnitionNumberOneTrigger(Ignition.Number1Trigger.Coil);
                    }
                    else if (((RadioButton)sender).Tag.ToString() == Ignition.Number1Trigger.Plug.ToString())
                    {
                        this.settingsCommands.SetIgnitionNumberOneTrigger(Ignition.Number1Trigger.Plug);
                    }
                    break;
                default:
                    throw new Exception("Invalid RadioButton Name");
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Applies the default font and clears the constructor's wait cursor. When polling is
        /// enabled and playback commands are set, it sends the first RPM request; later requests
        /// come from the RpmDataUpdate setter.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            this.Font = CommonFont.GetDefaultFont();
            // Actual placement comes from Form_Layout, which runs until the form is shown.
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Cursor = Cursors.Default;
            if (this.formMustRequestRpmUpdates && (this.playbackCommands != null))
            {
                this.playbackCommands.RequestRpmUpdate();
            }
        }

        /// <summary>
        /// Gives a close without Back or Exit, such as one from the control box, the same OK result
        /// as Back. It then stores the form centre as a percentage of the screen size for
        /// Form_Layout to restore.
        /// </summary>
        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            // DialogResult is already OK or Cancel when Back, Exit or a firing order or cylinder
            // call started the close, so the Back case is not run a second time.
            if ((this.DialogResult != System.Windows.Forms.DialogResult.OK) && (this.DialogResult != System.Windows.Forms.DialogResult.Cancel))
            {
                this.formClosing = true;
                this.ButtonClickHandler(this.backButton, null);
            }
            // Example: Location.X 500, Width 320 and a screen width of 1920 give (500 + 160) * 100
            // / 1920 = 34.375; rounding keeps four decimals.
            double X = Math.Round((double)(((this.Location.X + ((float)this.Width / 2)) * 100f) / Screen.GetBounds(this).Width), 4);
            double Y = Math.Round((double)(((this.Location.Y + ((float)this.Height / 2)) * 100f) / Screen.GetBounds(this).Height), 4);
            // The key must match the one read back in Form_Layout.
            ScopeConfiguration.Instance.SetFormCenterLocationPercent("SetupForm", X, Y);
        }

        /// <summary>
        /// Runs on every layout pass until the form is shown and moves the form to the stored
        /// centre each time. This setter replaces StartPosition.
        /// </summary>
        private void Form_Layout(object sender, LayoutEventArgs e)
        {
            // The default is the screen centre, kept when either stored percentage is negative.
            int X = (Screen.GetBounds(this).Width / 2) - (this.Width / 2);
            int Y = (Screen.GetBounds(this).Height / 2) - (this.Height / 2);
            double percentX;
            double percentY;
            ScopeConfiguration.Instance.GetFormCenterLocationPercent("SetupForm", out percentX, out percentY);
            if (percentX >= 0 && percentY >= 0)
            {
                // Reverses Form_Closing: 34.375 * 1920 / 100 = 660, and subtracting half the width
                // (160) gives X = 500.
                X = (int)(percentX * Screen.GetBounds(this).Width / 100.0 - this.Width / 2);
                Y = (int)(percentY * Screen.GetBounds(this).Height / 100.0 - this.Height / 2);
            }
            // BoundsSpecified.Location leaves the size untouched.
            this.SetBounds(X, Y, this.Width, this.Height, System.Windows.Forms.BoundsSpecified.Location);
        }

        /// <summary>
        /// Records the press point and starts dragging; presses on child controls raise their own
        /// events and do not start a drag.
        /// </summary>
        private void Form_MouseDown(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.NoMove2D;
            this.dragging = true;
            this.pointClicked = new Point(e.X, e.Y);
        }

        private void Form_MouseUp(object sender, MouseEventArgs e)
        {
            this.dragging = false;
            this.Cursor = Cursors.Default;
        }

        private void Form_MouseMove(object sender, MouseEventArgs e)
        {
            // Both axes must be at least AllowedPointOffset pixels from the press point, so a
            // purely horizontal or vertical drag does not move the form.
            if (Math.Abs(e.X - this.pointClicked.X) >= AllowedPointOffset && Math.Abs(e.Y - this.pointClicked.Y) >= AllowedPointOffset && this.dragging)
            {
                // Cursor screen position minus the press offset is where the client area origin
                // should go.
                Point point = this.PointToScreen(new Point(e.X, e.Y));
                point.Offset(-this.pointClicked.X, -this.pointClicked.Y);
                Point clientOrigin = this.PointToScreen(Point.Empty);
                // Adding Location minus the client origin on screen (the border and title size)
                // turns that into a window location. Example: press at (40, 10), cursor at screen
                // (700, 300), client origin 8 and 31 pixels inside the window: (660, 290), then
                // (652, 259).
                point.Offset(this.Location.X - clientOrigin.X, this.Location.Y - clientOrigin.Y);
                this.Location = point;
            }
        }

        /// <summary>
        /// True once Dispose has run.
        /// </summary>
        public bool Disposed
        {
            get
            {
                return this.disposed;
            }
        }

        /// <summary>
        /// Must be set before ScopeSettings is assigned. The ScopeSettings setter and the click
        /// handlers call it directly; SetupFormMethod and SetSnapshotPercent check it for null
        /// first.
        /// </summary>
        public IScopeBusinessSettingsCommands SettingsCommands
        {
            set
            {
                this.settingsCommands = value;
            }
        }

        /// <summary>
        /// Each assignment refreshes all controls from the new settings. The layout, lists and
        /// colours are rebuilt only on the first assignment or after an ignition type change. That
        /// rebuild must come before DisplaySettings, because DisplayCylinder and DisplayRPMFactor
        /// search the arrays SetupFormMethod fills. SetFormColors clears the percent buttons'
        /// selection, and DisplaySettings then selects the current one again.
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            set
            {
                this.scopeSettings = value;
                if (!this.formLoaded || this.ignitionTypeChanged)
                {
                    this.SetupFormMethod();
                    this.SetFormColors();
                    this.ignitionTypeChanged = false;
                    this.formLoaded = true;
                }
                this.DisplaySettings();
                // Unit groups are enabled or disabled, not hidden, so an unsupported unit stays
                // visible but cannot be changed.
                this.vacuumGroup.Enabled = scopeSettings.HasVacuumUnits;
                this.pressureGroup.Enabled = scopeSettings.HasPressureUnits;
                this.temperatureGroup.Enabled = scopeSettings.HasTemperatureUnits;
                this.percentAfterTriggerGroup.Enabled = scopeSettings.IsModifiablePercentAfterTrigger;
            }
        }

        /// <summary>
        /// Read by SetFormColors during the rebuild; when null, the designer colours stay. It has
        /// to be assigned before the first ScopeSettings assignment for the colours to apply then.
        /// </summary>
        public ColorSettings ColorSettings { get; set; }

        public IScopePresentationPlaybackCommands PlaybackCommands
        {
            set
            {
                this.playbackCommands = value;
            }
        }

        public IScopePresentationCommands PresentationCommands
        {
            set
            {
                this.presentationCommands = value;
            }
        }

        /// <summary>
        /// Index into the tab pages in their current order; with the Ignition tab removed, only 0
        /// (Units) and 1 (Snapshot) remain.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return this.tabMain.SelectedIndex;
            }

            set
            {
                this.tabMain.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Shows the first value of the list and, while polling is enabled and playback commands
        /// are set, asks for the next update.
        /// </summary>
        public RpmValueList RpmDataUpdate
        {
            set
            {
                this.rpmValue = value;
                this.DisplayRPMValue();
                if (this.formMustRequestRpmUpdates && (this.playbackCommands != null))
                {
                    this.playbackCommands.RequestRpmUpdate();
                }
            }
        }

        /// <summary>
        /// Read at Form_Load and on every RPM update; set it before the form loads for the first
        /// request to go out.
        /// </summary>
        public bool FormMustRequestRpmUpdates
        {
            set
            {
                this.formMustRequestRpmUpdates = value;
            }
        }

        /// <summary>
        /// Writes the chosen sign at the selected position and the opposite sign at a partner
        /// position about half the text length away, then sends the whole string to the settings
        /// commands. The text box is not touched here; DisplayPolarity rewrites it from the
        /// settings on the next refresh.
        /// </summary>
        private void ChangePolarity(PolarityType typ)
        {
            string changedPolarityText = string.Empty;
            char[] tmpPolarityArray = this.polarity.Text.ToCharArray();
            int TmpPolarityPosition = 0;
            bool isPositiveReplace = false;
            for (int i = 0; i < tmpPolarityArray.Length; i++)
            {
                // The loop only locates the selected index and stops after handling it.
                if (i == this.selectedPolarityPosition)
                {
                    if (typ == PolarityType.Negative)
                    {
                        tmpPolarityArray[i] = '-';
                        isPositiveReplace = false;
                    }
                    else
                    {
                        tmpPolarityArray[i] = '+';
                        isPositiveReplace = true;
                    }

                    // Partner index: with a 7-character text, (7 + 1) / 2 = 4, so selected 2 pairs
                    // with 6. Selected 4 gives 8, past the last index 6, so the partner becomes 4
                    // - 4 = 0.
                    TmpPolarityPosition = this.selectedPolarityPosition + (tmpPolarityArray.Length + 1) / 2;
                    if (TmpPolarityPosition > (tmpPolarityArray.Length - 1))
                    {
                        TmpPolarityPosition = this.selectedPolarityPosition - (tmpPolarityArray.Length + 1) / 2;
                    }

                    if (isPositiveReplace)
                    {
                        tmpPolarityArray[TmpPolarityPosition] = '-';
                    }
                    else
                    {
                        tmpPolarityArray[TmpPolarityPosition] = '+';
                    }

                    break;
                }
            }

            foreach (char c in tmpPolarityArray)
            {
                changedPolarityText += c.ToString();
            }

            // Tells DisplayCylinder to keep selectedPolarityPosition on the refresh that follows.
            this.changedPolarity = true;
            this.settingsCommands.SetIgnitionPolarity(changedPolarityText);
        }

        /// <summary>
        /// Moves the selection two characters at a time, clamps it to the text, highlights that
        /// character and enables each arrow unless the selection is at that end. Example with 7
        /// characters: Next from 4 gives 6 and disables Next; Next from 6 gives 8, clamped to 6;
        /// Previous from 0 gives -2, clamped to 0 and disabling Previous.
        /// </summary>
        private void ChangePolarityPosition(PolarityPositionType typ)
        {
            if (typ == PolarityPositionType.Next)
            {
                this.selectedPolarityPosition += 2;
                if (this.selectedPolarityPosition >= this.polarity.Text.Length)
                {
                    this.selectedPolarityPosition = this.polarity.Text.Length - 1;
                }
            }
            else
            {
                this.selectedPolarityPosition -= 2;
                if (this.selectedPolarityPosition < 0)
                {
                    this.selectedPolarityPosition = 0;
                }
            }

            // HideSelection is false on this box, so the highlight stays visible while the arrow
            // buttons have the focus.
            this.polarity.Select(this.selectedPolarityPosition, 1);
            if (this.selectedPolarityPosition >= this.polarity.Text.Length - 1)
            {
                this.moveNextPolaritySetting.Enabled = false;
            }
            else
            {
                this.moveNextPolaritySetting.Enabled = true;
            }

            if (this.selectedPolarityPosition <= 0)
            {
                this.movePreviousPolaritySetting.Enabled = false;
            }
            else
            {
                this.movePreviousPolaritySetting.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the configured cylinder count when it appears in the cylinders list; otherwise the
        /// button text stays as it was. For waste spark, it also resets the polarity selection to
        /// the first character unless this refresh follows ChangePolarity.
        /// </summary>
        private void DisplayCylinder()
        {
            for (int i = 0; i < this.cylinders.Length; i++)
            {
                if (this.cylinders[i] == this.scopeSettings.Ignition.NumberOfCylinders)
                {
                    this.cylinderButton.Text = this.cylinders[i].ToString();
                    break;
                }
            }

            if (this.scopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark && !this.changedPolarity)
            {
                this.selectedPolarityPosition = 0;
            }
            else
            {
                // Clearing the flag means only the first refresh after a polarity change keeps the
                // position.
                this.changedPolarity = false;
            }
        }

        /// <summary>
        /// Puts the configured firing order on the shared button and restores the firing order
        /// caption that DisplayRPMFactor may have replaced; with no match, both stay unchanged.
        /// </summary>
        private void DisplayFiringOrder()
        {
            this.firingOrders = this.scopeSettings.Ignition.GetFiringOrderTexts();
            for (int i = 0; i < this.firingOrders.Length; i++)
            {
                if (this.firingOrders[i] == this.scopeSettings.Ignition.FiringOrder)
                {
                    this.firingOrderButton.Text = this.firingOrders[i].ToString();
                    this.firingOrderGroup.Text = this.firingOrderGroupText;
                    break;
                }
            }
        }

        /// <summary>
        /// Loads the polarity string, highlights the character at selectedPolarityPosition and sets
        /// the arrow buttons with the same end rules as ChangePolarityPosition.
        /// </summary>
        private void DisplayPolarity()
        {
            this.polarity.Text = this.scopeSettings.Ignition.Polarity;
            this.polarity.Select(this.selectedPolarityPosition, 1);
            if (this.selectedPolarityPosition >= this.polarity.Text.Length - 1)
            {
                this.moveNextPolaritySetting.Enabled = false;
            }
            else
            {
                this.moveNextPolaritySetting.Enabled = true;
            }

            if (this.selectedPolarityPosition <= 0)
            {
                this.movePreviousPolaritySetting.Enabled = false;
            }
            else
            {
                this.movePreviousPolaritySetting.Enabled = true;
            }
        }

        /// <summary>
        /// For the Other type, reuses the firing order button and group to show the current RPM
        /// factor text under the RPM factor caption; with no match in rpmFactors, both stay
        /// unchanged.
        /// </summary>
        private void DisplayRPMFactor()
        {
            for (int i = 0; i < this.rpmFactors.Length; i++)
            {
                // The stored factor is converted to its text through the ignition settings so it
                // can be compared with the list entries.
                if (this.rpmFactors[i] == this.scopeSettings.Ignition.GetRPMFactorText(this.scopeSettings.Ignition.RPMFactor))
                {
                    this.firingOrderButton.Text = this.rpmFactors[i].ToString();
                    this.firingOrderGroup.Text = this.rpmFactorGroupText;
                    break;
                }
            }
        }

        /// <summary>
        /// Joins the localized label and the first list entry with a space, so a label L and a
        /// value of 850 give "L 850".
        /// </summary>
        private void DisplayRPMValue()
        {
            this.rpm.Text = this.rpmDisplayText + " " + this.rpmValue[0].Value.ToString();
        }

        /// <summary>
        /// Checks the trigger radio whose Tag equals the configured number-one trigger name. Tags
        /// are assigned in SetupFormMethod for Conventional and Direct, the two types that call
        /// this.
        /// </summary>
        private void DisplayTrigger()
        {
            foreach (Control control in this.number1TriggerGroup.Controls)
            {
                if (control is RadioButton)
                {
                    if (control.Tag.ToString() == this.scopeSettings.Ignition.NumberOneTrigger.ToString())
                    {
                        ((RadioButton)control).Checked = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the current settings into the controls. Each unit group checks the radio whose
        /// Tag equals the enum name, for example Tag "kPa" for kPa. The snapshot group highlights
        /// the button whose Tag matches the percentage. The ignition part fills the description and
        /// the panels of the configured type.
        /// </summary>
        private void DisplaySettings()
        {
            foreach (Control control in this.vacuumGroup.Controls)
            {
                if (control is RadioButton)
                {
                    if (control.Tag.ToString() == this.scopeSettings.VacuumUnits.ToString())
                    {
                        ((RadioButton)control).Checked = true;
                        break;
                    }
                }
            }

            foreach (Control control in this.pressureGroup.Controls)
            {
                if (control is RadioButton)
                {
                    if (control.Tag.ToString() == this.scopeSettings.PressureUnits.ToString())
                    {
                        ((RadioButton)control).Checked = true;
                        break;
                    }
                }
            }

            foreach (Control control in this.temperatureGroup.Controls)
            {
                if (control is RadioButton)
                {
                    if (control.Tag.ToString() == this.scopeSettings.TemperatureUnits.ToString())
                    {
                        ((RadioButton)control).Checked = true;
                        break;
                    }
                }
            }

            // Clears every highlight first so at most one percent button ends up selected.
            this.ResetSelectedButtons();
            foreach (Control control in this.percentAfterTriggerGroup.Controls)
            {
                if (control is SelectedButton)
                {
                    // Tag "50" matches when the commands report the value whose integer is 50.
                    if (int.Parse(control.Tag.ToString()) == (int)this.settingsCommands.SnapshotPercentAfter)
                    {
                        ((SelectedButton)control).Selected = true;
                        ((SelectedButton)control).Modifiable = this.scopeSettings.IsModifiablePercentAfterTrigger;
                        this.selectedSnapshot = control.Tag.ToString();
                        break;
                    }
                }
            }

            // When the type radio does not match the settings, the radio is checked and the type
            // is sent back through SetIgnitionType with ignitionTypeChanged set, so the next
            // ScopeSettings assignment rebuilds the layout for that type.
            switch (this.scopeSettings.Ignition.IgnitionType)
            {
                case Ignition.Type.Conventional:
                    if (!this.standardType.Checked)
                    {
                        this.standardType.Checked = true;
                        this.ignitionTypeChanged = true;
                        this.settingsCommands.SetIgnitionType(Ignition.Type.Conventional);
                    }

                    // The Standard type chooses its description by the number-one trigger: coil
                    // text or plug text.
                    if (this.scopeSettings.Ignition.NumberOneTrigger == Ignition.Number1Trigger.Coil)
                    {
                        this.description.Text = Resources.SetupForm_StandardCoilDescriptionText;
                    }
                    else
                    {
                        this.description.Text = Resources.SetupForm_StandardPlugDescriptionText;
                    }

                    this.DisplayCylinder();
                    this.DisplayTrigger();
                    this.DisplayFiringOrder();
                    break;
                case Ignition.Type.Direct:
                    if (!this.directType.Checked)
                    {
                        this.directType.Checked = true;
                        this.ignitionTypeChanged = true;
                        this.settingsCommands.SetIgnitionType(Ignition.Type.Direct);
                    }

                    this.description.Text = Resources.SetupForm_DirectDescriptionText;
                    this.DisplayCylinder();
                    this.DisplayTrigger();
                    this.DisplayFiringOrder();
                    break;
                case Ignition.Type.WasteSpark:
                    if (!this.wasteSparkType.Checked)
                    {
                        this.wasteSparkType.Checked = true;
                        this.ignitionTypeChanged = true;
                        this.settingsCommands.SetIgnitionType(Ignition.Type.WasteSpark);
                    }

                    this.description.Text = Resources.SetupForm_WasteSparkDescriptionText;
                    this.DisplayCylinder();
                    // Waste spark shows polarity instead of the trigger; both panels sit at the
                    // same place, and SetupFormMethod shows whichever the settings support.
                    this.DisplayPolarity();
                    this.DisplayFiringOrder();
                    break;
                case Ignition.Type.Other:
                    if (!this.otherType.Checked)
                    {
                        this.otherType.Checked = true;
                        this.ignitionTypeChanged = true;
                        this.settingsCommands.SetIgnitionType(Ignition.Type.Other);
                    }

                    this.description.Text = Resources.SetupForm_OtherDescriptionText;
                    // Other shows only the RPM factor, on the firing order button.
                    this.DisplayRPMFactor();

                    break;
                default:
                    throw new Exception("Invalid Ignition Type");
            }
        }

        /// <summary>
        /// Unhighlights every percent button in the snapshot group, skipping the icon.
        /// </summary>
        private void ResetSelectedButtons()
        {
            foreach (Control control in this.percentAfterTriggerGroup.Controls)
            {
                if (control is SelectedButton)
                {
                    ((SelectedButton)control).Selected = false;
                }
            }
        }

        /// <summary>
        /// Replaces designer captions with resource strings. The firing order caption is copied
        /// last so DisplayFiringOrder can restore it after DisplayRPMFactor. The RPM box starts as
        /// the label followed by 0 until the first update arrives.
        /// </summary>
        private void SetLocalizedText()
        {
            this.Text = Properties.Resources.SetupFormText;
            this.tabUnits.Text = Resources.SetupForm_UnitsTabText;
            this.vacuumGroup.Text = Resources.SetupForm_VacuumGroupText;
            this.pressureGroup.Text = Resources.SetupForm_PressureGroupText;
            this.inHgVacuumUnit.Text = Resources.SetupForm_InHgVacuumUnitText;
            this.mmHgVacuumUnit.Text = Resources.SetupForm_MmHgVacuumUnitText;
            this.kPaVacuumUnit.Text = Resources.SetupForm_KPaVacuumUnitText;
            this.psiPressureUnit.Text = Resources.SetupForm_PsiPressureUnitText;
            this.barPressureUnit.Text = Resources.SetupForm_BarPressureUnitText;
            this.kPaPressureUnit.Text = Resources.SetupForm_KPaPressureUnitText;
            this.kgcm2PressureUnit.Text = Resources.SetupForm_KgPerCm2PressureUnitText;
            this.degFTemperatureUnit.Text = Resources.SetupForm_DegFTemperatureUnitText;
            this.degCTemperatureUnit.Text = Resources.SetupForm_DegCTemperatureUnitText;

            this.tabSnapshot.Text = Resources.SetupForm_SnapshotTabText;
            this.percentAfterTriggerGroup.Text = Resources.SetupForm_PercentAfterTriggerGroupText;

            this.tabIgnition.Text = Resources.SetupForm_IgnitionTabText;
            this.typeGroup.Text = Resources.SetupForm_TypeGroupText;

            this.standardType.Text = Resources.SetupForm_StandarButtonText;
            this.wasteSparkType.Text = Resources.SetupForm_WasteSparkButtonText;
            this.directType.Text = Resources.SetupForm_DirectButtonText;
            this.otherType.Text = Resources.SetupForm_OtherButtonText;
            this.cylindersGroup.Text = Resources.SetupForm_CylinderGroupText;
            this.firingOrderGroup.Text = Resources.SetupForm_FiringOrderGroupText;

            this.polarityGroup.Text = Resources.SetupForm_PolarityGroupText;
            this.rpmFactorGroupText = Resources.SetupForm_RpmFactorGroupText;

            this.number1TriggerGroup.Text = Resources.SetupForm_Number1TriggerGroupText;
            this.backButton.Text = Resources.SetupForm_BackButtonText;
            this.exitButton.Text = Resources.SetupForm_ExitButtonText;
            this.toolTip.SetToolTip(this.backButton, Resources.SetupForm_BackButtonToolTip);
            this.descriptionGroup.Text = Resources.SetupForm_DescriptionGroupText;
            this.rpmGroup.Text = Resources.SetupForm_RpmGroupText;
            this.rpmDisplayText = Resources.SetupForm_RpmText;
            this.rpm.Text = this.rpmDisplayText + " 0";

            this.firingOrderGroupText = this.firingOrderGroup.Text;
        }

        /// <summary>
        /// Stores the percentage through the settings commands, then highlights the button that
        /// matches the value read back from them. With no commands set, nothing changes.
        /// </summary>
        private void SetSnapshotPercent(int percent)
        {
            if (this.settingsCommands != null)
            {
                this.settingsCommands.SnapshotPercentAfter = (SnapshotPercentAfter)percent;
                this.ResetSelectedButtons();
                foreach (Control control in this.percentAfterTriggerGroup.Controls)
                {
                    if (control is SelectedButton)
                    {
                        if (int.Parse(control.Tag.ToString()) == (int)this.settingsCommands.SnapshotPercentAfter)
                        {
                            ((SelectedButton)control).Selected = true;
                            this.selectedSnapshot = control.Tag.ToString();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the cylinder and RPM factor lists and resets the polarity selection. Each
        /// ignition group is made visible when the settings support it and enabled when they allow
        /// changes. Trigger captions and Tags are assigned for Conventional and Direct only.
        /// Finally the current snapshot percentage is highlighted.
        /// </summary>
        private void SetupFormMethod()
        {
            this.cylinders = this.scopeSettings.Ignition.GetCylinders();
            this.rpmFactors = this.scopeSettings.Ignition.GetRPMFactorTexts();
            this.selectedPolarityPosition = 0;

            this.typeGroup.Visible = this.scopeSettings.Ignition.IsSupportedType;
            this.typeGroup.Enabled = this.scopeSettings.Ignition.IsModifiableType;

            this.cylindersGroup.Visible = this.scopeSettings.Ignition.IsSupportedNumberOfCylinders;
            this.cylindersGroup.Enabled = this.scopeSettings.Ignition.IsModifiableNumberOfCylinders;

            // The trigger panel and polarity panel share one location; their visibility decides
            // which appears.
            if (this.scopeSettings.Ignition.IsSupportedNumberOneTriggerCoil || this.scopeSettings.Ignition.IsSupportedNumberOneTriggerPlug)
            {
                this.number1TriggerPanel.Visible = true;
            }
            else
            {
                this.number1TriggerPanel.Visible = false;
            }

            if (this.scopeSettings.Ignition.IsModifiableNumberOneTriggerCoil || this.scopeSettings.Ignition.IsModifiableNumberOneTriggerPlug)
            {
                this.number1TriggerPanel.Enabled = true;
            }
            else
            {
                this.number1TriggerPanel.Enabled = false;
            }

            // Each trigger radio follows its own support and modifiability flags inside the panel.
            this.trigger1.Visible = this.scopeSettings.Ignition.IsSupportedNumberOneTriggerCoil;
            this.trigger1.Enabled = this.scopeSettings.Ignition.IsModifiableNumberOneTriggerCoil;

            this.trigger2.Visible = this.scopeSettings.Ignition.IsSupportedNumberOneTriggerPlug;
            this.trigger2.Enabled = this.scopeSettings.Ignition.IsModifiableNumberOneTriggerPlug;

            // The firing order group also carries the RPM factor, so it is shown or enabled if
            // either option qualifies.
            if (this.scopeSettings.Ignition.IsSupportedFiringOrder || this.scopeSettings.Ignition.IsSupportedRPMFactor)
            {
                this.firingOrderGroup.Visible = true;
            }
            else
            {
                this.firingOrderGroup.Visible = false;
            }

            if (this.scopeSettings.Ignition.IsModifiableFiringOrder || this.scopeSettings.Ignition.IsModifiableRPMFactor)
            {
                this.firingOrderGroup.Enabled = true;
            }
            else
            {
                this.firingOrderGroup.Enabled = false;
            }

            this.polarityPanel.Visible = this.scopeSettings.Ignition.IsSupportedPolarity;
            this.polarityPanel.Enabled = this.scopeSettings.Ignition.IsModifiablePolarity;

            switch (this.scopeSettings.Ignition.IgnitionType)
            {
                case Ignition.Type.Conventional:
                    this.trigger1.Text = Resources.SetupForm_CoilButtonText;
                    this.trigger1.Tag = Ignition.Number1Trigger.Coil.ToString();
                    this.trigger2.Text = Resources.SetupForm_PlugButtonText;
                    this.trigger2.Tag = Ignition.Number1Trigger.Plug.ToString();
                    break;
                case Ignition.Type.Direct:
                    this.trigger1.Text = Resources.SetupForm_CoilButtonText;
                    this.trigger1.Tag = Ignition.Number1Trigger.Coil.ToString();
                    this.trigger2.Text = Resources.SetupForm_PlugButtonText;
                    this.trigger2.Tag = Ignition.Number1Trigger.Plug.ToString();
                    break;
            }

            // SetFormColors may clear this highlight right afterwards, and DisplaySettings selects
            // the current button again.
            if (this.settingsCommands != null)
            {
                switch (this.settingsCommands.SnapshotPercentAfter)
                {
                    case SnapshotPercentAfter.Percent_10:
                        this.percentButton10.Selected = true;
                        this.selectedSnapshot = this.percentButton10.Tag.ToString();
                        break;
                    case SnapshotPercentAfter.Percent_20:
                        this.percentButton20.Selected = true;
                        this.selectedSnapshot = this.percentButton20.Tag.ToString();
                        break;
                    case SnapshotPercentAfter.Percent_30:
                        this.percentButton30.Selected = true;
                        this.selectedSnapshot = this.percentButton30.Tag.ToString();
                        break;
                    case SnapshotPercentAfter.Percent_40:
                        this.percentButton40.Selected = true;
                        this.selectedSnapshot = this.percentButton40.Tag.ToString();
                        break;
                    case SnapshotPercentAfter.Percent_50:
                        this.percentButton50.Selected = true;
                        this.selectedSnapshot = this.percentButton50.Tag.ToString();
                        break;
                    case SnapshotPercentAfter.Percent_60:
                        this.percentButton60.Selected = true;
                        this.selectedSnapshot = this.percentButton60.Tag.ToString();
                        break;
                    case SnapshotPercentAfter.Percent_70:
                        this.percentButton70.Selected = true;
                        this.selectedSnapshot = this.percentButton70.Tag.ToString();
                        break;
                    case SnapshotPercentAfter.Percent_80:
                        this.percentButton80.Selected = true;
                        this.selectedSnapshot = this.percentButton80.Tag.ToString();
                        break;
                    case SnapshotPercentAfter.Percent_90:
                        this.percentButton90.Selected = true;
                        this.selectedSnapshot = this.percentButton90.Tag.ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// Disabling and re-enabling the read-only box when it receives the focus moves the focus
        /// on, so no caret is left in it.
        /// </summary>
        private void DescriptionTextBox_Enter(object sender, EventArgs e)
        {
            this.description.Enabled = false;
            this.description.Enabled = true;
        }

        /// <summary>
        /// Same focus release for the read-only RPM box.
        /// </summary>
        private void RpmTextBox_Enter(object sender, EventArgs e)
        {
            this.rpm.Enabled = false;
            this.rpm.Enabled = true;
        }

        /// <summary>
        /// Applies the injected colours to the form, the buttons and the tab pages, and gives each
        /// percent button its selected and unselected colours. Selected is set false on each
        /// percent button, leaving DisplaySettings to highlight the current one. Nothing changes
        /// when ColorSettings is null.
        /// </summary>
        private void SetFormColors()
        {
            if (ColorSettings != null)
            {
                // SetupForm
                this.BackColor = ColorSettings.FormTabMainBackColor;
                this.ForeColor = ColorSettings.FormTabMainForeColor;

                // SetupForm Buttons
                this.backButton.BackColor = ColorSettings.FormButtonBackColor;
                this.backButton.ForeColor = ColorSettings.FormButtonForeColor;
                this.backButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.exitButton.BackColor = ColorSettings.FormButtonBackColor;
                this.exitButton.ForeColor = ColorSettings.FormButtonForeColor;
                this.exitButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                // SetupForm Tab Units
                this.tabUnits.BackColor = ColorSettings.FormTabBackColor;
                this.tabUnits.ForeColor = ColorSettings.FormTabForeColor;

                // SetupForm Tab Snapshot
                this.tabSnapshot.BackColor = ColorSettings.FormTabBackColor;
                this.tabSnapshot.ForeColor = ColorSettings.FormTabForeColor;

                // SetupForm Tab Snapshot selected buttons
                this.percentButton10.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                this.percentButton10.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                this.percentButton10.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.percentButton10.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                this.percentButton10.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                this.percentButton10.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;
                this.percentButton10.Selected = false;

                this.percentButton20.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                this.percentButton20.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                this.percentButton20.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.percentButton20.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                this.percentButton20.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                this.percentButton20.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;
                this.percentButton20.Selected = false;

                this.percentButton30.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                this.percentButton30.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                this.percentButton30.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.percentButton30.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                this.percentButton30.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                this.percentButton30.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;
                this.percentButton30.Selected = false;

                this.percentButton40.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                this.percentButton40.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                this.percentButton40.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.percentButton40.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                this.percentButton40.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                this.percentButton40.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;
                this.percentButton40.Selected = false;

                this.percentButton50.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                this.percentButton50.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                this.percentButton50.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.percentButton50.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                this.percentButton50.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                this.percentButton50.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;
                this.percentButton50.Selected = false;

                this.percentButton60.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                this.percentButton60.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                this.percentButton60.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.percentButton60.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                this.percentButton60.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                this.percentButton60.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;
                this.percentButton60.Selected = false;

                this.percentButton70.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                this.percentButton70.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                this.percentButton70.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.percentButton70.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                this.percentButton70.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                this.percentButton70.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;
                this.percentButton70.Selected = false;

                this.percentButton80.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                this.percentButton80.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                this.percentButton80.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.percentButton80.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                this.percentButton80.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                this.percentButton80.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;
                this.percentButton80.Selected = false;

                this.percentButton90.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                this.percentButton90.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                this.percentButton90.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                this.percentButton90.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                this.percentButton90.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                this.percentButton90.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;
                this.percentButton90.Selected = false;

                // SetupForm Tab Ignition
                this.tabIgnition.BackColor = ColorSettings.FormTabBackColor;
                this.tabIgnition.ForeColor = ColorSettings.FormTabForeColor;

                // SetupForm Tab Ignition Buttons
                this.cylinderButton.BackColor = ColorSettings.FormButtonBackColor;
                this.cylinderButton.ForeColor = ColorSettings.FormButtonForeColor;
                this.cylinderButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.firingOrderButton.BackColor = ColorSettings.FormButtonBackColor;
                this.firingOrderButton.ForeColor = ColorSettings.FormButtonForeColor;
                this.firingOrderButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.polarity.BackColor = ColorSettings.FormButtonBackColor;
                this.polarity.ForeColor = ColorSettings.FormButtonForeColor;

                this.movePreviousPolaritySetting.BackColor = ColorSettings.FormButtonBackColor;
                this.movePreviousPolaritySetting.ForeColor = ColorSettings.FormButtonForeColor;
                this.movePreviousPolaritySetting.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.changePolarityPositive.BackColor = ColorSettings.FormButtonBackColor;
                this.changePolarityPositive.ForeColor = ColorSettings.FormButtonForeColor;
                this.changePolarityPositive.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.changePolarityNegative.BackColor = ColorSettings.FormButtonBackColor;
                this.changePolarityNegative.ForeColor = ColorSettings.FormButtonForeColor;
                this.changePolarityNegative.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.moveNextPolaritySetting.BackColor = ColorSettings.FormButtonBackColor;
                this.moveNextPolaritySetting.ForeColor = ColorSettings.FormButtonForeColor;
                this.moveNextPolaritySetting.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
            }
        }

        /// <summary>
        /// When disposing, frees the components container and unhooks the handlers attached in the
        /// constructor; disposed is set afterwards in either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
                this.Load -= this.Form_Load;
                this.FormClosing -= this.Form_Closing;
                this.Layout -= this.Form_Layout;
                this.MouseDown -= this.Form_MouseDown;
                this.MouseUp -= this.Form_MouseUp;
                this.MouseMove -= this.Form_MouseMove;
                this.backButton.Click -= this.ButtonClickHandler;
                this.exitButton.Click -= this.ButtonClickHandler;
                this.percentButton10.Click -= this.ButtonClickHandler;
                this.percentButton20.Click -= this.ButtonClickHandler;
                this.percentButton30.Click -= this.ButtonClickHandler;
                this.percentButton40.Click -= this.ButtonClickHandler;
                this.percentButton50.Click -= this.ButtonClickHandler;
                this.percentButton60.Click -= this.ButtonClickHandler;
                this.percentButton70.Click -= this.ButtonClickHandler;
                this.percentButton80.Click -= this.ButtonClickHandler;
                this.percentButton90.Click -= this.ButtonClickHandler;
                this.movePreviousPolaritySetting.Click -= this.ButtonClickHandler;
                this.moveNextPolaritySetting.Click -= this.ButtonClickHandler;
                this.changePolarityPositive.Click -= this.ButtonClickHandler;
                this.changePolarityNegative.Click -= this.ButtonClickHandler;
                this.firingOrderButton.Click -= this.ButtonClickHandler;
                this.cylinderButton.Click -= this.ButtonClickHandler;
                this.standardType.Click -= this.RadioButtonClickHandler;
                this.wasteSparkType.Click -= this.RadioButtonClickHandler;
                this.directType.Click -= this.RadioButtonClickHandler;
                this.otherType.Click -= this.RadioButtonClickHandler;
                this.inHgVacuumUnit.Click -= this.RadioButtonClickHandler;
                this.kPaVacuumUnit.Click -= this.RadioButtonClickHandler;
                this.mmHgVacuumUnit.Click -= this.RadioButtonClickHandler;
                this.psiPressureUnit.Click -= this.RadioButtonClickHandler;
                this.kPaPressureUnit.Click -= this.RadioButtonClickHandler;
                this.barPressureUnit.Click -= this.RadioButtonClickHandler;
                this.kgcm2PressureUnit.Click -= this.RadioButtonClickHandler;
                this.degFTemperatureUnit.Click -= this.RadioButtonClickHandler;
                this.degCTemperatureUnit.Click -= this.RadioButtonClickHandler;
                if (this.trigger1 != null)
                {
                    this.trigger1.Click -= this.RadioButtonClickHandler;
                }

                if (this.trigger2 != null)
                {
                    this.trigger2.Click -= this.RadioButtonClickHandler;
                }
            }

            base.Dispose(disposing);
            // Set after base disposal, so Disposed turns true only once disposal has run.
            this.disposed = true;
        }

        /// <summary>
        /// Creates and lays out every control. Name strings must match the cases in the two click
        /// handlers. Tag strings on the unit radios must equal the enum names the display code
        /// compares against, and the percent button Tags must be the integers 10 to 90. Standard
        /// type starts checked. The polarity and trigger panels are placed at the same point, so
        /// only their visibility separates them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(SetupForm));
            this.tabMain = new TabControl();
            this.tabUnits = new TabPage();
            this.pressureGroup = new GroupBox();
            this.kgcm2PressureUnit = new RadioButton();
            this.barPressureUnit = new RadioButton();
            this.kPaPressureUnit = new RadioButton();
            this.psiPressureUnit = new RadioButton();
            this.vacuumGroup = new GroupBox();
            this.mmHgVacuumUnit = new RadioButton();
            this.kPaVacuumUnit = new RadioButton();
            this.inHgVacuumUnit = new RadioButton();
            this.tabSnapshot = new TabPage();
            this.percentAfterTriggerGroup = new GroupBox();
            this.snapshotIcon = new PictureBox();
            this.percentButton90 = new SelectedButton();
            this.percentButton80 = new SelectedButton();
            this.percentButton70 = new SelectedButton();
            this.percentButton60 = new SelectedButton();
            this.percentButton50 = new SelectedButton();
            this.percentButton40 = new SelectedButton();
            this.percentButton30 = new SelectedButton();
            this.percentButton20 = new SelectedButton();
            this.percentButton10 = new SelectedButton();
            this.tabIgnition = new TabPage();
            this.firingOrderGroup = new GroupBox();
            this.firingOrderButton = new Button();
            this.rpmGroup = new GroupBox();
            this.rpm = new TextBox();
            this.description = new TextBox();
            this.polarity = new TextBox();
            this.descriptionGroup = new GroupBox();
            this.typeGroup = new GroupBox();
            this.otherType = new RadioButton();
            this.directType = new RadioButton();
            this.wasteSparkType = new RadioButton();
            this.standardType = new RadioButton();
            this.cylindersGroup = new GroupBox();
            this.cylinderButton = new Button();
            this.polarityPanel = new Panel();
            this.polarityGroup = new GroupBox();
            this.moveNextPolaritySetting = new Button();
            this.movePreviousPolaritySetting = new Button();
            this.changePolarityNegative = new Button();
            this.changePolarityPositive = new Button();
            this.number1TriggerPanel = new Panel();
            this.number1TriggerGroup = new GroupBox();
            this.trigger2 = new RadioButton();
            this.trigger1 = new RadioButton();
            this.toolTip = new ToolTip(this.components);
            this.exitButton = new Button();
            this.backButton = new Button();
            this.temperatureGroup = new GroupBox();
            this.degCTemperatureUnit = new RadioButton();
            this.degFTemperatureUnit = new RadioButton();
            this.tabMain.SuspendLayout();
            this.tabUnits.SuspendLayout();
            this.pressureGroup.SuspendLayout();
            this.vacuumGroup.SuspendLayout();
            this.tabSnapshot.SuspendLayout();
            this.percentAfterTriggerGroup.SuspendLayout();
            ((ISupportInitialize)this.snapshotIcon).BeginInit();
            this.tabIgnition.SuspendLayout();
            this.firingOrderGroup.SuspendLayout();
            this.rpmGroup.SuspendLayout();
            this.descriptionGroup.SuspendLayout();
            this.typeGroup.SuspendLayout();
            this.cylindersGroup.SuspendLayout();
            this.polarityPanel.SuspendLayout();
            this.polarityGroup.SuspendLayout();
            this.number1TriggerPanel.SuspendLayout();
            this.number1TriggerGroup.SuspendLayout();
            this.temperatureGroup.SuspendLayout();
            this.SuspendLayout();
            this.tabMain.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tabMain.Controls.Add(this.tabUnits);
            this.tabMain.Controls.Add(this.tabSnapshot);
            this.tabMain.Controls.Add(this.tabIgnition);
            this.tabMain.Location = new Point(10, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new Size(288, 295);
            this.tabMain.TabIndex = 0;
            this.tabUnits.BackColor = Color.White;
            this.tabUnits.Controls.Add(this.temperatureGroup);
            this.tabUnits.Controls.Add(this.pressureGroup);
            this.tabUnits.Controls.Add(this.vacuumGroup);
            this.tabUnits.Location = new Point(4, 0x16);
            this.tabUnits.Name = "tabUnits";
            this.tabUnits.Padding = new System.Windows.Forms.Padding(3);
            this.tabUnits.Size = new Size(280, 0x10d);
            this.tabUnits.TabIndex = 1;
            this.tabUnits.Text = "Units";
            this.pressureGroup.Controls.Add(this.kgcm2PressureUnit);
            this.pressureGroup.Controls.Add(this.barPressureUnit);
            this.pressureGroup.Controls.Add(this.kPaPressureUnit);
            this.pressureGroup.Controls.Add(this.psiPressureUnit);
            this.pressureGroup.Location = new Point(9, 0x51);
            this.pressureGroup.Name = "pressureGroup";
            this.pressureGroup.Size = new Size(0x108, 0x45);
            this.pressureGroup.TabIndex = 1;
            this.pressureGroup.TabStop = false;
            this.pressureGroup.Text = "Pressure";
            this.kgcm2PressureUnit.AutoSize = true;
            this.kgcm2PressureUnit.ImeMode = ImeMode.NoControl;
            this.kgcm2PressureUnit.Location = new Point(0x61, 0x2a);
            this.kgcm2PressureUnit.Name = "kgcm2PressureUnit";
            this.kgcm2PressureUnit.Size = new Size(0x3e, 0x11);
            this.kgcm2PressureUnit.TabIndex = 3;
            this.kgcm2PressureUnit.TabStop = true;
            this.kgcm2PressureUnit.Tag = "kgcm2";
            this.kgcm2PressureUnit.Text = "kg/cm2";
            this.barPressureUnit.AutoSize = true;
            this.barPressureUnit.ImeMode = ImeMode.NoControl;
            this.barPressureUnit.Location = new Point(0x61, 0x13);
            this.barPressureUnit.Name = "barPressureUnit";
            this.barPressureUnit.Size = new Size(40, 0x11);
            this.barPressureUnit.TabIndex = 2;
            this.barPressureUnit.TabStop = true;
            this.barPressureUnit.Tag = "bar";
            this.barPressureUnit.Text = "bar";
            this.kPaPressureUnit.AutoSize = true;
            this.kPaPressureUnit.ImeMode = ImeMode.NoControl;
            this.kPaPressureUnit.Location = new Point(6, 0x2a);
            this.kPaPressureUnit.Name = "kPaPressureUnit";
            this.kPaPressureUnit.Size = new Size(0x2c, 0x11);
            this.kPaPressureUnit.TabIndex = 1;
            this.kPaPressureUnit.TabStop = true;
            this.kPaPressureUnit.Tag = "kPa";
            this.kPaPressureUnit.Text = "kPa";
            this.psiPressureUnit.AutoSize = true;
            this.psiPressureUnit.ImeMode = ImeMode.NoControl;
            this.psiPressureUnit.Location = new Point(6, 0x13);
            this.psiPressureUnit.Name = "psiPressureUnit";
            this.psiPressureUnit.Size = new Size(0x26, 0x11);
            this.psiPressureUnit.TabIndex = 0;
            this.psiPressureUnit.TabStop = true;
            this.psiPressureUnit.Tag = "psi";
            this.psiPressureUnit.Text = "psi";
            this.vacuumGroup.Controls.Add(this.mmHgVacuumUnit);
            this.vacuumGroup.Controls.Add(this.kPaVacuumUnit);
            this.vacuumGroup.Controls.Add(this.inHgVacuumUnit);
            this.vacuumGroup.Location = new Point(9, 6);
            this.vacuumGroup.Name = "vacuumGroup";
            this.vacuumGroup.Size = new Size(0x108, 0x45);
            this.vacuumGroup.TabIndex = 0;
            this.vacuumGroup.TabStop = false;
            this.vacuumGroup.Text = "Vacuum";
            this.mmHgVacuumUnit.AutoSize = true;
            this.mmHgVacuumUnit.ImeMode = ImeMode.NoControl;
            this.mmHgVacuumUnit.Location = new Point(0x61, 0x13);
            this.mmHgVacuumUnit.Name = "mmHgVacuumUnit";
            this.mmHgVacuumUnit.Size = new Size(0x37, 0x11);
            this.mmHgVacuumUnit.TabIndex = 2;
            this.mmHgVacuumUnit.TabStop = true;
            this.mmHgVacuumUnit.Tag = "mmHg";
            this.mmHgVacuumUnit.Text = "mmHg";
            this.kPaVacuumUnit.AutoSize = true;
            this.kPaVacuumUnit.ImeMode = ImeMode.NoControl;
            this.kPaVacuumUnit.Location = new Point(6, 0x2a);
            this.kPaVacuumUnit.Name = "kPaVacuumUnit";
            this.kPaVacuumUnit.Size = new Size(0x2c, 0x11);
            this.kPaVacuumUnit.TabIndex = 1;
            this.kPaVacuumUnit.TabStop = true;
            this.kPaVacuumUnit.Tag = "kPa";
            this.kPaVacuumUnit.Text = "kPa";
            this.inHgVacuumUnit.AutoSize = true;
            this.inHgVacuumUnit.ImeMode = ImeMode.NoControl;
            this.inHgVacuumUnit.Location = new Point(6, 0x13);
            this.inHgVacuumUnit.Name = "inHgVacuumUnit";
            this.inHgVacuumUnit.Size = new Size(0x2f, 0x11);
            this.inHgVacuumUnit.TabIndex = 0;
            this.inHgVacuumUnit.TabStop = true;
            this.inHgVacuumUnit.Tag = "inHg";
            this.inHgVacuumUnit.Text = "inHg";
            this.tabSnapshot.BackColor = Color.White;
            this.tabSnapshot.Controls.Add(this.percentAfterTriggerGroup);
            this.tabSnapshot.Location = new Point(4, 0x16);
            this.tabSnapshot.Name = "tabSnapshot";
            this.tabSnapshot.Padding = new System.Windows.Forms.Padding(3);
            this.tabSnapshot.Size = new Size(280, 0x10d);
            this.tabSnapshot.TabIndex = 2;
            this.tabSnapshot.Text = "Snapshot";
            this.percentAfterTriggerGroup.Controls.Add(this.snapshotIcon);
            this.percentAfterTriggerGroup.Controls.Add(this.percentButton90);
            this.percentAfterTriggerGroup.Controls.Add(this.percentButton80);
            this.percentAfterTriggerGroup.Controls.Add(this.percentButton70);
            this.percentAfterTriggerGroup.Controls.Add(this.percentButton60);
            this.percentAfterTriggerGroup.Controls.Add(this.percentButton50);
            this.percentAfterTriggerGroup.Controls.Add(this.percentButton40);
            this.percentAfterTriggerGroup.Controls.Add(this.percentButton30);
            this.percentAfterTriggerGroup.Controls.Add(this.percentButton20);
            this.percentAfterTriggerGroup.Controls.Add(this.percentButton10);
            this.percentAfterTriggerGroup.Location = new Point(12, 6);
            this.percentAfterTriggerGroup.Name = "percentAfterTriggerGroup";
            this.percentAfterTriggerGroup.Size = new Size(0x103, 0xd0);
            this.percentAfterTriggerGroup.TabIndex = 0;
            this.percentAfterTriggerGroup.TabStop = false;
            this.percentAfterTriggerGroup.Text = "% After Trigger";
            this.snapshotIcon.Image = Resources.Snapshot;
            this.snapshotIcon.ImeMode = ImeMode.NoControl;
            this.snapshotIcon.Location = new Point(0x35, 20);
            this.snapshotIcon.Name = "snapshotIcon";
            this.snapshotIcon.Size = new Size(0x22, 0x18);
            this.snapshotIcon.TabIndex = 9;
            this.snapshotIcon.TabStop = false;
            this.percentButton90.Location = new Point(0x8b, 0xa9);
            this.percentButton90.Name = "percentButton90";
            this.percentButton90.Selected = false;
            this.percentButton90.Size = new Size(100, 0x17);
            this.percentButton90.TabIndex = 8;
            this.percentButton90.Tag = "90";
            this.percentButton90.Text = "90%";
            this.percentButton80.Location = new Point(0x8b, 0x84);
            this.percentButton80.Name = "percentButton80";
            this.percentButton80.Selected = false;
            this.percentButton80.Size = new Size(100, 0x17);
            this.percentButton80.TabIndex = 7;
            this.percentButton80.Tag = "80";
            this.percentButton80.Text = "80%";
            this.percentButton70.ImeMode = ImeMode.NoControl;
            this.percentButton70.Location = new Point(0x8b, 0x5f);
            this.percentButton70.Name = "percentButton70";
            this.percentButton70.Selected = false;
            this.percentButton70.Size = new Size(100, 0x17);
            this.percentButton70.TabIndex = 6;
            this.percentButton70.Tag = "70";
            this.percentButton70.Text = "70%";
            this.percentButton60.ImeMode = ImeMode.NoControl;
            this.percentButton60.Location = new Point(0x8b, 0x3a);
            this.percentButton60.Name = "percentButton60";
            this.percentButton60.Selected = false;
            this.percentButton60.Size = new Size(100, 0x17);
            this.percentButton60.TabIndex = 5;
            this.percentButton60.Tag = "60";
            this.percentButton60.Text = "60%";
            this.percentButton50.ImeMode = ImeMode.NoControl;
            this.percentButton50.Location = new Point(0x8b, 0x15);
            this.percentButton50.Name = "percentButton50";
            this.percentButton50.Selected = false;
            this.percentButton50.Size = new Size(100, 0x17);
            this.percentButton50.TabIndex = 4;
            this.percentButton50.Tag = "50";
            this.percentButton50.Text = "50%";
            this.percentButton40.ImeMode = ImeMode.NoControl;
            this.percentButton40.Location = new Point(20, 0xa9);
            this.percentButton40.Name = "percentButton40";
            this.percentButton40.Selected = false;
            this.percentButton40.Size = new Size(100, 0x17);
            this.percentButton40.TabIndex = 3;
            this.percentButton40.Tag = "40";
            this.percentButton40.Text = "40%";
            this.percentButton30.ImeMode = ImeMode.NoControl;
            this.percentButton30.Location = new Point(20, 0x84);
            this.percentButton30.Name = "percentButton30";
            this.percentButton30.Selected = false;
            this.percentButton30.Size = new Size(100, 0x17);
            this.percentButton30.TabIndex = 2;
            this.percentButton30.Tag = "30";
            this.percentButton30.Text = "30%";
            this.percentButton20.ImeMode = ImeMode.NoControl;
            this.percentButton20.Location = new Point(20, 0x5f);
            this.percentButton20.Name = "percentButton20";
            this.percentButton20.Selected = false;
            this.percentButton20.Size = new Size(100, 0x17);
            this.percentButton20.TabIndex = 1;
            this.percentButton20.Tag = "20";
            this.percentButton20.Text = "20%";
            this.percentButton10.Location = new Point(20, 0x3a);
            this.percentButton10.Name = "percentButton10";
            this.percentButton10.Selected = false;
            this.percentButton10.Size = new Size(100, 0x17);
            this.percentButton10.TabIndex = 0;
            this.percentButton10.Tag = "10";
            this.percentButton10.Text = "10%";
            this.tabIgnition.BackColor = Color.White;
            this.tabIgnition.Controls.Add(this.firingOrderGroup);
            this.tabIgnition.Controls.Add(this.rpmGroup);
            this.tabIgnition.Controls.Add(this.descriptionGroup);
            this.tabIgnition.Controls.Add(this.typeGroup);
            this.tabIgnition.Controls.Add(this.cylindersGroup);
            this.tabIgnition.Controls.Add(this.polarityPanel);
            this.tabIgnition.Controls.Add(this.number1TriggerPanel);
            this.tabIgnition.Location = new Point(4, 0x16);
            this.tabIgnition.Name = "tabIgnition";
            this.tabIgnition.Padding = new System.Windows.Forms.Padding(3);
            this.tabIgnition.Size = new Size(280, 0x10d);
            this.tabIgnition.TabIndex = 0;
            this.tabIgnition.Text = "Ignition";
            this.firingOrderGroup.Controls.Add(this.firingOrderButton);
            this.firingOrderGroup.Location = new Point(0x75, 3);
            this.firingOrderGroup.Name = "firingOrderGroup";
            this.firingOrderGroup.Size = new Size(0xa2, 0x41);
            this.firingOrderGroup.TabIndex = 0;
            this.firingOrderGroup.TabStop = false;
            this.firingOrderGroup.Text = "Firing Order";
            this.firingOrderButton.AutoSize = true;
            this.firingOrderButton.Location = new Point(3, 0x18);
            this.firingOrderButton.Name = "firingOrderButton";
            this.firingOrderButton.Size = new Size(0x93, 0x19);
            this.firingOrderButton.TabIndex = 0;
            this.rpmGroup.Controls.Add(this.rpm);
            this.rpmGroup.Location = new Point(3, 0xe2);
            this.rpmGroup.Name = "rpmGroup";
            this.rpmGroup.Size = new Size(0x115, 0x29);
            this.rpmGroup.TabIndex = 7;
            this.rpmGroup.TabStop = false;
            this.rpmGroup.Text = "RPM";
            this.rpm.BackColor = Color.Black;
            this.rpm.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.rpm.ForeColor = Color.Gold;
            this.rpm.Location = new Point(6, 0x10);
            this.rpm.Multiline = true;
            this.rpm.Name = "rpm";
            this.rpm.ReadOnly = true;
            this.rpm.Size = new Size(0x109, 20);
            this.rpm.TabIndex = 0;
            this.rpm.Text = "RPM:";
            this.rpm.TextAlign = HorizontalAlignment.Center;
            this.rpm.Enter += new EventHandler(this.RpmTextBox_Enter);
            this.descriptionGroup.Controls.Add(this.description);
            this.descriptionGroup.Location = new Point(3, 0x94);
            this.descriptionGroup.Name = "descriptionGroup";
            this.descriptionGroup.Size = new Size(0x115, 0x4c);
            this.descriptionGroup.TabIndex = 6;
            this.descriptionGroup.TabStop = false;
            this.descriptionGroup.Text = "Description";
            this.description.BackColor = Color.White;
            this.description.Location = new Point(2, 13);
            this.description.Multiline = true;
            this.description.Name = "description";
            this.description.ReadOnly = true;
            this.description.ScrollBars = ScrollBars.Vertical;
            this.description.Size = new Size(0x111, 0x3b);
            this.description.TabIndex = 0;
            this.description.Enter += new EventHandler(this.DescriptionTextBox_Enter);
            this.typeGroup.Controls.Add(this.otherType);
            this.typeGroup.Controls.Add(this.directType);
            this.typeGroup.Controls.Add(this.wasteSparkType);
            this.typeGroup.Controls.Add(this.standardType);
            this.typeGroup.Location = new Point(3, 2);
            this.typeGroup.Name = "typeGroup";
            this.typeGroup.Size = new Size(0x6f, 0x55);
            this.typeGroup.TabIndex = 0;
            this.typeGroup.TabStop = false;
            this.typeGroup.Text = "Type";
            this.otherType.AutoSize = true;
            this.otherType.ImeMode = ImeMode.NoControl;
            this.otherType.Location = new Point(6, 0x3f);
            this.otherType.Name = "otherType";
            this.otherType.Size = new Size(0x33, 0x11);
            this.otherType.TabIndex = 3;
            this.otherType.TabStop = true;
            this.otherType.Text = "Other";
            this.directType.AutoSize = true;
            this.directType.ImeMode = ImeMode.NoControl;
            this.directType.Location = new Point(6, 0x2e);
            this.directType.Name = "directType";
            this.directType.Size = new Size(0x35, 0x11);
            this.directType.TabIndex = 2;
            this.directType.TabStop = true;
            this.directType.Text = "Direct";
            this.wasteSparkType.AutoSize = true;
            this.wasteSparkType.ImeMode = ImeMode.NoControl;
            this.wasteSparkType.Location = new Point(6, 0x1d);
            this.wasteSparkType.Name = "wasteSparkType";
            this.wasteSparkType.Size = new Size(0x57, 0x11);
            this.wasteSparkType.TabIndex = 1;
            this.wasteSparkType.TabStop = true;
            this.wasteSparkType.Text = "Waste Spark";
            this.standardType.AutoSize = true;
            this.standardType.Checked = true;
            this.standardType.ImeMode = ImeMode.NoControl;
            this.standardType.Location = new Point(6, 12);
            this.standardType.Name = "standardType";
            this.standardType.Size = new Size(0x44, 0x11);
            this.standardType.TabIndex = 0;
            this.standardType.TabStop = true;
            this.standardType.Text = "Standard";
            this.cylindersGroup.Controls.Add(this.cylinderButton);
            this.cylindersGroup.Location = new Point(3, 0x59);
            this.cylindersGroup.Name = "cylindersGroup";
            this.cylindersGroup.Size = new Size(0x6f, 0x38);
            this.cylindersGroup.TabIndex = 3;
            this.cylindersGroup.TabStop = false;
            this.cylindersGroup.Text = "Cylinders";
            this.cylinderButton.Location = new Point(0x12, 20);
            this.cylinderButton.Name = "cylinderButton";
            this.cylinderButton.Size = new Size(0x4b, 0x19);
            this.cylinderButton.TabIndex = 3;
            this.polarityPanel.Controls.Add(this.polarityGroup);
            this.polarityPanel.Location = new Point(0x75, 0x47);
            this.polarityPanel.Name = "polarityPanel";
            this.polarityPanel.Size = new Size(170, 0x52);
            this.polarityPanel.TabIndex = 5;
            this.polarityGroup.Controls.Add(this.moveNextPolaritySetting);
            this.polarityGroup.Controls.Add(this.movePreviousPolaritySetting);
            this.polarityGroup.Controls.Add(this.changePolarityNegative);
            this.polarityGroup.Controls.Add(this.changePolarityPositive);
            this.polarityGroup.Controls.Add(this.polarity);
            this.polarityGroup.Location = new Point(3, 0);
            this.polarityGroup.Name = "polarityGroup";
            this.polarityGroup.Size = new Size(0x9f, 0x4b);
            this.polarityGroup.TabIndex = 0;
            this.polarityGroup.TabStop = false;
            this.polarityGroup.Text = "Polarity";
            this.moveNextPolaritySetting.Image = Resources.Right;
            this.moveNextPolaritySetting.ImeMode = ImeMode.NoControl;
            this.moveNextPolaritySetting.Location = new Point(0x6c, 0x2d);
            this.moveNextPolaritySetting.Name = "moveNextPolaritySetting";
            this.moveNextPolaritySetting.Size = new Size(0x19, 0x19);
            this.moveNextPolaritySetting.TabIndex = 4;
            this.toolTip.SetToolTip(this.moveNextPolaritySetting, "Decrease the threshold value");
            this.movePreviousPolaritySetting.Image = Resources.Left;
            this.movePreviousPolaritySetting.ImeMode = ImeMode.NoControl;
            this.movePreviousPolaritySetting.Location = new Point(0x0f, 0x2d);
            this.movePreviousPolaritySetting.Name = "movePreviousPolaritySetting";
            this.movePreviousPolaritySetting.Size = new Size(0x19, 0x19);
            this.movePreviousPolaritySetting.TabIndex = 1;
            this.toolTip.SetToolTip(this.movePreviousPolaritySetting, "Increase the threshold value");
            this.changePolarityNegative.Image = (Image) manager.GetObject("m_changePolarityNegative.Image");
            this.changePolarityNegative.ImeMode = ImeMode.NoControl;
            this.changePolarityNegative.Location = new Point(0x4d, 0x2d);
            this.changePolarityNegative.Name = "changePolarityNegative";
            this.changePolarityNegative.Size = new Size(0x19, 0x19);
            this.changePolarityNegative.TabIndex = 3;
            this.toolTip.SetToolTip(this.changePolarityNegative, "Decrease the threshold value");
            this.changePolarityPositive.Image = (Image) manager.GetObject("m_changePolarityPositive.Image");
            this.changePolarityPositive.ImeMode = ImeMode.NoControl;
            this.changePolarityPositive.Location = new Point(0x2e, 0x2d);
            this.changePolarityPositive.Name = "changePolarityPositive";
            this.changePolarityPositive.Size = new Size(0x19, 0x19);
            this.changePolarityPositive.TabIndex = 2;
            this.toolTip.SetToolTip(this.changePolarityPositive, "Increase the threshold value");
            this.polarity.BackColor = Color.White;
            this.polarity.HideSelection = false;
            this.polarity.Location = new Point(0x0f, 0x13);
            this.polarity.Name = "polarity";
            this.polarity.ReadOnly = true;
            this.polarity.Size = new Size(0x76, 20);
            this.polarity.TabIndex = 0;
            this.polarity.TabStop = false;
            this.number1TriggerPanel.Controls.Add(this.number1TriggerGroup);
            this.number1TriggerPanel.Location = new Point(0x75, 0x47);
            this.number1TriggerPanel.Name = "number1TriggerPanel";
            this.number1TriggerPanel.Size = new Size(170, 0x52);
            this.number1TriggerPanel.TabIndex = 4;
            this.number1TriggerGroup.Controls.Add(this.trigger2);
            this.number1TriggerGroup.Controls.Add(this.trigger1);
            this.number1TriggerGroup.Location = new Point(3, 0);
            this.number1TriggerGroup.Name = "number1TriggerGroup";
            this.number1TriggerGroup.Size = new Size(0x9f, 0x4b);
            this.number1TriggerGroup.TabIndex = 0;
            this.number1TriggerGroup.TabStop = false;
            this.number1TriggerGroup.Text = "Number 1 Trigger";
            this.trigger2.AutoSize = true;
            this.trigger2.ImeMode = ImeMode.NoControl;
            this.trigger2.Location = new Point(6, 0x2a);
            this.trigger2.Name = "trigger2";
            this.trigger2.Size = new Size(0x2e, 0x11);
            this.trigger2.TabIndex = 1;
            this.trigger2.TabStop = true;
            this.trigger2.Text = "Plug";
            this.trigger1.AutoSize = true;
            this.trigger1.ImeMode = ImeMode.NoControl;
            this.trigger1.Location = new Point(6, 0x13);
            this.trigger1.Name = "trigger1";
            this.trigger1.Size = new Size(0x2a, 0x11);
            this.trigger1.TabIndex = 0;
            this.trigger1.TabStop = true;
            this.trigger1.Text = "Coil";
            this.exitButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.exitButton.Location = new Point(0xbd, 0x12d);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new Size(0x4b, 0x19);
            this.exitButton.TabIndex = 2;
            this.exitButton.Text = "&Exit";
            this.exitButton.TextAlign = ContentAlignment.MiddleCenter;
            this.backButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.backButton.ImeMode = ImeMode.NoControl;
            this.backButton.Location = new Point(0x1d, 0x12d);
            this.backButton.Name = "backButton";
            this.backButton.Size = new Size(0x4b, 0x19);
            this.backButton.TabIndex = 1;
            this.backButton.Text = "&Back";
            this.backButton.TextAlign = ContentAlignment.MiddleCenter;
            this.temperatureGroup.Controls.Add(this.degCTemperatureUnit);
            this.temperatureGroup.Controls.Add(this.degFTemperatureUnit);
            this.temperatureGroup.Location = new Point(10, 0x9c);
            this.temperatureGroup.Name = "temperatureGroup";
            this.temperatureGroup.Size = new Size(0x108, 0x45);
            this.temperatureGroup.TabIndex = 4;
            this.temperatureGroup.TabStop = false;
            this.temperatureGroup.Text = "Temperature";
            this.degCTemperatureUnit.AutoSize = true;
            this.degCTemperatureUnit.ImeMode = ImeMode.NoControl;
            this.degCTemperatureUnit.Location = new Point(6, 0x2a);
            this.degCTemperatureUnit.Name = "degCTemperatureUnit";
            this.degCTemperatureUnit.Size = new Size(0x24, 0x11);
            this.degCTemperatureUnit.TabIndex = 1;
            this.degCTemperatureUnit.TabStop = true;
            this.degCTemperatureUnit.Tag = "degC";
            this.degCTemperatureUnit.Text = "°C";
            this.degFTemperatureUnit.AutoSize = true;
            this.degFTemperatureUnit.ImeMode = ImeMode.NoControl;
            this.degFTemperatureUnit.Location = new Point(6, 0x13);
            this.degFTemperatureUnit.Name = "degFTemperatureUnit";
            this.degFTemperatureUnit.Size = new Size(0x23, 0x11);
            this.degFTemperatureUnit.TabIndex = 0;
            this.degFTemperatureUnit.TabStop = true;
            this.degFTemperatureUnit.Tag = "degF";
            this.degFTemperatureUnit.Text = "°F";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(0x134, 360);
            base.Controls.Add(this.tabMain);
            base.Controls.Add(this.backButton);
            base.Controls.Add(this.exitButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = true;
            base.Name = "SetupForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Setup";
            this.tabMain.ResumeLayout(false);
            this.tabUnits.ResumeLayout(false);
            this.pressureGroup.ResumeLayout(false);
            this.pressureGroup.PerformLayout();
            this.vacuumGroup.ResumeLayout(false);
            this.vacuumGroup.PerformLayout();
            this.tabSnapshot.ResumeLayout(false);
            this.percentAfterTriggerGroup.ResumeLayout(false);
            ((ISupportInitialize)this.snapshotIcon).EndInit();
            this.tabIgnition.ResumeLayout(false);
            this.firingOrderGroup.ResumeLayout(false);
            this.firingOrderGroup.PerformLayout();
            this.rpmGroup.ResumeLayout(false);
            this.rpmGroup.PerformLayout();
            this.descriptionGroup.ResumeLayout(false);
            this.descriptionGroup.PerformLayout();
            this.typeGroup.ResumeLayout(false);
            this.typeGroup.PerformLayout();
            this.cylindersGroup.ResumeLayout(false);
            this.polarityPanel.ResumeLayout(false);
            this.polarityGroup.ResumeLayout(false);
            this.polarityGroup.PerformLayout();
            this.number1TriggerPanel.ResumeLayout(false);
            this.number1TriggerGroup.ResumeLayout(false);
            this.number1TriggerGroup.PerformLayout();
            this.temperatureGroup.ResumeLayout(false);
            this.temperatureGroup.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
