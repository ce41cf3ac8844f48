namespace BradaVio.ScannerDataViewer.Printing
{
    partial class DataItemChooserDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_graphsLabel = new System.Windows.Forms.Label();
            this.m_graphsListBox = new System.Windows.Forms.CheckedListBox();
            this.m_graphsPerPageLabel = new System.Windows.Forms.Label();
            this.m_graphsPerPageUpDownControl = new System.Windows.Forms.NumericUpDown();
            this.m_fontLabel = new System.Windows.Forms.Label();
            this.m_changeFontButton = new System.Windows.Forms.Button();
            this.m_fontNameLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_graphsPerPageUpDownControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Location = new System.Drawing.Point(222, 268);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 0;
            this.m_okButton.Text = "OK";
            this.m_okButton.UseVisualStyleBackColor = true;
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(303, 268);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 1;
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // m_graphsLabel
            // 
            this.m_graphsLabel.AutoSize = true;
            this.m_graphsLabel.Location = new System.Drawing.Point(12, 9);
            this.m_graphsLabel.Name = "m_graphsLabel";
            this.m_graphsLabel.Size = new System.Drawing.Size(44, 13);
            this.m_graphsLabel.TabIndex = 3;
            this.m_graphsLabel.Text = "Graphs:";
            // 
            // m_graphsListBox
            // 
            this.m_graphsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_graphsListBox.CheckOnClick = true;
            this.m_graphsListBox.FormattingEnabled = true;
            this.m_graphsListBox.Location = new System.Drawing.Point(12, 25);
            this.m_graphsListBox.Name = "m_graphsListBox";
            this.m_graphsListBox.Size = new System.Drawing.Size(366, 184);
            this.m_graphsListBox.TabIndex = 4;
            // 
            // m_graphsPerPageLabel
            // 
            this.m_graphsPerPageLabel.AutoSize = true;
            this.m_graphsPerPageLabel.Location = new System.Drawing.Point(12, 217);
            this.m_graphsPerPageLabel.Name = "m_graphsPerPageLabel";
            this.m_graphsPerPageLabel.Size = new System.Drawing.Size(89, 13);
            this.m_graphsPerPageLabel.TabIndex = 5;
            this.m_graphsPerPageLabel.Text = "Graphs per page:";
            // 
            // m_graphsPerPageUpDownControl
            // 
            this.m_graphsPerPageUpDownControl.Location = new System.Drawing.Point(107, 215);
            this.m_graphsPerPageUpDownControl.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.m_graphsPerPageUpDownControl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_graphsPerPageUpDownControl.Name = "m_graphsPerPageUpDownControl";
            this.m_graphsPerPageUpDownControl.Size = new System.Drawing.Size(36, 20);
            this.m_graphsPerPageUpDownControl.TabIndex = 6;
            this.m_graphsPerPageUpDownControl.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // m_fontLabel
            // 
            this.m_fontLabel.AutoSize = true;
            this.m_fontLabel.Location = new System.Drawing.Point(11, 240);
            this.m_fontLabel.Name = "m_fontLabel";
            this.m_fontLabel.Size = new System.Drawing.Size(31, 13);
            this.m_fontLabel.TabIndex = 7;
            this.m_fontLabel.Text = "Font:";
            // 
            // m_changeFontButton
            // 
            this.m_changeFontButton.Location = new System.Drawing.Point(195, 235);
            this.m_changeFontButton.Name = "m_changeFontButton";
            this.m_changeFontButton.Size = new System.Drawing.Size(75, 23);
            this.m_changeFontButton.TabIndex = 8;
            this.m_changeFontButton.Text = "Change...";
            this.m_changeFontButton.UseVisualStyleBackColor = true;
            this.m_changeFontButton.Click += new System.EventHandler(this.m_changeFontButton_Click);
            // 
            // m_fontNameLabel
            // 
            this.m_fontNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_fontNameLabel.Location = new System.Drawing.Point(48, 238);
            this.m_fontNameLabel.Name = "m_fontNameLabel";
            this.m_fontNameLabel.Size = new System.Drawing.Size(141, 18);
            this.m_fontNameLabel.TabIndex = 9;
            // 
            // DataItemChooserDialog
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(390, 303);
            this.ControlBox = false;
            this.Controls.Add(this.m_fontNameLabel);
            this.Controls.Add(this.m_changeFontButton);
            this.Controls.Add(this.m_fontLabel);
            this.Controls.Add(this.m_graphsPerPageUpDownControl);
            this.Controls.Add(this.m_graphsPerPageLabel);
            this.Controls.Add(this.m_graphsListBox);
            this.Controls.Add(this.m_graphsLabel);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Name = "DataItemChooserDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose Graph to Print";
            ((System.ComponentModel.ISupportInitialize)(this.m_graphsPerPageUpDownControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Label m_graphsLabel;
        private System.Windows.Forms.CheckedListBox m_graphsListBox;
        private System.Windows.Forms.Label m_graphsPerPageLabel;
        private System.Windows.Forms.NumericUpDown m_graphsPerPageUpDownControl;
        private System.Windows.Forms.Label m_fontLabel;
        private System.Windows.Forms.Button m_changeFontButton;
        private System.Windows.Forms.Label m_fontNameLabel;
    }
}
