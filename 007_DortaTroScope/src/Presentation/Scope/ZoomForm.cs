/*
 * Shows a small dialog with one column of zoom buttons, one per ZoomFactor.Zoom value, and an OK
 * button, placed at the bottom-right corner of the primary screen. The constructor builds the
 * buttons and enables as many as the buffer-to-frame ratio allows. A zoom click looks up the zoom
 * for that button's label and passes it, with the current focus position, to PlaybackCommands. The
 * ScopeSettings setter marks the button whose label matches the current zoom. Each Layout
 * recomputes button positions and the form size, and Paint draws a narrow bar behind the column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Interfaces;

namespace Dortatro.Scope.Presentation.Scope
{
    /// <summary>
    /// Implements the form that allows the user to zoom or compress the screen.
    /// </summary>
    public class ZoomForm : Form
    {
        /// <summary>
        /// Margin around the button column, in pixels; the top margin is twice this value.
        /// </summary>
        private const int BarLeading = 8;

        /// <summary>
        /// Vertical gap between zoom buttons, and also how far the painted bar reaches above the
        /// first button and below the last.
        /// </summary>
        private const int ButtonSpacing = 8;

        private const int DefaultButtonWidth = 55;

        private const int DefaultButtonHeight = 25;

        private const int BottomOffset = 0;

        /// <summary>
        /// Set only by OnFormClosing, so that ButtonClickHandler does not call Close while the form
        /// is already closing.
        /// </summary>
        private bool formClosing;

        private bool disposed;

        private ScopeSettings scopeSettings;

        /// <summary>
        /// bufferSize and frameSize are read only by CalculateZoomsEnabled to decide how many zoom
        /// buttons start enabled.
        /// </summary>
        private BufferPosition bufferSize;

        private BufferPosition frameSize;

        private SelectedButton[] buttonArray;

        /// <summary>
        /// Maps each button's label text to its zoom value; button names equal their labels, so
        /// ZoomButtonClick can look up the zoom from the sender's Name.
        /// </summary>
        private Dictionary<string, ZoomFactor.Zoom> zoomDictionary;

        /// <summary>
        /// Button size shared by all zoom buttons and the OK button; CalculateButtonSize may
        /// enlarge it past the defaults.
        /// </summary>
        private int widthButtons = DefaultButtonWidth;

        private int heightButtons = DefaultButtonHeight;

        /// <summary>
        /// Initializes a new instance of the ZoomForm class.
        /// </summary>
        /// <param name="bufferSize">The position of the right edge of the sample buffer.</param>
        /// <param name="frameSize">The position of the right edge of the screen.</param>
        public ZoomForm(BufferPosition bufferSize, BufferPosition frameSize)
        {
            
            // Both sizes must be stored before SetupForm, because CalculateZoomsEnabled reads
            // them.
            this.bufferSize = bufferSize;
            this.frameSize = frameSize;

            // InitializeComponent must run first: it creates okButton and sets the Arial 8 font
            // that CalculateButtonSize measures with.
            InitializeComponent();
            SetupForm();
            SetLocalizedText();

            disposed = false;

            Icon = Presentation.Properties.Resources.TitleBar_ZoomIcon;
            Load += OnFormLoad;
            FormClosing += OnFormClosing;
            Layout += OnFormLayout;
            okButton.Click += ButtonClickHandler;


        }



        private void ButtonClickHandler(object sender, EventArgs e)
        {
            // The handler checks the sender's Name against okButton's Name, so it responds only to
            // the OK button.
            if (((Button)sender).Name == okButton.Name)
            {
                DialogResult = DialogResult.OK;
                // Inside OnFormClosing the form is already closing, so Close is skipped and only
                // DialogResult is set.
                if (!formClosing)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Requires PlaybackCommands to be set; any exception, including one from a missing
        /// PlaybackCommands, is logged, and the finally block always restores the cursor.
        /// </summary>
        private void ZoomButtonClick(object sender, EventArgs e)
        {
            try
            {

                Cursor = Cursors.WaitCursor;

                string buttonName = ((SelectedButton)sender).Name;

                ZoomFactor.Zoom zoom;
                if (zoomDictionary.TryGetValue(buttonName, out zoom))
                {

                    // The zoom is centred on the position PlaybackCommands reports, not on
                    // anything in this form.
                    BufferPosition measureCursorPosition = PlaybackCommands.ZoomFocusPosition;

                    ZoomFactor zf = new ZoomFactor();
                    zf.Value = zoom;
                    PlaybackCommands.Zoom(zf, measureCursorPosition);
                }

                return;
            }
            catch (Exception ex)
            {
                Logging.Error("Error Message: ", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            this.Font = CommonFont.GetDefaultFont();
            SetFormColors();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Closing the form any way other than OK, such as with the close box, still ends with
        /// DialogResult.OK, because this path routes through the OK button handler.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                formClosing = true;
                ButtonClickHandler(okButton, null);
            }
        }

        private void ZoomFormPaint(object sender, PaintEventArgs e)
        {
            if (buttonArray == null)
            {
                return;
            }

            // The bar is centred on the last button's horizontal centre and is one-eighth of a
            // button's width. For example, with a 55-pixel button it is 6 pixels wide (integer
            // division), starting 24 pixels right of the button's left edge.
            int buttonWidth = buttonArray[buttonArray.Length - 1].Width;
            int buttonHeight = buttonArray[buttonArray.Length - 1].Height;

            int indicatorWidth = buttonWidth / 8;
            int buttonX = buttonArray[buttonArray.Length - 1].Location.X;
            int buttonStartY = buttonArray[0].Location.Y;
            int buttonEndY = buttonArray[buttonArray.Length - 1].Location.Y;
            Rectangle rectZoomIndicator = new Rectangle(
                new Point((buttonX + buttonWidth / 2) - indicatorWidth / 2, buttonStartY - ButtonSpacing),
                new Size(indicatorWidth, (buttonEndY - buttonStartY) + buttonHeight + (2 * ButtonSpacing)));

            // Draw the BlueZoomBar
            using (SolidBrush shadowBrush = new SolidBrush(hiddenButtonColorOnly.ForeColor))
            {
                // The colour comes from hiddenButtonColorOnly.ForeColor. Because the buttons are
                // child controls drawn over the form, the bar shows only in the gaps between them
                // and above and below the column.
                e.Graphics.FillRectangle(shadowBrush, rectZoomIndicator);
            }
        }

        /// <summary>
        /// Event handler for the Layout event.
        /// </summary>
        private void OnFormLayout(object sender, LayoutEventArgs e)
        {
            // Positions and form size are recomputed on every layout pass so they follow the
            // current button size.
            SuspendLayout();
            SetZoomFormPosition();
            ResumeLayout();
        }

        public bool Disposed
        {
            get
            {
                return disposed;
            }
        }

        /// <summary>
        /// The getter is private, so callers can only supply the commands object.
        /// </summary>
        public IScopePresentationPlaybackCommands PlaybackCommands
        { private get; set; }

        public ScopeSettings ScopeSettings
        {
            set
            {
                // Setting the value highlights a button at once; it relies on buttonArray already
                // being built by the constructor and on value carrying a ZoomFactor.
                scopeSettings = value;
                HighlightSelectedZoomButton();
            }
        }

        public ColorSettings ColorSettings { get; set; }

        private void SetLocalizedText()
        {
            Text = Properties.Resources.ZoomForm_CaptionText;
            toolTip.SetToolTip(okButton, Properties.Resources.ZoomForm_OkButtonToolTip);
            okButton.Text = Properties.Resources.DescriptionForm_OkButtonText;
        }

        private void HighlightSelectedZoomButton()
        {
            SelectedButton selectedZoomButton = null;

            string zoomValue = ZoomFactor.ZoomLabelText(scopeSettings.ZoomFactor.Value);
            foreach (SelectedButton zoomButton in buttonArray)
            {
                // Matching is done on label text. Matching buttons are not cleared in the loop, so
                // if several labels match, the last one becomes the single selected button.
                if (zoomButton.Text == zoomValue)
                {
                    selectedZoomButton = zoomButton;
                }
                else
                {
                    zoomButton.Selected = false;
                }
            }

            if (selectedZoomButton != null)
            {
                selectedZoomButton.Selected = true;
            }
        }

        private void SetZoomFormPosition()
        {
            int clientWidth;
            int clientHeight;
            // The difference between outer and client size gives the combined border and caption
            // size, so the client area can be sized to fit the buttons exactly.
            int borderWidth = Size.Width - ClientSize.Width;
            int captionHeight = Size.Height - ClientSize.Height;

            SetButtonLocations(out clientWidth, out clientHeight);

            Size frmSize = new Size(clientWidth + borderWidth, clientHeight + captionHeight);
            // Places the form so its right and bottom edges meet the primary screen's working-area
            // width and height.
            Point frmLocation = new Point(Screen.PrimaryScreen.WorkingArea.Width - frmSize.Width, Screen.PrimaryScreen.WorkingArea.Height - frmSize.Height);
            Size = frmSize;
            Location = frmLocation;
        }

        private void SetupForm()
        {
            int zoomLimit = CalculateZoomsEnabled();
            // There is one button slot per enum value, filled in enum order, so buttonArray
            // indexes line up with zoomRange.
            buttonArray = new SelectedButton[Enum.GetValues(typeof(ZoomFactor.Zoom)).Length];

            // Adding a duplicate label to this dictionary would throw, so each ZoomLabelText
            // result must be unique.
            zoomDictionary = new Dictionary<string, ZoomFactor.Zoom> { };

            // Must run before any buttons are created, because widthButtons and heightButtons set
            // their size.
            CalculateButtonSize();

            int zoomRange = 0;
            foreach (ZoomFactor.Zoom zoomEnum in Enum.GetValues(typeof(ZoomFactor.Zoom)))
            {
                string zoomName = ZoomFactor.ZoomLabelText(zoomEnum);
                zoomDictionary.Add(zoomName, zoomEnum);

                // Only the first zoomLimit buttons in enum order start enabled. For example, a
                // limit of 2 enables indexes 0 and 1.
                bool zoomEnabled = zoomRange < zoomLimit;
                
                // The label is the same as the Zoom except that the Zoom Out value has three labels.
                SelectedButton zoomButton = CreateZoomButton(this, zoomName, widthButtons, heightButtons, Font, zoomRange + 1, zoomEnabled);

                // Zoom Out is enabled whatever the limit.
                if (zoomEnum == ZoomFactor.Zoom.Out)
                {
                    zoomButton.Enabled = true;
                }

                buttonArray[zoomRange] = zoomButton;

                zoomRange++;
            }

            Controls.AddRange(buttonArray);
            okButton.Size = new Size(widthButtons, heightButtons);
        }

        private SelectedButton CreateZoomButton(Control parent, string buttonText, int width, int height, Font font, int tabIndex, bool enabled)
        {
            SelectedButton button = new SelectedButton();
            button.Name = buttonText;
            button.Text = buttonText;
            // The location is temporary; SetButtonLocations positions the button during layout.
            button.Location = new Point(0, 0);
            button.Font = font;
            button.Selected = false;
            button.Size = new Size(width, height);
            button.Dock = DockStyle.None;
            button.Click += ZoomButtonClick;
            button.TabIndex = tabIndex;
            button.Enabled = enabled;
            button.Parent = parent;

            // Colours are applied only if ColorSettings is already set when the button is created.
            if (ColorSettings != null)
            {
                button.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                button.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                button.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;
                button.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                button.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                button.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                button.Selected = false;
            }

            return button;
        }

        private void SetButtonLocations(out int clientWidth, out int clientHeight)
        {
            clientWidth = 0;
            clientHeight = 0;

            if (buttonArray == null)
            {
                return;
            }

            int buttonWidth = buttonArray[buttonArray.Length - 1].Width;
            int buttonHeight = buttonArray[buttonArray.Length - 1].Height;

            // For example, with 55-pixel buttons the client width is 8 + 55 + 8 = 71.
            clientWidth = BarLeading + buttonWidth + BarLeading;

            int controlX = BarLeading;
            // With three buttons of height 25, they sit at y = 16, 49 and 82, and controlY ends at
            // 115.
            int controlY = BarLeading + BarLeading;
            foreach (SelectedButton zoomButton in buttonArray)
            {
                zoomButton.Location = new Point(controlX, controlY);

                controlY += buttonHeight + ButtonSpacing;
            }

            // An extra 16-pixel gap separates the OK button from the zoom column; in the
            // three-button example the OK button sits at y = 131.
            controlY += 16;

            okButton.Location = new Point(controlX, controlY);

            // Continuing the example: 131 + 25 + 8 = 164 client height.
            clientHeight = controlY + buttonHeight + BarLeading;
        }

        private int CalculateZoomsEnabled()
        {

            int nZoomval = 0; 
            // Each halving of this ratio allows one more zoom level. For example, a ratio of 8
            // halves to 4, 2 and then 1, giving 3.
            double ratio = bufferSize.Value / frameSize.Value; 

            while(ratio > 1)
            {
                ratio /= 2; 
                nZoomval++; 
            }
  
            // A ratio of 1 or less gives 0, which is raised to 1 so at least the first button is
            // enabled.
            if (nZoomval < 1)
                nZoomval = 1; 

            return nZoomval;

        }

        private void CalculateButtonSize()
        {
            Graphics buttonGraphics = CreateGraphics();
            widthButtons = DefaultButtonWidth;
            heightButtons = DefaultButtonHeight;
            foreach (Object enumZoom in Enum.GetValues(typeof(ZoomFactor.Zoom)))
            {
                string zoomName = ZoomFactor.ZoomLabelText((ZoomFactor.Zoom)enumZoom);
                // Each label's measured size is padded by 10%, and the largest result wins, but
                // never below the defaults. For example, a label 60 pixels wide gives 66.
                widthButtons = Math.Max(widthButtons, (int)(buttonGraphics.MeasureString(zoomName, Font).Width * 1.1));
                heightButtons = Math.Max(heightButtons, (int)(buttonGraphics.MeasureString(zoomName, Font).Height * 1.1));
            }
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

                toolTip.BackColor = ColorSettings.FormBackColor;
                toolTip.ForeColor = ColorSettings.FormForeColor;

                hiddenButtonColorOnly.BackColor = ColorSettings.FormButtonBackColor;
                // The zoom bar colour is kept here and read by ZoomFormPaint.
                hiddenButtonColorOnly.ForeColor = SystemColors.ActiveCaption;
                hiddenButtonColorOnly.UseVisualStyleBackColor = false; // This maintains the background color since it is specified.
            }
            else
            {
                // Without ColorSettings the OK button keeps the system visual style.
                okButton.UseVisualStyleBackColor = true;
            }
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only in this branch, when disposing and components exist; the
            // disposed flag is set in every case after base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();

                Load -= OnFormLoad;
                FormClosing -= OnFormClosing;
                Layout -= OnFormLayout;
                okButton.Click -= ButtonClickHandler;

                foreach (Button zoomButton in buttonArray)
                {
                    zoomButton.Click -= ZoomButtonClick;
                }
            }

            base.Dispose(disposing);

            disposed = true;
        }

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            okButton = new System.Windows.Forms.Button();
            toolTip = new System.Windows.Forms.ToolTip(this.components);
            hiddenButtonColorOnly = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // okButton
            // 
            okButton.Location = new System.Drawing.Point(0, 12);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(16, 16);
            okButton.TabIndex = 11;
            okButton.Text = "&OK";
            toolTip.SetToolTip(okButton, "Closes the window");
            // 
            // hiddenButtonColorOnly
            // 
            hiddenButtonColorOnly.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            hiddenButtonColorOnly.Location = new System.Drawing.Point(0, 0);
            hiddenButtonColorOnly.Name = "hiddenButtonColorOnly";
            hiddenButtonColorOnly.Size = new System.Drawing.Size(5, 5);
            hiddenButtonColorOnly.TabIndex = 14;
            hiddenButtonColorOnly.Visible = false;
            // 
            // ZoomForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(105, 399);
            this.Controls.Add(hiddenButtonColorOnly);
            this.Controls.Add(okButton);
            this.Font = new System.Drawing.Font("Arial", 8F);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ControlBox = true;
            this.Name = "ZoomForm";
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Zoom";
            toolTip.SetToolTip(this, "Zoom");
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ZoomFormPaint);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The components contained in the form.
        /// </summary>		
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button okButton;

         private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Stays invisible; it exists only to hold the colour used for the zoom bar.
        /// </summary>
        private System.Windows.Forms.Button hiddenButtonColorOnly;
    }
}
