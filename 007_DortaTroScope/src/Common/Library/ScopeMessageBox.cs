/*
 * Shows a dialog styled to match the scope application in place of the standard message box. The
 * constructor applies the default font and colour scheme, caps the label size so long text wraps,
 * and turns off the background icons under high-contrast style. Show cleans up the text, picks a
 * background image for the icon, lays out the buttons through SetButtons and PositionButtons,
 * centres the label and runs the form modally; a static switch can skip OK-only dialogs
 * everywhere. ShowModeless instead opens a topmost window without buttons, and the progress-bar
 * methods then report on that same instance.
 */
using Dortatro.Scope.Presentation.Scope;
using Dortatro.Scope.Presentation.Scope.Custom_Controls;
using DortaTro.Interfaces.Configuration;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// Message box styled to match the scope application.
    /// </summary>
    public class ScopeMessageBox : Form
    {
        #region Private Fields

        #region Constants

        /// <summary>
        /// Used both as extra height for the button panel and as half the gap between two buttons.
        /// </summary>
        const int ButtonPanelPadding = 10;

        #endregion
        /// <summary>
        /// Static, so switching it off suppresses OK-only dialogs for every instance at once;
        /// starts as true.
        /// </summary>
        private static bool displayModalOKDialogs = true;
        #endregion

        #region Private Fields
        /// <summary>
        /// Fixed in the constructor; when false, both show methods clear the background image
        /// instead of choosing one for the icon.
        /// </summary>
        private bool showIcons;
        private Button okButton;
        private Button cancelButton;
        private Label message;
        private Panel buttonPanel;
        private Panel labelPanel;
        private CustomProgressBar customProgressBar;
        #endregion
        #region Properties

        /// <summary>
        /// Writes through to the label; Show assigns it twice so that the second escape conversion
        /// works on the result of the first.
        /// </summary>
        private string Message
        {
            get
            {
                return message.Text;
            }
            set
            {
                
                message.Text = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The colours must be set after InitializeComponent, because SetFormColors writes to the
        /// buttons and panels it creates.
        /// </summary>
        public ScopeMessageBox()
        {
            InitializeComponent();
            Font = CommonFont.GetDefaultFont();
            SetFormColors();
			//
            // Set a max size on the label so we can get the message to wrap to
            // multilpe lines
            //
            if (Application.OpenForms.Count > 0)
            {
                // Caps the label at 90% of the form, e.g. a 300 x 210 form limits it to 270 x 189,
                // so long text wraps. With no open forms the cap is skipped and the label can grow
                // freely.
                int maxWidth = (int)(Width * 0.9);
                int maxHeight = (int)(Height * 0.9);
                message.MaximumSize = new Size(maxWidth, maxHeight);

            }

            showIcons = true;
            // If no configuration service is returned, the as cast yields null and the icons stay
            // on.
            IConfigurationService configService = ServiceBroker.GetService(
                typeof(IConfigurationService)) as IConfigurationService;
            if (configService != null &&
                configService.PresentationStyle ==
                PresentationStyle.HighContrast)
            {
                showIcons = false;
            }
        }
		public DialogResult Show(
			IWin32Window owner,
			string message,
			string title,
			MessageBoxButtons buttons,
			MessageBoxIcon icon)
		{
			// When buttons is OK and DisplayModalOKDialogs is false, nothing is shown and OK is
			// returned, the same result a click would give.
			DialogResult result = DialogResult.None;

			// Skip OK-only message boxes when modal OK dialogs are turned off
			if (buttons != MessageBoxButtons.OK || DisplayModalOKDialogs)
			{
				// With no owner, falls back to the application's active form; if none is active,
				// owner stays null.
				if (owner == null)
				{
					Form activeForm = ActiveForm;

					if (activeForm != null)
					{
						owner = activeForm;
					}
				}

				// A null or whitespace-only message is replaced by a fixed error text, so the
				// dialog never opens blank.
				if (message == null)
				{
					message = "An error occurred retrieving the message to be displayed.";
				}
				else if (message.Trim().Length == 0)
				{
					message = "An error occurred retrieving the message to be displayed.";
				}

				if (title == null)
				{
					title = String.Empty;
				}

				Text = title;

				//
				// Handle carriage returns sent to view as a string
				//
				Message = message.Replace("\\r\\n", System.Environment.NewLine);
				// Converts the two-character text "\n" into a real line break after the "\r\n"
				// pass. In the reverse order, "\r\n" would leave a stray "\r" before the break.
				Message = Message.Replace("\\n", System.Environment.NewLine);

				if (showIcons)
				{
					// Information and Error share enum values with Asterisk and Hand, so they take
					// those images; Exclamation and Warning fall to the default image.
					switch (icon)
					{
						case MessageBoxIcon.None:
							labelPanel.BackgroundImage = Properties.Resources.ChangeVehicleBackgroundImage;
							break;

						case MessageBoxIcon.Asterisk:
							labelPanel.BackgroundImage = Properties.Resources.InfoBackgroundImage;
							break;

						case MessageBoxIcon.Hand:
							labelPanel.BackgroundImage = Properties.Resources.ErrorBackgroundImage;
							break;

						case MessageBoxIcon.Question:
							labelPanel.BackgroundImage = Properties.Resources.QuestionBackgroundImage;
							break;

						default:
							labelPanel.BackgroundImage = Properties.Resources.ChangeVehicleBackgroundImage;
							break;
					}
				}
				else
				{
					//
					// Clear out the background image so the style matches the application
					//
					labelPanel.BackgroundImage = null;
					labelPanel.BackgroundImageLayout = ImageLayout.None;
				}

				// Throws for button sets other than OK, OKCancel and YesNo, before the form is
				// shown.
				SetButtons(buttons);
				CenterModalMessage();
				// Blocks until the form closes and returns the DialogResult of the button used.
				result = this.ShowDialog(owner);
			}
			else
			{
				result = DialogResult.OK;
			}

			return result;
		}

        /// <summary>
        /// Unlike Show, this returns at once, ignores DisplayModalOKDialogs and applies no null or
        /// blank fallback and no escape conversion to the message.
        /// </summary>
        public DialogResult ShowModeless(
            IWin32Window owner,
            string message,
            string title,
            MessageBoxIcon icon)
        {
            if (owner == null)
            {
                Form activeForm = ActiveForm;

                if (activeForm != null)
                {
                    owner = activeForm;
                }
            }

            Message = message;
            Text = title;

            // With both buttons hidden and the control box removed, closing the window is left to
            // the calling code.
            cancelButton.Visible = false;
            okButton.Visible = false;

            ShowInTaskbar = true;
            TopMost = true;
            MinimizeBox = false;
            MaximizeBox = false;
            ControlBox = false;

            if (showIcons)
            {
                switch (icon)
                {
                    case MessageBoxIcon.None:
                        labelPanel.BackgroundImage = Properties.Resources.ChangeVehicleBackgroundImage;
                        break;

                    case MessageBoxIcon.Asterisk:
                        labelPanel.BackgroundImage = Properties.Resources.InfoBackgroundImage;
                        break;

                    case MessageBoxIcon.Hand:
                        labelPanel.BackgroundImage = Properties.Resources.ErrorBackgroundImage;
                        break;

                    case MessageBoxIcon.Question:
                        labelPanel.BackgroundImage = Properties.Resources.QuestionBackgroundImage;
                        break;

                    default:
                        labelPanel.BackgroundImage = Properties.Resources.ChangeVehicleBackgroundImage;
                        break;
                }
            }
            else
            {
                //
                // Clear out the background image so the style matches the application
                //
                labelPanel.BackgroundImage = null;
                labelPanel.BackgroundImageLayout = ImageLayout.None;
            }

            CenterModelessMessage();

            // Non-modal show; Refresh forces an immediate repaint so the text appears even if the
            // caller then does work on this thread.
            Show(owner);
            Refresh();
            // Always None, since no choice can be made in this window.
            return DialogResult.None;
        }
        public void ShowProgressBar()
        {
            customProgressBar.Visible = true;
            // Matches the label's width and sits 100 pixels below its top, e.g. a 217-wide label
            // gives a 217 x 30 bar.
            customProgressBar.Size         = new Size (message.Width, 30);
            customProgressBar.Location     = new Point(message.Location.X, message.Location.Y + 100);
        }
        public void SetProgressPercent(int percent)
        {
            customProgressBar.Value = percent;
            // Repaints only on reaching 100, so the full bar is drawn before the caller moves on.
            if (percent == 100)
            {
                this.Refresh();
            }
        }
        public void HideProgressBar()
        {
            customProgressBar.Visible = false;
        }
        public static bool DisplayModalOKDialogs
        {
            get
            {
                return displayModalOKDialogs;
            }
            set
            {
                displayModalOKDialogs = value;
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Always uses the M4 default-standard scheme, whatever hardware is in use, and applies it
        /// to the form, both buttons and both panels.
        /// </summary>
        void SetFormColors()
        {
            ColorSettingsFactory colorSettingsFactory = new ColorSettingsFactory(
                ScopeHardwareType.ScopeHardwareType_M4);
            if (colorSettingsFactory != null)
            {
                ColorSettings colorSettings = colorSettingsFactory.GetColorSettings(
                    ColorScheme.DefaultStandard);
                if (colorSettings != null)
                {
                    BackColor = colorSettings.FormBackColor;
                    ForeColor = colorSettings.FormForeColor;
                    cancelButton.BackColor = colorSettings.FormButtonBackColor;
                    cancelButton.ForeColor = colorSettings.FormButtonForeColor;
                    cancelButton.UseVisualStyleBackColor = colorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                    okButton.BackColor = colorSettings.FormButtonBackColor;
                    okButton.ForeColor = colorSettings.FormButtonForeColor;
                    okButton.UseVisualStyleBackColor = colorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                    buttonPanel.BackColor = colorSettings.FormBackColor;
                    buttonPanel.ForeColor = colorSettings.FormForeColor;
                    labelPanel.BackColor = colorSettings.FormBackColor; ;
                    labelPanel.ForeColor = colorSettings.FormForeColor;
                }

            }
        }
        /// <summary>
        /// The OK button doubles as Yes and the cancel button as No; captions come from resources.
        /// Two-button sets record the negative choice (Cancel or No) as the form's own result.
        /// </summary>
        void SetButtons(MessageBoxButtons buttons)
        {
            bool twoButtons = false;

            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    okButton.Text = Properties.Resources.ScopeMessageBox_OkButton;
                    okButton.DialogResult = DialogResult.OK;
                    this.DialogResult = DialogResult.OK;
                    break;

                case MessageBoxButtons.OKCancel:
                    okButton.Text = Properties.Resources.ScopeMessageBox_OkButton;
                    okButton.DialogResult = DialogResult.OK;
                    cancelButton.Text = Properties.Resources.ScopeMessageBox_CancelButton;
                    cancelButton.DialogResult = DialogResult.Cancel;
                    this.DialogResult = DialogResult.Cancel;
                    twoButtons = true;
                    break;

                case MessageBoxButtons.YesNo:
                    okButton.Text = Properties.Resources.ScopeMessageBox_YesButton;
                    okButton.DialogResult = DialogResult.Yes;
                    cancelButton.Text = Properties.Resources.ScopeMessageBox_NoButton;
                    cancelButton.DialogResult = DialogResult.No;
                    this.DialogResult = DialogResult.No;
                    twoButtons = true;
                    break;

                default:
                    throw new Exception("Buttons selections for ScannerMessageBox not supported");
            }

            PositionButtons(twoButtons);
        }

        /// <summary>
        /// Centres the buttons on the form width. For example, with a width of 300 (centre 150) and
        /// 100-wide buttons, OK goes to x = 40 and Cancel to x = 160, leaving a 20-pixel gap; a
        /// lone OK button goes to x = 100.
        /// </summary>
        void PositionButtons(bool twoButtons)
        {
            int centerX = this.Width / 2;
            // A 28-high button gives a 38-high panel.
            buttonPanel.Height = okButton.Height + ButtonPanelPadding;

            if (twoButtons)
            {
                cancelButton.Visible = true;
                okButton.Location = new Point(
                    centerX - ButtonPanelPadding - okButton.Width,
                    okButton.Location.Y);
                cancelButton.Location = new Point(
                    centerX + ButtonPanelPadding,
                    cancelButton.Location.Y);
            }
            else
            {
                cancelButton.Visible = false;
                okButton.Location = new Point(centerX - okButton.Width / 2, okButton.Location.Y);
            }
        }

        /// <summary>
        /// Centres the label across the form width and within the label panel's height, e.g. a
        /// 217-wide label on a 300-wide form gets x = 41.
        /// </summary>
        void CenterModalMessage()
        {
            message.Location = new Point(
                (this.Width - message.Width) / 2,
                (labelPanel.Height - message.Height) / 2);
        }

        /// <summary>
        /// Centres the label against the whole client height instead of the label panel, because
        /// the modeless window shows no buttons.
        /// </summary>
        void CenterModelessMessage()
        {
            message.Location = new Point(
                (this.Width - message.Width) / 2,
                (ClientSize.Height - message.Height) / 2);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.message = new System.Windows.Forms.Label();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.labelPanel = new System.Windows.Forms.Panel();
            this.customProgressBar = new CustomProgressBar();
            this.buttonPanel.SuspendLayout();
            this.labelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.okButton.AutoSize = true;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(12, 5);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 28);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.AutoSize = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(158, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 28);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // message
            // 
            this.message.AutoSize = true;
            this.message.BackColor = System.Drawing.Color.Transparent;
            this.message.Location = new System.Drawing.Point(0, 0);
            this.message.MinimumSize = new System.Drawing.Size(0, 146);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(217, 146);
            this.message.TabIndex = 2;
            this.message.Text = "Error Message Error Message Error Message\r\nError Message Error Message Error Me" +
    "ssage\r\nError Message Error Message Error Message\r\nError Message Error Message E" +
    "rror Message\r\nError Message Error Message";
            this.message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonPanel
            // 
            this.buttonPanel.AutoSize = true;
            this.buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 147);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(294, 38);
            this.buttonPanel.TabIndex = 3;
            // 
            // labelPanel
            // 
            this.labelPanel.AutoSize = true;
            this.labelPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelPanel.BackColor = System.Drawing.Color.White;
            this.labelPanel.BackgroundImage = global::Dortatro.Scope.Common.Library.Properties.Resources.InfoBackgroundImage;
            this.labelPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.labelPanel.Controls.Add(this.customProgressBar);
			this.labelPanel.Controls.Add(this.message);
            this.labelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPanel.Location = new System.Drawing.Point(0, 0);
            this.labelPanel.MinimumSize = new System.Drawing.Size(0, 146);
            this.labelPanel.Name = "labelPanel";
            this.labelPanel.Size = new System.Drawing.Size(294, 147);
            this.labelPanel.TabIndex = 4;
			// 
			// CustomProgressBar
			// 
			this.customProgressBar.Location = new System.Drawing.Point(12, 126);
			this.customProgressBar.Name = "customProgressBar1";
			this.customProgressBar.Size = new System.Drawing.Size(246, 18);
			this.customProgressBar.TabIndex = 5;
			this.customProgressBar.Visible = false;
            // 
            // ScopeMessageBox
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(294, 185);
            this.Controls.Add(this.labelPanel);
            this.Controls.Add(this.buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowIcon = false;
            this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ControlBox = true;
            this.MinimumSize = new System.Drawing.Size(300, 210);
            this.Name = "ScopeMessageBox";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.labelPanel.ResumeLayout(false);
            this.labelPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
