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
            this.label1 = new System.Windows.Forms.Label();
            this.m_graphsListBox = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_graphsPerPageUpDownControl = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Graphs:";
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
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 217);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Graphs per page:";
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
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 240);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Font:";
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
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_graphsPerPageUpDownControl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_graphsListBox);
            this.Controls.Add(this.label1);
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
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox m_graphsListBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown m_graphsPerPageUpDownControl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button m_changeFontButton;
        private System.Windows.Forms.Label m_fontNameLabel;
    }
}
