namespace BradaVio.ScannerDataViewer
{
    partial class AboutDialog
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
            this.m_aboutTextLabel = new System.Windows.Forms.Label();
            this.m_logoPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_okButton
            // 
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Location = new System.Drawing.Point(172, 89);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(117, 31);
            this.m_okButton.TabIndex = 0;
            this.m_okButton.Text = "OK";
            this.m_okButton.UseVisualStyleBackColor = true;
            // 
            // m_aboutTextLabel
            // 
            this.m_aboutTextLabel.BackColor = System.Drawing.SystemColors.Info;
            this.m_aboutTextLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_aboutTextLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_aboutTextLabel.Location = new System.Drawing.Point(61, 27);
            this.m_aboutTextLabel.Name = "m_aboutTextLabel";
            this.m_aboutTextLabel.Size = new System.Drawing.Size(338, 50);
            this.m_aboutTextLabel.TabIndex = 1;
            this.m_aboutTextLabel.Text = "(about text)";
            this.m_aboutTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_logoPictureBox
            // 
            this.m_logoPictureBox.Image = global::BradaVio.ScannerDataViewer.Properties.Resources.Viewer_Scanner_app;
            this.m_logoPictureBox.Location = new System.Drawing.Point(63, 29);
            this.m_logoPictureBox.Name = "m_logoPictureBox";
            this.m_logoPictureBox.Size = new System.Drawing.Size(17, 18);
            this.m_logoPictureBox.TabIndex = 2;
            this.m_logoPictureBox.TabStop = false;
            // 
            // AboutDialog
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(460, 132);
            this.ControlBox = false;
            this.Controls.Add(this.m_logoPictureBox);
            this.Controls.Add(this.m_aboutTextLabel);
            this.Controls.Add(this.m_okButton);
            this.Name = "AboutDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About BradaVio Connect™ Scanner DataViewer";
            this.Load += new System.EventHandler(this.AboutDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_logoPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Label m_aboutTextLabel;
        private System.Windows.Forms.PictureBox m_logoPictureBox;
    }
}
