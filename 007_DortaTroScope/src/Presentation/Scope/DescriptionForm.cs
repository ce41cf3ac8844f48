/*
 * Shows a small dialog that asks the user for a free-text description of up to 500 characters and
 * hands it back through DescriptionText. The constructor wires the handlers, and Load sizes the
 * client area around the text box and the OK button. Until the form is shown, each layout pass
 * moves it to the centre percentage that ScopeConfiguration stores under "DescriptionForm".
 * Clicking OK copies the text, stores the current centre as a screen percentage, and closes the
 * dialog with DialogResult.OK. The form can also be dragged by pressing on its surface and moving
 * the mouse.
 */
using Dortatro.Scope.Presentation.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Presentation.Scope
{
    public class DescriptionForm : Form
    {
        #region constructors

        public DescriptionForm()
        {
            DescriptionText = string.Empty;
            // The wait cursor stays until OnFormLoad resets it at the end of loading.
            Cursor = Cursors.WaitCursor;
            InitializeComponent();
            SetLocalizedText();

            Load += OnFormLoad;
            MouseDown += OnFormMouseDown;
            MouseUp += OnFormMouseUp;
            MouseMove += OnFormMouseMove;
            Layout += OnFormLayout;
            // Dropping the layout handler once the form is shown keeps later layout passes from
            // snapping the form back to its stored position after the user has moved it.
            Shown += (sender, e) => Layout -= OnFormLayout;
            okButton.Click += ButtonClickHandler;
        }

        #endregion constructors

        #region methods

        private void ButtonClickHandler(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // Only the button named "okButton" is handled, and any other sender throws.
            if (((Button)sender).Name == "okButton")
            {
                DescriptionText = description.Text;
                DialogResult = DialogResult.OK;
                // Width / 2f forces floating-point halving before the percentage is taken. For
                // example, Location.Y 400 and Height 200 on a 1080-high screen give 500 * 100 /
                // 1080 = 46.296…, which rounds to 46.2963.
                double formCenterX = Math.Round((double)((Location.X + Width / 2f) * 100 / Screen.GetBounds(this).Width), 4);
                double formCenterY = Math.Round((double)((Location.Y + Height / 2f) * 100 / Screen.GetBounds(this).Height), 4);
                ScopeConfiguration.Instance.SetFormCenterLocationPercent("DescriptionForm", formCenterX, formCenterY);
                Close();
            }
            else
            {
                throw new Exception("Invalid Button Name");
            }

            // This runs after Close has already been requested.
            Cursor = Cursors.Default;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            description.Focus();
            Font = CommonFont.GetDefaultFont();
            // The left margin is counted on both sides. For example, a left of 12 and a width of
            // 270 give 294.
            int minimumFormWidth = description.Left + description.Width + description.Left;
            // prompt.Top is reused as the gap below the text box and below the button, so the
            // button is placed at the text box bottom plus that gap.
            int minimumFormHeight = description.Bottom + prompt.Top + okButton.Height + prompt.Top;
            ClientSize = new Size(minimumFormWidth, minimumFormHeight);
            okButton.Location = new Point(okButton.Location.X, description.Bottom + prompt.Top);
            // The layout handler overrides this position whenever a non-negative centre is stored.
            StartPosition = FormStartPosition.CenterScreen;
            SetFormColors();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs on every layout pass until the form is shown. A negative stored percentage on
        /// either axis keeps the screen-centred position. Otherwise 49.4792 on a 1920-wide screen
        /// with width 300 maps back to X 800.
        /// </summary>
        private void OnFormLayout(object sender, LayoutEventArgs e)
        {
            int formStartX = Screen.GetBounds(this).Width / 2 - Width / 2;
            int formStartY = Screen.GetBounds(this).Height / 2 - Height / 2;

            ScopeConfiguration.Instance.GetFormCenterLocationPercent("DescriptionForm",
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

        private void OnFormMouseMove(object sender, MouseEventArgs e)
        {
            // Movement must reach 3 pixels on both axes at once, so a purely horizontal or
            // vertical drag never moves the form.
            if (Math.Abs(e.X - pointClicked.X) >= AllowedPointOffset && // value to prevent it from moving with a single click
                Math.Abs(e.Y - pointClicked.Y) >= AllowedPointOffset && // value to prevent it from moving with a single click
                dragging)
            {
                Point pointMoveTo = PointToScreen(new Point(e.X, e.Y));
                pointMoveTo.Offset(-pointClicked.X, -pointClicked.Y);
                Point clientOrigin = PointToScreen(Point.Empty);
                // This adds the offset between the window's outer corner and its client origin, so
                // the point grabbed stays under the cursor.
                pointMoveTo.Offset(Location.X - clientOrigin.X, Location.Y - clientOrigin.Y);
                Location = pointMoveTo;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only when managed disposal runs and components exists.
            if (disposing && components != null)
            {
                components.Dispose();
                Load -= OnFormLoad;
                Layout -= OnFormLayout;
                okButton.Click -= ButtonClickHandler;
            }
            base.Dispose(disposing);
        }

        private void SetLocalizedText()
        {
            Text = Resources.DescriptionFormText;
            prompt.Text = Resources.DescriptionForm_PromptText;
            okButton.Text = Resources.DescriptionForm_OkButtonText;
            toolTip.SetToolTip(okButton, Resources.DescriptionForm_OkButtonToolTip);
        }

        private void SetFormColors()
        {
            // When ColorSettings is null, the designer colours stay. It has to be assigned before
            // Load to have any effect.
            if (ColorSettings != null)
            {
                BackColor = ColorSettings.FormBackColor;
                ForeColor = ColorSettings.FormForeColor;
                okButton.BackColor = ColorSettings.FormButtonBackColor;
                okButton.ForeColor = ColorSettings.FormButtonForeColor;
                okButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                toolTip.BackColor = ColorSettings.FormBackColor;
                toolTip.ForeColor = ColorSettings.FormForeColor;
            }
        }

        private void InitializeComponent()
        {
            components = new Container();
            okButton = new Button();
            description = new TextBox();
            prompt = new Label();
            toolTip = new ToolTip(components);
            SuspendLayout();

            // okButton
            okButton.ImeMode = ImeMode.NoControl;
            okButton.Location = new Point(112, 144);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 25);
            okButton.TabIndex = 2;
            okButton.Text = "&OK";
            okButton.TextAlign = ContentAlignment.MiddleCenter;

            // description
            description.Location = new Point(12, 29);
            description.MaxLength = 500;
            description.Multiline = true;
            description.Name = "description";
            description.Size = new Size(270, 109);
            description.TabIndex = 1;

            // prompt
            prompt.AutoSize = true;
            prompt.Location = new Point(12, 9);
            prompt.Name = "prompt";
            prompt.Size = new Size(129, 13);
            prompt.TabIndex = 0;
            prompt.Text = "Please enter a description";

            // DescriptionForm
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(298, 198);
            ControlBox = false;
            Controls.Add(prompt);
            Controls.Add(description);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ControlBox = true;
            Name = "DescriptionForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "File Description";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion methods

        #region properties

        public ColorSettings ColorSettings { get; set; }

        public string DescriptionText { get; set; }

        #endregion properties

        #region fields

        private bool dragging;
        private Point pointClicked;

        private const int AllowedPointOffset = 3;

        private IContainer components;
        private Button okButton;
        private TextBox description;
        private Label prompt;
        private ToolTip toolTip;

        #endregion fields
    }
}
