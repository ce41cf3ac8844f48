/*
 * Shows a small dialog with three save buttons that forward to PresentationCommands, plus an OK
 * button. Assigning ScopeSettings turns the two frame-saving buttons on or off according to the
 * scope type. Until the form is shown, layout passes place it at the centre percentage stored
 * under "FileForm". Every close goes through the FormClosing handler, which forces the result to
 * OK through the OK button path and stores the form's current centre as a screen percentage.
 * Dispose detaches every handler, and Disposed reports that disposal has happened.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dortatro.Scope.Presentation.Interfaces;
using Dortatro.Scope.Presentation.Properties;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Presentation.Scope
{
    public class FileForm : Form, IDisposable
    {
        #region constructor

        public FileForm()
        {
            Cursor = Cursors.WaitCursor;
            InitializeComponent();
            // PresentationCommands has to be assigned before any save button is clicked, or the
            // call in ButtonClickHandler throws a NullReferenceException.
            PresentationCommands = null;
            PlaybackCommands = null;
            SetLocalizedText();
            Icon = Resources.TitleBar_FileIcon;

            Load += OnFormLoad;
            // This FormClosing handler is a separate overload from the Layout handler of the same
            // name.
            FormClosing += OnFormLayout;
            Layout += OnFormLayout;
            Shown += (sender, e) => Layout -= OnFormLayout;
            MouseDown += OnFormMouseDown;
            MouseUp += OnFormMouseUp;
            MouseMove += OnFormMouseMove;

            okButton.Click += ButtonClickHandler;
            saveConfiguration.Click += ButtonClickHandler;
            saveSingleFrame.Click += ButtonClickHandler;
            saveAllFrames.Click += ButtonClickHandler;

            // The group's left margin is used on both sides and as the bottom gap. With the
            // designer values, 12 + 171 + 12 keeps the width at 195.
            ClientSize = new Size(fileSaveGroup.Left + fileSaveGroup.Width + fileSaveGroup.Left,
                                  okButton.Top + okButton.Height + fileSaveGroup.Top);

            // The button is centred using the width just set. For example, 195 / 2 - 75 / 2 = 97 -
            // 37 = 60 in integer arithmetic, and it sits one margin below the group.
            okButton.Location = new Point(ClientSize.Width / 2 - okButton.Width / 2,
                                          fileSaveGroup.Bottom + fileSaveGroup.Top);
        }

        #endregion constructor

        #region methods

        private void ButtonClickHandler(object sender, EventArgs e)
        {
            switch (((Button)sender).Name)
            {
                // The save buttons leave the dialog open. Only OK sets a result and closes it.
                case "okButton":
                    DialogResult = DialogResult.OK;
                    // When this path is entered from the FormClosing handler, the form is already
                    // closing, so Close is not called again.
                    if (!formClosing)
                        Close();
                    break;

                case "saveConfiguration":
                    PresentationCommands.ScopeBusiness_OnSaveConfiguration();
                    break;

                case "saveSingleFrame":
                    PresentationCommands.ScopeBusiness_OnSaveSingleFrame();
                    break;

                case "saveAllFrames":
                    PresentationCommands.ScopeBusiness_OnSaveAllFrames();
                    break;

                default:
                    // Any button whose Name is not one of the four handled names throws.
                    throw new Exception("Invalid Button Name");
            }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            Font = CommonFont.GetDefaultFont();
            StartPosition = FormStartPosition.CenterScreen;
            SetFormColors();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// This runs on every close, including the title-bar close button, which leaves
        /// DialogResult unset.
        /// </summary>
        private void OnFormLayout(object sender, FormClosingEventArgs e)
        {
            // A close that did not come through OK is routed through the OK path with formClosing
            // set, so the caller always sees DialogResult.OK.
            if (DialogResult != DialogResult.OK)
            {
                formClosing = true;
                ButtonClickHandler(okButton, null);
            }

            // The form centre is turned into a percentage of the screen. For example, X 700 plus
            // half of width 200 is 800, and on a 1600-wide screen that gives 50.
            double formCenterX = Math.Round((double)((Location.X + Width / 2f) * 100 / Screen.GetBounds(this).Width), 4);
            double formCenterY = Math.Round((double)((Location.Y + Height / 2f) * 100 / Screen.GetBounds(this).Height), 4);
            ScopeConfiguration.Instance.SetFormCenterLocationPercent("FileForm", formCenterX, formCenterY);
        }

        /// <summary>
        /// Runs on every layout pass until the form is shown. A negative stored value on either
        /// axis keeps the screen centre. Otherwise the saved percentage is turned back into a
        /// top-left corner by subtracting half the form size.
        /// </summary>
        private void OnFormLayout(object sender, LayoutEventArgs e)
        {
            int formStartX = Screen.GetBounds(this).Width / 2 - Width / 2;
            int formStartY = Screen.GetBounds(this).Height / 2 - Height / 2;

            ScopeConfiguration.Instance.GetFormCenterLocationPercent("FileForm",
                                                                     out double xPercentCenter,
                                                                     out double yPercentCenter);

            if (xPercentCenter >= 0 && yPercentCenter >= 0)
            {
                formStartX = (int)(xPercentCenter * Screen.GetBounds(this).Width / 100.0 - Width / 2);
                formStartY = (int)(yPercentCenter * Screen.GetBounds(this).Height / 100.0 - Height / 2);
            }

            SetBounds(formStartX, formStartY, Width, Height, BoundsSpecified.Location);
        }

        private void OnFormMouseDown(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.NoMove2D;
            dragging = true;
            pointClicked = new Point(e.X, e.Y);
        }

        private void OnFormMouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The form moves only when both axes have travelled at least AllowedPointOffset pixels.
        /// The new Location is the cursor's screen position minus the grab offset taken in client
        /// coordinates, shifted by the offset between the window origin and the client origin.
        /// </summary>
        private void OnFormMouseMove(object sender, MouseEventArgs e)
        {
            // Both axes must reach AllowedPointOffset together, so a drag along a single axis does
            // not move the form.
            if (Math.Abs(e.X - pointClicked.X) >= AllowedPointOffset && // value to prevent it from moving with a single click
                Math.Abs(e.Y - pointClicked.Y) >= AllowedPointOffset && // value to prevent it from moving with a single click
                dragging)
            {
                Point pointMoveTo = PointToScreen(new Point(e.X, e.Y));
                pointMoveTo.Offset(-pointClicked.X, -pointClicked.Y);
                Point clientOrigin = PointToScreen(Point.Empty);
                pointMoveTo.Offset(Location.X - clientOrigin.X, Location.Y - clientOrigin.Y);
                Location = pointMoveTo;
            }
        }

        private void SetupForm()
        {
            // A digital meter cannot save frames, so both frame buttons are disabled. Every other
            // scope type enables them again.
            if (scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter)
            {
                saveSingleFrame.Enabled = false;
                saveAllFrames.Enabled = false;
            }
            else
            {
                saveSingleFrame.Enabled = true;
                saveAllFrames.Enabled = true;
            }
        }

        private void SetLocalizedText()
        {
            Text = Resources.FileFormText;
            fileSaveGroup.Text = Resources.FileForm_SaveGroupText;
            saveConfiguration.Text = Resources.FileForm_SaveConfigurationButtonText;
            saveSingleFrame.Text = Resources.FileForm_SaveSingleFrameButtonText;
            saveAllFrames.Text = Resources.FileForm_SaveAllFramesButtonText;
            okButton.Text = Resources.FileForm_OkButtonText;
            toolTip.SetToolTip(saveConfiguration, Resources.FileForm_SaveConfigurationButtonToolTip);
            toolTip.SetToolTip(saveSingleFrame, Resources.FileForm_SaveSingleFrameButtonToolTip);
            toolTip.SetToolTip(saveAllFrames, Resources.FileForm_SaveAllFramesButtonToolTip);
            toolTip.SetToolTip(okButton, Resources.FileForm_OkButtonToolTip);
        }

        private void SetFormColors()
        {
            if (ColorSettings != null)
            {
                BackColor = ColorSettings.FormBackColor;
                ForeColor = ColorSettings.FormForeColor;
                okButton.BackColor = ColorSettings.FormButtonBackColor;
                okButton.ForeColor = ColorSettings.FormButtonForeColor;
                okButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                saveConfiguration.BackColor = ColorSettings.FormButtonBackColor;
                saveConfiguration.ForeColor = ColorSettings.FormButtonForeColor;
                saveConfiguration.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                saveSingleFrame.BackColor = ColorSettings.FormButtonBackColor;
                saveSingleFrame.ForeColor = ColorSettings.FormButtonForeColor;
                saveSingleFrame.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                saveAllFrames.BackColor = ColorSettings.FormButtonBackColor;
                saveAllFrames.ForeColor = ColorSettings.FormButtonForeColor;
                saveAllFrames.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                toolTip.BackColor = ColorSettings.FormBackColor;
                toolTip.ForeColor = ColorSettings.FormForeColor;
            }
        }

        /// <summary>
        /// Every handler the constructor attached is removed here, except the anonymous Shown
        /// lambda.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                Load -= OnFormLoad;
                FormClosing -= OnFormLayout;
                Layout -= OnFormLayout;
                MouseDown -= OnFormMouseDown;
                MouseUp -= OnFormMouseUp;
                MouseMove -= OnFormMouseMove;
                okButton.Click -= ButtonClickHandler;
                saveConfiguration.Click -= ButtonClickHandler;
                saveSingleFrame.Click -= ButtonClickHandler;
                saveAllFrames.Click -= ButtonClickHandler;
            }
            base.Dispose(disposing);
            // This flag is set after base disposal, whatever the disposing argument was.
            disposed = true;
        }

        private void InitializeComponent()
        {
            components = new Container();
            toolTip = new ToolTip(components);
            okButton = new Button();
            fileSaveGroup = new GroupBox();
            saveAllFrames = new Button();
            saveSingleFrame = new Button();
            saveConfiguration = new Button();
            fileSaveGroup.SuspendLayout();
            SuspendLayout();

            // okButton
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Location = new Point(67, 136);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 25);
            okButton.TabIndex = 1;
            okButton.Text = "&OK";
            okButton.TextAlign = ContentAlignment.MiddleCenter;

            // fileSaveGroup
            fileSaveGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            fileSaveGroup.Controls.Add(saveAllFrames);
            fileSaveGroup.Controls.Add(saveSingleFrame);
            fileSaveGroup.Controls.Add(saveConfiguration);
            fileSaveGroup.Location = new Point(12, 12);
            fileSaveGroup.Name = "fileSaveGroup";
            fileSaveGroup.Size = new Size(171, 112);
            fileSaveGroup.AutoSize = true;
            fileSaveGroup.TabIndex = 0;
            fileSaveGroup.TabStop = false;
            fileSaveGroup.Text = "Save Files";

            // saveAllFrames
            saveAllFrames.Location = new Point(6, 77);
            saveAllFrames.Name = "saveAllFrames";
            saveAllFrames.Size = new Size(159, 23);
            saveAllFrames.TabIndex = 2;
            saveAllFrames.Text = "Save &All Frames";
            saveAllFrames.TextAlign = ContentAlignment.MiddleCenter;

            // saveSingleFrame
            saveSingleFrame.Location = new Point(6, 48);
            saveSingleFrame.Name = "saveSingleFrame";
            saveSingleFrame.Size = new Size(159, 23);
            saveSingleFrame.TabIndex = 1;
            saveSingleFrame.Text = "Save Single &Frame";
            saveSingleFrame.TextAlign = ContentAlignment.MiddleCenter;

            // saveConfiguration
            saveConfiguration.Location = new Point(6, 19);
            saveConfiguration.Name = "saveConfiguration";
            saveConfiguration.Size = new Size(159, 23);
            saveConfiguration.TabIndex = 0;
            saveConfiguration.Text = "&Save Configuration";
            saveConfiguration.TextAlign = ContentAlignment.MiddleCenter;

            // FileForm
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(195, 195);
            ControlBox = false;
            Controls.Add(okButton);
            Controls.Add(fileSaveGroup);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ControlBox = true;
            Name = "FileForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "File Setup";
            fileSaveGroup.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion methods

        #region properties

        /// <summary>
        /// Callers can check this before reusing the form instead of touching a disposed control.
        /// </summary>
        public bool Disposed => disposed;

        public IScopePresentation PresentationCommands { get; set; }

        public IScopePresentationPlaybackCommands PlaybackCommands { get; set; }

        /// <summary>
        /// The property has a setter only. Each assignment reapplies the button enabling through
        /// SetupForm.
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            set
            {
                scopeSettings = value;
                SetupForm();
            }
        }

        public ColorSettings ColorSettings { get; set; }

        #endregion properties

        #region fields

        /// <summary>
        /// This flag is set only by the FormClosing handler and is never cleared.
        /// </summary>
        private bool formClosing;
        private bool disposed;
        private ScopeSettings scopeSettings;
        private bool dragging;
        private Point pointClicked;

        private const int AllowedPointOffset = 3;

        private IContainer components;
        private ToolTip toolTip;
        private Button okButton;
        private GroupBox fileSaveGroup;
        private Button saveAllFrames;
        private Button saveSingleFrame;
        private Button saveConfiguration;

        #endregion fields
    }
}
