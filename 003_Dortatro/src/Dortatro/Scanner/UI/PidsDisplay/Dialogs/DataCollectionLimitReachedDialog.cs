/*
 * Asks the user what to do once the data collection limit is reached, offering Clear, Save then
 * Clear, Exit or Continue. ShowDialog(string) puts the reason in the label, blocks on the modal
 * form, and returns whichever result the pressed button stored before closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DortaTro.Scanner.UI;

namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs
{
    /// <summary>
    /// A modal dialog for notifying the user that the data collection limit has been reached
    /// </summary>
    internal class DataCollectionLimitReachedDialog : InterruptableModalDialog
    {
        /// <summary>
        /// Starts as Continue and is not reset between calls, so a reused dialog that closes
        /// without a button click returns the previous result.
        /// </summary>
        private DataCollectionLimitReachedDialogResult result = DataCollectionLimitReachedDialogResult.Continue;

        public DataCollectionLimitReachedDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the reason that is shown to the user
        /// </summary>
        public string Reason
        {
            get { return m_reasonLabel.Text; }
            set { m_reasonLabel.Text = value; }
        }

        /// <summary>
        /// Shows the dialog box and returns the result.
        /// </summary>
        public DataCollectionLimitReachedDialogResult ShowDialog(string reason)
        {
            // Writes the same label as the Reason property, so any Reason set beforehand is
            // overwritten here.
            m_reasonLabel.Text = reason;
            this.ShowDialog();
            return result;
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            result = DataCollectionLimitReachedDialogResult.Clear;
            this.Close();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            result = DataCollectionLimitReachedDialogResult.SaveThenClear;
            this.Close();
        }

        /// <summary>
        /// Escape also ends up here, since this button is the form's CancelButton; Enter instead
        /// clicks Save then Clear, which is the AcceptButton.
        /// </summary>
        private void ContinueButton_Click(object sender, EventArgs e)
        {
            result = DataCollectionLimitReachedDialogResult.Continue;
            this.Close();
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            result = DataCollectionLimitReachedDialogResult.Exit;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_clearButton = new System.Windows.Forms.Button();
            m_saveButton = new System.Windows.Forms.Button();
            m_continueButton = new System.Windows.Forms.Button();
            m_reasonLabel = new System.Windows.Forms.Label();
            m_questionLabel = new System.Windows.Forms.Label();
            m_exitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_clearButton
            // 
            m_clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            m_clearButton.Location = new System.Drawing.Point(60, 308);
            m_clearButton.Name = "m_clearButton";
            m_clearButton.Size = new System.Drawing.Size(100, 23);
            m_clearButton.TabIndex = 3;
            m_clearButton.Text = global::DortaTro.Scanner.Properties.Resources.ClearButtonText;
            m_clearButton.UseVisualStyleBackColor = true;
            m_clearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // m_saveButton
            // 
            m_saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            m_saveButton.Location = new System.Drawing.Point(167, 308);
            m_saveButton.Name = "m_saveButton";
            m_saveButton.Size = new System.Drawing.Size(100, 23);
            m_saveButton.TabIndex = 0;
            m_saveButton.Text = global::DortaTro.Scanner.Properties.Resources.SaveThenClearButtonText;
            m_saveButton.UseVisualStyleBackColor = true;
            m_saveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // m_continueButton
            // 
            m_continueButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            m_continueButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_continueButton.Location = new System.Drawing.Point(381, 308);
            m_continueButton.Name = "m_continueButton";
            m_continueButton.Size = new System.Drawing.Size(100, 23);
            m_continueButton.TabIndex = 2;
            m_continueButton.Text = global::DortaTro.Scanner.Properties.Resources.ContinueButtonText;
            m_continueButton.UseVisualStyleBackColor = true;
            m_continueButton.Click += new System.EventHandler(this.ContinueButton_Click);
            // 
            // m_reasonLabel
            // 
            m_reasonLabel.BackColor = System.Drawing.Color.Transparent;
            m_reasonLabel.Location = new System.Drawing.Point(84, 124);
            m_reasonLabel.Name = "m_reasonLabel";
            m_reasonLabel.Size = new System.Drawing.Size(378, 46);
            m_reasonLabel.TabIndex = 3;
            m_reasonLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_questionLabel
            // 
            m_questionLabel.AutoSize = true;
            m_questionLabel.BackColor = System.Drawing.Color.Transparent;
            m_questionLabel.Location = new System.Drawing.Point(116, 229);
            m_questionLabel.Name = "m_questionLabel";
            m_questionLabel.Size = new System.Drawing.Size(314, 13);
            m_questionLabel.TabIndex = 4;
            m_questionLabel.Text = global::DortaTro.Scanner.Properties.Resources.DoYouWantToClearTheBufferSaveTheBufferExitOrContinue;
            // 
            // m_exitButton
            // 
            m_exitButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            m_exitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_exitButton.Location = new System.Drawing.Point(274, 308);
            m_exitButton.Name = "m_exitButton";
            m_exitButton.Size = new System.Drawing.Size(100, 23);
            m_exitButton.TabIndex = 1;
            m_exitButton.Text = global::DortaTro.Scanner.Properties.Resources.Exit;
            m_exitButton.UseVisualStyleBackColor = true;
            m_exitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // DataItemCollectionLimitReachedDialog
            // 
            AcceptButton = m_saveButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            BackgroundImage = global::DortaTro.Scanner.Properties.Resources.ErrorBackgroundImage;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            CancelButton = m_continueButton;
            ClientSize = new System.Drawing.Size(546, 366);
            ControlBox = false;
            Controls.Add(m_exitButton);
            Controls.Add(m_questionLabel);
            Controls.Add(m_reasonLabel);
            Controls.Add(m_continueButton);
            Controls.Add(m_saveButton);
            Controls.Add(m_clearButton);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "DataItemCollectionLimitReachedDialog";
            Text = global::DortaTro.Scanner.Properties.Resources.WarningExclamationMark;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button m_clearButton;
        private System.Windows.Forms.Button m_saveButton;
        private System.Windows.Forms.Button m_continueButton;
        private System.Windows.Forms.Label m_reasonLabel;
        private System.Windows.Forms.Label m_questionLabel;
        private System.Windows.Forms.Button m_exitButton;
    }
}
