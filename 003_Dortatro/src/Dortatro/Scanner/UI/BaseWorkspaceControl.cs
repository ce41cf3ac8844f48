using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaTro.Scanner.Bridge;
using DortaTro.Scanner.Bridge.LegacyDisplay;
using static BradaVio.ScannerApp.DataDisplay.UIBase;
using Properties = DortaTro.Scanner.Properties;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// Base Workspace Control
    /// </summary>
    internal class BaseWorkspaceControl : UserControl
    {
        // Minimum button width in pixels
        private const int MinimumButtonWidth = 70;

        // Width in pixels that a button can grow before it is allowed to be autosized
        private const int ButtonAutoSizeThreshold = 60;

        // List of the label controls representing the 4  "LEDs"
        private readonly List<ToolStripLabel> ledList = new List<ToolStripLabel>();

        /// <summary>
        /// Initializes a new instance of the BaseWorkspaceControl class
        /// </summary>
        public BaseWorkspaceControl()
        {
            InitializeComponent();

            // Disable LED display.
            ShowLEDs = false;


            // Store the LED controls in a list
            ledList.Add(m_led0ToolStripLabel);
            // List position is the LED number used by SetLEDState and OnLEDUpdated: index 0 is
            // m_led0, index 3 is m_led3.
            ledList.Add(m_led1ToolStripLabel);
            ledList.Add(m_led2ToolStripLabel);
            ledList.Add(m_led3ToolStripLabel);

            // Add an extra couple of pixels between the No button and the 
            // right edge to give the buttons a bit of visual buffer to stop 
            // them hitting the window edge.
            m_noToolStripButton.Margin = new Padding(
                m_noToolStripButton.Margin.Left,
                m_noToolStripButton.Margin.Top,
                m_noToolStripButton.Margin.Right + 2,
                m_noToolStripButton.Margin.Bottom);

            // Width is recomputed whenever text or visibility changes. The designer also wires a
            // TextChanged handler that hides a button whose text becomes empty. That handler was
            // attached first, so it runs first, and a resulting visibility change triggers another
            // resize.
            m_yesToolStripButton.VisibleChanged += YesToolStripButton_VisibleChanged;
            m_yesToolStripButton.TextChanged += YesToolStripButton_TextChanged;

            m_noToolStripButton.VisibleChanged += NoToolStripButton_VisibleChanged;
            m_noToolStripButton.TextChanged += NoToolStripButton_TextChanged;
        }

        private void NoToolStripButton_TextChanged(object sender, EventArgs e)
        {
            SetButtonWidth(m_noToolStripButton);
        }

        private void YesToolStripButton_TextChanged(object sender, EventArgs e)
        {
            SetButtonWidth(m_yesToolStripButton);            
        }

        /// <summary>
        /// Set the width of the given button according to its content.
        /// </summary>
        /// <param name="buttonToSize">Button to resize</param>
        protected void SetButtonWidth(ToolStripButton buttonToSize)
        {
            // Text is measured in XtFontProvider.Font, not the button's own Font.
            var graphics = Graphics.FromHwnd(IntPtr.Zero);
            var width = graphics.MeasureString(buttonToSize.Text, XtFontProvider.Font).Width;

            // The image sits beside the text, so its width counts toward the button width.
            if (buttonToSize.Image != null)
            {
                width += buttonToSize.Image.Width;
            }

            // Narrow content is padded up to a fixed 70 px. Text of 40 px plus a 16 px image gives
            // 56, at or below the 60 px threshold, so the width becomes 70. Content above 60 px
            // keeps its measured width, e.g. 66.8 becomes 66.
            if (width <= ButtonAutoSizeThreshold)
            {
                buttonToSize.AutoSize = false;
                buttonToSize.Width = MinimumButtonWidth;
            }
            else
            {
                buttonToSize.Width = (int)width;
            }
        }

        private void NoToolStripButton_VisibleChanged(object sender, EventArgs e)
        {
            SetButtonWidth(m_noToolStripButton);
        }

        private void YesToolStripButton_VisibleChanged(object sender, EventArgs e)
        {
            SetButtonWidth(m_yesToolStripButton);
        }

        /// <summary>
        /// Initialise this instance.
        /// </summary>
        /// <param name="ledAdaptor">LEDAdaptor object instance</param>
        public void Initialise(LEDAdaptor ledAdaptor)
        {
            // LED images change only after this is called, and each call adds another
            // subscription.
            ledAdaptor.LEDUpdated += OnLEDUpdated;
        }


        #region Properties

        /// <summary>
        /// Gets the Tool Strip
        /// </summary>
        public ToolStrip ParentToolStrip
        {
            get { return m_parentToolStrip; }
        }

        /// <summary>
        /// Gets the No Button
        /// </summary>
        public ToolStripButton NoToolStripButton
        {
            get { return m_noToolStripButton; }
        }

        /// <summary>
        /// Gets the Yes Button
        /// </summary>
        public ToolStripButton YesToolStripButton
        {
            get { return m_yesToolStripButton; }
        }

        /// <summary>
        /// Gets the fixed button separator.
        /// </summary>
        public ToolStripSeparator FixedButtonSeparator
        {
            get { return m_fixedButtonsToolStripSeparator; }
        }

        /// <summary>
        /// Sets a value indicating whether to show the LEDs.
        /// </summary>
        public bool ShowLEDs
        {
            // Write-only. The constructor sets it to false, so the separator and all four LEDs
            // stay hidden until a caller sets it to true.
            set
            {
                m_ledToolStripSeparator.Visible = value;

                m_led0ToolStripLabel.Visible = value;
                m_led1ToolStripLabel.Visible = value;
                m_led2ToolStripLabel.Visible = value;
                m_led3ToolStripLabel.Visible = value;
            }
        }

        #endregion

        /// <summary>
        /// Occurs when the text of the no button changes.
        /// </summary>
        /// <param name="sender">
        /// The ToolStripButton
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void NoToolStripButtonOnTextChanged(object sender, EventArgs e)
        {
            // Hide the no button when its text is empty.
            m_noToolStripButton.Visible = m_noToolStripButton.Text != String.Empty;
        }

        /// <summary>
        /// Occurs when the text of the yes button changes.
        /// </summary>
        /// <param name="sender">
        /// The ToolStripButton
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void YesToolStripButtonOnTextChanged(object sender, EventArgs e)
        {
            // Hide the yes button when its text is empty.
            m_yesToolStripButton.Visible = m_yesToolStripButton.Text != String.Empty;
        }

        /// <summary>
        /// When the LED status changes
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DortaTro.Scanner.Bridge.LEDUpdatedEventArgs"/> instance containing the event data.</param>
        private void OnLEDUpdated(object sender, LEDUpdatedEventArgs e)
        {
            // Every entry is passed on. Entries beyond the four LEDs are dropped by the range
            // check in SetLEDState.
            for (int i = 0; i < e.LEDStatus.Length; i++)
            {
                SetLEDState(i, e.LEDStatus[i]);
            }
        }

        /// <summary>
        /// Sets the state of an LED 
        /// </summary>
        /// <param name="ledNumber">The LED number (0-3 =  FNC0-FNC3)</param>
        /// <param name="state">The state of the LED</param>
        public void SetLEDState(int ledNumber, bool state)
        {
            // Numbers outside 0..3 (the list count) are ignored rather than thrown.
            if (ledNumber > -1 && ledNumber < ledList.Count)
            {
                ledList[ledNumber].Image = state ? Properties.Resources.LedOnImage : Properties.Resources.LedOffImage;
            }
        }
        
        /// <summary>
        /// Update the font size of all controls in the workspace.
        /// </summary>
        private void BaseWorkspaceControlOnFontChanged(object sender, EventArgs e)
        {
            // Only the two buttons and the title follow the control font; the LED labels keep
            // theirs.
            m_yesToolStripButton.Font = Font;
            m_noToolStripButton.Font = Font;
            SetTitleFont();
        }

        /// <summary>
        /// Gets or sets a control with the workspace title.
        /// 
        /// The title font size will be set slightly larger than normal.
        /// </summary>
        protected Control TitleControl
        {
            get { return titleControl;}
            set
            {
                // The font is applied at assignment, and again on each later FontChanged.
                titleControl = value;
                SetTitleFont();
            }
        }
        private Control titleControl;
        
        /// <summary>
        /// Sets the title font.
        /// </summary>
        private void SetTitleFont()
        {
            // FontChanged can fire before any title is assigned, and then there is nothing to
            // update.
            if (titleControl == null)
            {
                return;
            }

            // The title is two points larger and bold, so a 9 pt control font gives an 11 pt
            // title. Height is the font's line height plus one pixel, e.g. 17.6 becomes 18.
            titleControl.Font = new Font(Font.FontFamily, Font.Size + 2, FontStyle.Bold);
            titleControl.Height = (int)titleControl.Font.GetHeight() + 1;
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private ToolStrip m_parentToolStrip;
        private ToolStripButton m_yesToolStripButton;
        private ToolStripButton m_noToolStripButton;
        private ToolStripSeparator m_fixedButtonsToolStripSeparator;
        private ToolStripLabel m_led3ToolStripLabel;
        private ToolStripLabel m_led2ToolStripLabel;
        private ToolStripLabel m_led1ToolStripLabel;
        private ToolStripLabel m_led0ToolStripLabel;
        private ToolStripSeparator m_ledToolStripSeparator;
        private ToolStripSeparator m_yesToolStripSeparator;

        /// <summary>
        /// Clean up resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_parentToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_yesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_yesToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.m_noToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_fixedButtonsToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.m_led3ToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_led2ToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_led1ToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_led0ToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_ledToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.m_parentToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_parentToolStrip
            // 
            this.m_parentToolStrip.AutoSize = false;
            this.m_parentToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_parentToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_yesToolStripButton,
            this.m_yesToolStripSeparator,
            this.m_noToolStripButton,
            this.m_fixedButtonsToolStripSeparator,
            this.m_led3ToolStripLabel,
            this.m_led2ToolStripLabel,
            this.m_led1ToolStripLabel,
            this.m_led0ToolStripLabel,
            this.m_ledToolStripSeparator});
            this.m_parentToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.m_parentToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_parentToolStrip.Name = "m_parentToolStrip";
            this.m_parentToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.m_parentToolStrip.Size = new System.Drawing.Size(400, 37);
            this.m_parentToolStrip.Stretch = true;
            this.m_parentToolStrip.TabIndex = 10;
            this.m_parentToolStrip.TabStop = true;
            this.m_parentToolStrip.Text = "m_toolStrip";
            // 
            // m_yesToolStripButton
            // 
            this.m_yesToolStripButton.AutoSize = false;
            this.m_yesToolStripButton.Image = global::DortaTro.Scanner.Properties.Resources.RightImage;
            this.m_yesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_yesToolStripButton.Name = "m_yesToolStripButton";
            this.m_yesToolStripButton.Size = new System.Drawing.Size(MinimumButtonWidth, 34);
            this.m_yesToolStripButton.Text = global::DortaTro.Scanner.Properties.Resources.ContinueButtonText;
            this.m_yesToolStripButton.TextChanged += new System.EventHandler(this.YesToolStripButtonOnTextChanged);
            // 
            // m_yesToolStripSeparator
            // 
            this.m_yesToolStripSeparator.Name = "m_yesToolStripSeparator";
            this.m_yesToolStripSeparator.Size = new System.Drawing.Size(6, 37);
            // 
            // m_noToolStripButton
            // 
            this.m_noToolStripButton.Image = global::DortaTro.Scanner.Properties.Resources.BackImage;
            this.m_noToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_noToolStripButton.Name = "m_noToolStripButton";
            this.m_noToolStripButton.Size = new System.Drawing.Size(45, 34);
            this.m_noToolStripButton.Text = global::DortaTro.Scanner.Properties.Resources.Exit;
            this.m_noToolStripButton.TextChanged += new System.EventHandler(this.NoToolStripButtonOnTextChanged);
            // 
            // m_fixedButtonsToolStripSeparator
            // 
            this.m_fixedButtonsToolStripSeparator.Name = "m_fixedButtonsToolStripSeparator";
            this.m_fixedButtonsToolStripSeparator.Size = new System.Drawing.Size(6, 37);
            // 
            // m_led3ToolStripLabel
            // 
            this.m_led3ToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.m_led3ToolStripLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_led3ToolStripLabel.Image = global::DortaTro.Scanner.Properties.Resources.LedOffImage;
            this.m_led3ToolStripLabel.Name = "m_led3ToolStripLabel";
            this.m_led3ToolStripLabel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_led3ToolStripLabel.Size = new System.Drawing.Size(22, 34);
            this.m_led3ToolStripLabel.Text = "toolStripLabel1";
            // 
            // m_led2ToolStripLabel
            // 
            this.m_led2ToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.m_led2ToolStripLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_led2ToolStripLabel.Image = global::DortaTro.Scanner.Properties.Resources.LedOffImage;
            this.m_led2ToolStripLabel.Name = "m_led2ToolStripLabel";
            this.m_led2ToolStripLabel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_led2ToolStripLabel.Size = new System.Drawing.Size(22, 34);
            this.m_led2ToolStripLabel.Text = "toolStripLabel1";
            // 
            // m_led1ToolStripLabel
            // 
            this.m_led1ToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.m_led1ToolStripLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_led1ToolStripLabel.Image = global::DortaTro.Scanner.Properties.Resources.LedOffImage;
            this.m_led1ToolStripLabel.Name = "m_led1ToolStripLabel";
            this.m_led1ToolStripLabel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_led1ToolStripLabel.Size = new System.Drawing.Size(22, 34);
            this.m_led1ToolStripLabel.Text = "toolStripLabel1";
            // 
            // m_led0ToolStripLabel
            // 
            this.m_led0ToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.m_led0ToolStripLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_led0ToolStripLabel.Image = global::DortaTro.Scanner.Properties.Resources.LedOffImage;
            this.m_led0ToolStripLabel.Name = "m_led0ToolStripLabel";
            this.m_led0ToolStripLabel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_led0ToolStripLabel.Size = new System.Drawing.Size(22, 34);
            this.m_led0ToolStripLabel.Text = "toolStripLabel1";
            // 
            // m_ledToolStripSeparator
            // 
            this.m_ledToolStripSeparator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.m_ledToolStripSeparator.Name = "m_ledToolStripSeparator";
            this.m_ledToolStripSeparator.Size = new System.Drawing.Size(6, 37);
            // 
            // BaseWorkspaceControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_parentToolStrip);
            this.Name = "BaseWorkspaceControl";
            this.Size = new System.Drawing.Size(400, 250);
            this.FontChanged += new System.EventHandler(this.BaseWorkspaceControlOnFontChanged);
            this.m_parentToolStrip.ResumeLayout(false);
            this.m_parentToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
