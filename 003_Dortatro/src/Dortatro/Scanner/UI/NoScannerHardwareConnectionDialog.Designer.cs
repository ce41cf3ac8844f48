namespace DortaTro.Scanner.UI
{
    partial class NoScannerHardwareConnectionDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.m_restartButton = new System.Windows.Forms.Button();
            this.m_abortButton = new System.Windows.Forms.Button();
            this.m_messageLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_restartButton
            // 
            this.m_restartButton.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.m_restartButton.Location = new System.Drawing.Point(61, 218);
            this.m_restartButton.Name = "m_restartButton";
            this.m_restartButton.Size = new System.Drawing.Size(75, 23);
            this.m_restartButton.TabIndex = 0;
            this.m_restartButton.Text = global::DortaTro.Scanner.Properties.Resources.RestartButtonText;
            this.m_restartButton.UseVisualStyleBackColor = true;
            // 
            // m_abortButton
            // 
            this.m_abortButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.m_abortButton.Location = new System.Drawing.Point(267, 218);
            this.m_abortButton.Name = "m_abortButton";
            this.m_abortButton.Size = new System.Drawing.Size(75, 23);
            this.m_abortButton.TabIndex = 1;
            this.m_abortButton.Text = global::DortaTro.Scanner.Properties.Resources.Abort;
            this.m_abortButton.UseVisualStyleBackColor = true;
            // 
            // m_messageLabel
            // 
            this.m_messageLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_messageLabel.Location = new System.Drawing.Point(0, 0);
            this.m_messageLabel.Name = "m_messageLabel";
            this.m_messageLabel.Padding = new System.Windows.Forms.Padding(40);
            this.m_messageLabel.Size = new System.Drawing.Size(382, 288);
            this.m_messageLabel.TabIndex = 2;
            this.m_messageLabel.Text = global::DortaTro.Scanner.Properties.Resources.UnableToCommunicateWithScannerDeviceClickRestart;
            this.m_messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NoScannerHardwareConnectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::DortaTro.Scanner.Properties.Resources.ErrorBackgroundImage;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(382, 288);
            this.ControlBox = false;
            this.Controls.Add(this.m_abortButton);
            this.Controls.Add(this.m_restartButton);
            this.Controls.Add(this.m_messageLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoScannerHardwareConnectionDialog";
            this.Text = global::DortaTro.Scanner.Properties.Resources.NoScanToolConnection;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button m_restartButton;
        private System.Windows.Forms.Button m_abortButton;

        private System.Windows.Forms.Label m_messageLabel;
    }
}
