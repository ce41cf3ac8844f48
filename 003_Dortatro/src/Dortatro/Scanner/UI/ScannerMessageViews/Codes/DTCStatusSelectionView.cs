/*
 * Lets the user key a DTC status code in hexadecimal on an on-screen keypad, next to a fixed "P"
 * prefix box, and sends it to a DTCStatusAdaptor. Initialise stores the adaptor and subscribes to
 * its GetDTCStatusCodeEvent, which sets the title and selects the current text. OK and Cancel both
 * call back into that same adaptor, so Initialise must run before either is used. All sixteen
 * keypad buttons share one click handler that pastes the button's label over any selected text,
 * within the text box's length limit. Resizing keeps the control panel centred horizontally, just
 * below the parent tool strip.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using DortaTro.Scanner.Bridge;
using DortaTro.Scanner.Bridge.DTCs;
using static BradaVio.ScannerApp.DataDisplay.UIBase;
using DortaTro.Scanner.Properties;

namespace DortaTro.Scanner.UI.ScannerMessageViews.Codes
{
    /// <summary>
    /// This class represents the workspace control used for selecting a DTC status code
    /// </summary>
    internal class DTCStatusSelectionView : BaseWorkspaceControl
    {
        /// <summary>
        /// Set only by Initialise; OkButtonOnClick and OnNoButtonClicked dereference it without a
        /// check.
        /// </summary>
        private DTCStatusAdaptor dtcStatusAdaptor;
        private IContainer components;
        private Button m_1Button;
        private Button m_2Button;
        private Button m_3Button;
        private Button m_6Button;
        private Button m_5Button;
        private Button m_4Button;
        private Button m_9Button;
        private Button m_8Button;
        private Button m_7Button;
        private Button m_0Button;
        private Button m_okButton;
        private Label m_titleLabel;
        private Button m_fButton;
        private Button m_eButton;
        private Button m_dButton;
        private Button m_cButton;
        private Button m_bButton;
        private Button m_aButton;
        private Button m_clearButton;
        /// <summary>
        /// Holds the typed hex digits; the designer sets MaxLength to 6, and NumberButtonOnClick
        /// checks that limit itself before pasting.
        /// </summary>
        private TextBox m_codeTextBox;
        private Panel m_ctrlPanel;
        /// <summary>
        /// Shows the fixed "P" prefix; on OK its text is put in front of the typed code, so "1A2B"
        /// is sent as "P1A2B".
        /// </summary>
        private TextBox m_pCodeTextBox;

        /// <summary>
        /// Public constructor for DTCStatusSelectionView
        /// </summary>
        public DTCStatusSelectionView()
        {
            InitializeComponent();

            // Hook up the Cancel button event handler
            NoToolStripButton.Click += new System.EventHandler(OnNoButtonClicked);

            // Only the No button gets a handler; Yes is disabled and blanked so it offers no
            // action.
            YesToolStripButton.Enabled = false;  // not used
            YesToolStripButton.Text = string.Empty;
        }

        /// <summary>
        /// Handler for the Cancel button click event
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event Arguments</param>
        private void OnNoButtonClicked(object sender, EventArgs e)
        {
            // Clearing first means the next time the view is shown it starts with an empty code.
            m_codeTextBox.Clear();

            // Tell the adaptor to close the view
            dtcStatusAdaptor.CloseGetDTCStatus();
        }

        /// <summary>
        /// Initialises the DTCStatusSelectionView
        /// </summary>
        /// <param name="dtcStatusAdaptor">
        /// Reference to the DTCStatusAdaptor
        /// </param>
        public void Initialise(DTCStatusAdaptor dtcStatusAdaptor)
        {
            // Each call adds another subscription to the event, so calling it twice would run
            // OnGetDTCStatusCode twice per event.
            this.dtcStatusAdaptor = dtcStatusAdaptor;

            // Hook up the get DTC status code event
            this.dtcStatusAdaptor.GetDTCStatusCodeEvent +=
                new EventHandler<GetDTCStatusCodeEventArgs>(OnGetDTCStatusCode);
        }

        /// <summary>
        /// Display the DTC status title and select the current code
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event Agurments</param>
        private void OnGetDTCStatusCode(object sender, GetDTCStatusCodeEventArgs e)
        {
            // Update the interface text
            m_titleLabel.Text = e.DTCStatusTitle;

            // Select the current code (not including the P)
            m_codeTextBox.SelectionStart = 0;
            // Selecting the whole code means the first keypad press replaces it instead of
            // appending.
            m_codeTextBox.SelectionLength = m_codeTextBox.Text.Length;
            m_codeTextBox.Focus();
        }

        /// <summary>
        /// Called when the Number button is clicked
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event Arguments</param>
        private void NumberButtonOnClick(object sender, System.EventArgs e)
        {
            // Check that we aren't exceeding the maximum length, taking the text selection
            // into account
            if ((m_codeTextBox.Text.Length - m_codeTextBox.SelectionLength) <
                m_codeTextBox.MaxLength)
            {
                // Reached only when the text, less its selection, is under MaxLength: "12345" with
                // nothing selected gives 5 < 6, so one more character fits; "123456" with two
                // selected gives 4 < 6, and those two are replaced.
                Button button = sender as Button;
                // Every button wired to this handler has a one-character label from "0" to "9" or
                // "A" to "F".
                if (button.Text != null)
                {
                    // Paste will replace any selected text and position the cursor at the end
                    m_codeTextBox.Paste(button.Text);
                }
            }

            // Deselect the text and set the cursor to the end of the current code
            m_codeTextBox.SelectionLength = 0;
            // Dropping the selection after a paste makes the next press append rather than
            // overwrite.
            m_codeTextBox.Focus();
        }

        /// <summary>
        /// Called when the "OK" button is clicked
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event Arguments</param>
        private void OkButtonOnClick(object sender, EventArgs e)
        {
            int dtcStatusCode;
            string dtcStatusCodeString = m_codeTextBox.Text;

            // Blank or whitespace-only input is ignored: nothing is sent and no error is shown.
            if (dtcStatusCodeString.Trim() == string.Empty)
            {
                return;
            }

            // HexNumber allows only hex digits plus leading or trailing white space, so "1A2B"
            // parses to 6699. Six digits at most gives "FFFFFF" = 16777215, which fits in an int.
            if (int.TryParse(dtcStatusCodeString, NumberStyles.HexNumber,
                CultureInfo.CurrentCulture, out dtcStatusCode))
            {
                // Tell the Dtc service the status code the user has entered
                // and the whole code
                dtcStatusAdaptor.SetDTCStatusCode(
                    m_pCodeTextBox.Text + dtcStatusCodeString, dtcStatusCode);
            }
            else
            {
                // Dtc status code is not valid
                string errorMessage = String.Format(
                    Resources.CodeEnteredIsNotAValidHexadecimalNumber, dtcStatusCodeString);

                // Show a message box that the code is invalid
                MessageBoxProvider.ShowMessageBox(errorMessage +
                    Resources.PleaseEnterAValidHexadecimalNumber, Resources.DTCError,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);

                // Select the current code (not including the P)
                m_codeTextBox.SelectionStart = 0;
                // Reselecting the invalid text lets the next keypad press overwrite it.
                m_codeTextBox.SelectionLength = m_codeTextBox.Text.Length;
                m_codeTextBox.Focus();
            }
        }

        /// <summary>
        /// Called when the Clear button is clicked
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event Arguments</param>
        private void ClearButtonOnClick(object sender, System.EventArgs e)
        {
            // Clear the code
            m_codeTextBox.Text = string.Empty;

            // Set the cursor to the end of the current code
            m_codeTextBox.SelectionLength = 0;
            // Focus returns to the code box so the caret stays visible for further keypad input.
            m_codeTextBox.Focus();
        }

        /// <summary>
        /// Called when focus is entered on the static control that displays the "P" for
        /// dtc status codes
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event Arguments</param>
        private void CodePrefixTextBoxOnFocusEnter(object sender, EventArgs e)
        {
            // Set focus onto the text box
            m_codeTextBox.Focus();
        }

        /// <summary>
        /// Called when the view changes size
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event Arguments</param>
        private void ViewOnSizeChanged(object sender, EventArgs e)
        {
            // Centre the control panel on the view
            m_ctrlPanel.Location = new Point(
                (Width - m_ctrlPanel.Width) / 2,
                ParentToolStrip.Height + 10);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only when called from Dispose(), not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the 4-row keypad inside m_ctrlPanel, with keypad buttons taken out of the tab
        /// order, and wires OK, Clear, the keypad buttons and SizeChanged to this class's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_1Button = new System.Windows.Forms.Button();
            this.m_2Button = new System.Windows.Forms.Button();
            this.m_3Button = new System.Windows.Forms.Button();
            this.m_6Button = new System.Windows.Forms.Button();
            this.m_5Button = new System.Windows.Forms.Button();
            this.m_4Button = new System.Windows.Forms.Button();
            this.m_9Button = new System.Windows.Forms.Button();
            this.m_8Button = new System.Windows.Forms.Button();
            this.m_7Button = new System.Windows.Forms.Button();
            this.m_0Button = new System.Windows.Forms.Button();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_titleLabel = new System.Windows.Forms.Label();
            this.m_fButton = new System.Windows.Forms.Button();
            this.m_eButton = new System.Windows.Forms.Button();
            this.m_dButton = new System.Windows.Forms.Button();
            this.m_cButton = new System.Windows.Forms.Button();
            this.m_bButton = new System.Windows.Forms.Button();
            this.m_aButton = new System.Windows.Forms.Button();
            this.m_clearButton = new System.Windows.Forms.Button();
            this.m_codeTextBox = new System.Windows.Forms.TextBox();
            this.m_ctrlPanel = new System.Windows.Forms.Panel();
            this.m_pCodeTextBox = new System.Windows.Forms.TextBox();
            this.m_ctrlPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_1Button
            // 
            this.m_1Button.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_1Button.Location = new System.Drawing.Point(11, 71);
            this.m_1Button.Name = "m_1Button";
            this.m_1Button.Size = new System.Drawing.Size(27, 29);
            this.m_1Button.TabIndex = 3;
            this.m_1Button.TabStop = false;
            this.m_1Button.Text = "1";
            this.m_1Button.UseVisualStyleBackColor = true;
            this.m_1Button.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_2Button
            // 
            this.m_2Button.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_2Button.Location = new System.Drawing.Point(38, 71);
            this.m_2Button.Name = "m_2Button";
            this.m_2Button.Size = new System.Drawing.Size(27, 29);
            this.m_2Button.TabIndex = 4;
            this.m_2Button.TabStop = false;
            this.m_2Button.Text = "2";
            this.m_2Button.UseVisualStyleBackColor = true;
            this.m_2Button.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_3Button
            // 
            this.m_3Button.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_3Button.Location = new System.Drawing.Point(66, 71);
            this.m_3Button.Name = "m_3Button";
            this.m_3Button.Size = new System.Drawing.Size(27, 29);
            this.m_3Button.TabIndex = 5;
            this.m_3Button.TabStop = false;
            this.m_3Button.Text = "3";
            this.m_3Button.UseVisualStyleBackColor = true;
            this.m_3Button.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_6Button
            // 
            this.m_6Button.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_6Button.Location = new System.Drawing.Point(66, 101);
            this.m_6Button.Name = "m_6Button";
            this.m_6Button.Size = new System.Drawing.Size(27, 29);
            this.m_6Button.TabIndex = 8;
            this.m_6Button.TabStop = false;
            this.m_6Button.Text = "6";
            this.m_6Button.UseVisualStyleBackColor = true;
            this.m_6Button.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_5Button
            // 
            this.m_5Button.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_5Button.Location = new System.Drawing.Point(38, 101);
            this.m_5Button.Name = "m_5Button";
            this.m_5Button.Size = new System.Drawing.Size(27, 29);
            this.m_5Button.TabIndex = 7;
            this.m_5Button.TabStop = false;
            this.m_5Button.Text = "5";
            this.m_5Button.UseVisualStyleBackColor = true;
            this.m_5Button.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_4Button
            // 
            this.m_4Button.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_4Button.Location = new System.Drawing.Point(11, 101);
            this.m_4Button.Name = "m_4Button";
            this.m_4Button.Size = new System.Drawing.Size(27, 29);
            this.m_4Button.TabIndex = 6;
            this.m_4Button.TabStop = false;
            this.m_4Button.Text = "4";
            this.m_4Button.UseVisualStyleBackColor = true;
            this.m_4Button.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_9Button
            // 
            this.m_9Button.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_9Button.Location = new System.Drawing.Point(66, 131);
            this.m_9Button.Name = "m_9Button";
            this.m_9Button.Size = new System.Drawing.Size(27, 29);
            this.m_9Button.TabIndex = 11;
            this.m_9Button.TabStop = false;
            this.m_9Button.Text = "9";
            this.m_9Button.UseVisualStyleBackColor = true;
            this.m_9Button.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_8Button
            // 
            this.m_8Button.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_8Button.Location = new System.Drawing.Point(38, 131);
            this.m_8Button.Name = "m_8Button";
            this.m_8Button.Size = new System.Drawing.Size(27, 29);
            this.m_8Button.TabIndex = 10;
            this.m_8Button.TabStop = false;
            this.m_8Button.Text = "8";
            this.m_8Button.UseVisualStyleBackColor = true;
            this.m_8Button.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_7Button
            // 
            this.m_7Button.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_7Button.Location = new System.Drawing.Point(11, 131);
            this.m_7Button.Name = "m_7Button";
            this.m_7Button.Size = new System.Drawing.Size(27, 29);
            this.m_7Button.TabIndex = 9;
            this.m_7Button.TabStop = false;
            this.m_7Button.Text = "7";
            this.m_7Button.UseVisualStyleBackColor = true;
            this.m_7Button.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_0Button
            // 
            this.m_0Button.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_0Button.Location = new System.Drawing.Point(66, 161);
            this.m_0Button.Name = "m_0Button";
            this.m_0Button.Size = new System.Drawing.Size(27, 29);
            this.m_0Button.TabIndex = 12;
            this.m_0Button.TabStop = false;
            this.m_0Button.Text = "0";
            this.m_0Button.UseVisualStyleBackColor = true;
            this.m_0Button.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_okButton
            // 
            this.m_okButton.Image = global::DortaTro.Scanner.Properties.Resources.TickImage;
            this.m_okButton.Location = new System.Drawing.Point(99, 161);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(55, 29);
            this.m_okButton.TabIndex = 1;
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new System.EventHandler(this.OkButtonOnClick);
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.Location = new System.Drawing.Point(5, 9);
            this.m_titleLabel.Name = "m_titleLabel";
            this.m_titleLabel.Size = new System.Drawing.Size(199, 19);
            this.m_titleLabel.TabIndex = 18;
            this.m_titleLabel.Text = global::DortaTro.Scanner.Properties.Resources.EnterTheDTCYouWishToViewThenSelectOK;
            this.m_titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_fButton
            // 
            this.m_fButton.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_fButton.Location = new System.Drawing.Point(127, 131);
            this.m_fButton.Name = "m_fButton";
            this.m_fButton.Size = new System.Drawing.Size(27, 29);
            this.m_fButton.TabIndex = 18;
            this.m_fButton.TabStop = false;
            this.m_fButton.Text = "F";
            this.m_fButton.UseVisualStyleBackColor = true;
            this.m_fButton.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_eButton
            // 
            this.m_eButton.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_eButton.Location = new System.Drawing.Point(99, 131);
            this.m_eButton.Name = "m_eButton";
            this.m_eButton.Size = new System.Drawing.Size(27, 29);
            this.m_eButton.TabIndex = 17;
            this.m_eButton.TabStop = false;
            this.m_eButton.Text = "E";
            this.m_eButton.UseVisualStyleBackColor = true;
            this.m_eButton.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_dButton
            // 
            this.m_dButton.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dButton.Location = new System.Drawing.Point(127, 101);
            this.m_dButton.Name = "m_dButton";
            this.m_dButton.Size = new System.Drawing.Size(27, 29);
            this.m_dButton.TabIndex = 16;
            this.m_dButton.TabStop = false;
            this.m_dButton.Text = "D";
            this.m_dButton.UseVisualStyleBackColor = true;
            this.m_dButton.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_cButton
            // 
            this.m_cButton.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cButton.Location = new System.Drawing.Point(99, 101);
            this.m_cButton.Name = "m_cButton";
            this.m_cButton.Size = new System.Drawing.Size(27, 29);
            this.m_cButton.TabIndex = 15;
            this.m_cButton.TabStop = false;
            this.m_cButton.Text = "C";
            this.m_cButton.UseVisualStyleBackColor = true;
            this.m_cButton.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_bButton
            // 
            this.m_bButton.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_bButton.Location = new System.Drawing.Point(127, 71);
            this.m_bButton.Name = "m_bButton";
            this.m_bButton.Size = new System.Drawing.Size(27, 29);
            this.m_bButton.TabIndex = 14;
            this.m_bButton.TabStop = false;
            this.m_bButton.Text = "B";
            this.m_bButton.UseVisualStyleBackColor = true;
            this.m_bButton.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_aButton
            // 
            this.m_aButton.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_aButton.Location = new System.Drawing.Point(99, 71);
            this.m_aButton.Name = "m_aButton";
            this.m_aButton.Size = new System.Drawing.Size(27, 29);
            this.m_aButton.TabIndex = 13;
            this.m_aButton.TabStop = false;
            this.m_aButton.Text = "A";
            this.m_aButton.UseVisualStyleBackColor = true;
            this.m_aButton.Click += new System.EventHandler(this.NumberButtonOnClick);
            // 
            // m_clearButton
            // 
            this.m_clearButton.Image = global::DortaTro.Scanner.Properties.Resources.DeleteImage;
            this.m_clearButton.Location = new System.Drawing.Point(11, 161);
            this.m_clearButton.Name = "m_clearButton";
            this.m_clearButton.Size = new System.Drawing.Size(54, 29);
            this.m_clearButton.TabIndex = 19;
            this.m_clearButton.TabStop = false;
            this.m_clearButton.UseVisualStyleBackColor = true;
            this.m_clearButton.Click += new System.EventHandler(this.ClearButtonOnClick);
            // 
            // m_codeTextBox
            // 
            this.m_codeTextBox.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_codeTextBox.Location = new System.Drawing.Point(42, 35);
            this.m_codeTextBox.MaxLength = 6;
            this.m_codeTextBox.Name = "m_codeTextBox";
            this.m_codeTextBox.Size = new System.Drawing.Size(112, 32);
            this.m_codeTextBox.TabIndex = 0;
            this.m_codeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_ctrlPanel
            // 
            this.m_ctrlPanel.BackColor = System.Drawing.SystemColors.Window;
            this.m_ctrlPanel.Controls.Add(this.m_pCodeTextBox);
            this.m_ctrlPanel.Controls.Add(this.m_titleLabel);
            this.m_ctrlPanel.Controls.Add(this.m_codeTextBox);
            this.m_ctrlPanel.Controls.Add(this.m_okButton);
            this.m_ctrlPanel.Controls.Add(this.m_1Button);
            this.m_ctrlPanel.Controls.Add(this.m_clearButton);
            this.m_ctrlPanel.Controls.Add(this.m_2Button);
            this.m_ctrlPanel.Controls.Add(this.m_fButton);
            this.m_ctrlPanel.Controls.Add(this.m_3Button);
            this.m_ctrlPanel.Controls.Add(this.m_eButton);
            this.m_ctrlPanel.Controls.Add(this.m_4Button);
            this.m_ctrlPanel.Controls.Add(this.m_dButton);
            this.m_ctrlPanel.Controls.Add(this.m_5Button);
            this.m_ctrlPanel.Controls.Add(this.m_cButton);
            this.m_ctrlPanel.Controls.Add(this.m_6Button);
            this.m_ctrlPanel.Controls.Add(this.m_bButton);
            this.m_ctrlPanel.Controls.Add(this.m_7Button);
            this.m_ctrlPanel.Controls.Add(this.m_aButton);
            this.m_ctrlPanel.Controls.Add(this.m_8Button);
            this.m_ctrlPanel.Controls.Add(this.m_9Button);
            this.m_ctrlPanel.Controls.Add(this.m_0Button);
            this.m_ctrlPanel.Location = new System.Drawing.Point(10, 42);
            this.m_ctrlPanel.Name = "m_ctrlPanel";
            this.m_ctrlPanel.Size = new System.Drawing.Size(257, 257);
            this.m_ctrlPanel.TabIndex = 21;
            // 
            // m_pCodeTextBox
            // 
            this.m_pCodeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_pCodeTextBox.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pCodeTextBox.Location = new System.Drawing.Point(11, 38);
            this.m_pCodeTextBox.Name = "m_pCodeTextBox";
            this.m_pCodeTextBox.Size = new System.Drawing.Size(27, 25);
            this.m_pCodeTextBox.TabIndex = 20;
            this.m_pCodeTextBox.Text = "P";
            this.m_pCodeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // DTCStatusSelectionView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.m_ctrlPanel);
            this.Name = "DTCStatusSelectionView";
            this.Size = new System.Drawing.Size(270, 311);
            this.SizeChanged += new System.EventHandler(this.ViewOnSizeChanged);
            this.Controls.SetChildIndex(this.m_ctrlPanel, 0);
            this.m_ctrlPanel.ResumeLayout(false);
            this.m_ctrlPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
