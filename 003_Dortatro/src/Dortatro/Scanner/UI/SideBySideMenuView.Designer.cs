namespace DortaTro.Scanner.UI
{
    partial class SideBySideMenuView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_instructionLabel;
        private System.Windows.Forms.Button m_clearAllButton;
        private System.Windows.Forms.Button m_useTechWipIdButton;
        private System.Windows.Forms.Panel m_topPanel;
        private System.Windows.Forms.Panel m_bottomPanel;
        private VINDisplayControl m_vinDisplayControl;
        private FlickerlessFlowLayoutPanel m_flowLayoutPanel;
        private System.Windows.Forms.ToolTip m_vehicleSelectionButtonToolTip;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_instructionLabel = new System.Windows.Forms.Label();
            this.m_clearAllButton = new System.Windows.Forms.Button();
            this.m_useTechWipIdButton = new System.Windows.Forms.Button();
            this.m_topPanel = new System.Windows.Forms.Panel();
            this.m_vinDisplayControl = new DortaTro.Scanner.UI.VINDisplayControl();
            this.m_bottomPanel = new System.Windows.Forms.Panel();
            this.m_flowLayoutPanel = new DortaTro.Scanner.UI.FlickerlessFlowLayoutPanel();
            this.m_vehicleSelectionButtonToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_topPanel.SuspendLayout();
            this.m_bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_instructionLabel
            // 
            this.m_instructionLabel.AutoSize = true;
            this.m_instructionLabel.Location = new System.Drawing.Point(3, 8);
            this.m_instructionLabel.Name = "m_instructionLabel";
            this.m_instructionLabel.Size = new System.Drawing.Size(0, 13);
            this.m_instructionLabel.TabIndex = 7;
            // 
            // m_clearAllButton
            // 
            this.m_clearAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_clearAllButton.AutoSize = true;
            this.m_clearAllButton.Image = global::DortaTro.Scanner.Properties.Resources.StartOver_red;
            this.m_clearAllButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_clearAllButton.Location = new System.Drawing.Point(3, 5);
            this.m_clearAllButton.Name = "m_clearAllButton";
            this.m_clearAllButton.Size = new System.Drawing.Size(104, 23);
            this.m_clearAllButton.TabIndex = 9;
            this.m_clearAllButton.Text = global::DortaTro.Scanner.Properties.Resources.ClearAllButtonText;
            this.m_clearAllButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_vehicleSelectionButtonToolTip.SetToolTip(this.m_clearAllButton, global::DortaTro.Scanner.Properties.Resources.ClearVehicleInformationAndRestartManualVehicleSelectionForScanner);
            this.m_clearAllButton.UseVisualStyleBackColor = true;
            this.m_clearAllButton.Click += new System.EventHandler(this.StartOverButtonOnClick);
            // 
            // m_useTechWipIdButton
            // 
            this.m_useTechWipIdButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_useTechWipIdButton.AutoSize = true;
            this.m_useTechWipIdButton.Image = global::DortaTro.Scanner.Properties.Resources.TechWIP_blue;
            this.m_useTechWipIdButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_useTechWipIdButton.Location = new System.Drawing.Point(113, 5);
            this.m_useTechWipIdButton.Name = "m_useTechWipIdButton";
            this.m_useTechWipIdButton.Size = new System.Drawing.Size(108, 23);
            this.m_useTechWipIdButton.TabIndex = 9;
            this.m_useTechWipIdButton.Text = global::DortaTro.Scanner.Properties.Resources.PresetVehicleID;
            this.m_useTechWipIdButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_vehicleSelectionButtonToolTip.SetToolTip(this.m_useTechWipIdButton, global::DortaTro.Scanner.Properties.Resources.ClearTheVehicleInformationInScannerAndAutoSelectTheVehicleBasedOnInformationInTheWIP);
            this.m_useTechWipIdButton.UseVisualStyleBackColor = true;
            this.m_useTechWipIdButton.Click += new System.EventHandler(this.RevertToOriginalIdButtonOnClick);
            // 
            // m_topPanel
            // 
            this.m_topPanel.AutoSize = true;
            this.m_topPanel.Controls.Add(this.m_vinDisplayControl);
            this.m_topPanel.Controls.Add(this.m_instructionLabel);
            this.m_topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_topPanel.Location = new System.Drawing.Point(0, 0);
            this.m_topPanel.Name = "m_topPanel";
            this.m_topPanel.Size = new System.Drawing.Size(711, 23);
            this.m_topPanel.TabIndex = 10;
            // 
            // m_vinDisplayControl
            // 
            this.m_vinDisplayControl.AutoSize = true;
            this.m_vinDisplayControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_vinDisplayControl.Location = new System.Drawing.Point(411, 0);
            this.m_vinDisplayControl.MinimumSize = new System.Drawing.Size(300, 20);
            this.m_vinDisplayControl.Name = "m_vinDisplayControl";
            this.m_vinDisplayControl.Padding = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.m_vinDisplayControl.Size = new System.Drawing.Size(300, 20);
            this.m_vinDisplayControl.TabIndex = 8;
            // 
            // m_bottomPanel
            // 
            this.m_bottomPanel.Controls.Add(this.m_clearAllButton);
            this.m_bottomPanel.Controls.Add(this.m_useTechWipIdButton);
            this.m_bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_bottomPanel.Location = new System.Drawing.Point(0, 324);
            this.m_bottomPanel.Name = "m_bottomPanel";
            this.m_bottomPanel.Size = new System.Drawing.Size(711, 31);
            this.m_bottomPanel.TabIndex = 11;
            // 
            // m_flowLayoutPanel
            // 
            this.m_flowLayoutPanel.AutoScroll = true;
            this.m_flowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.m_flowLayoutPanel.BackgroundImage = global::DortaTro.Scanner.Properties.Resources.ChangeVehicleBackgroundImage;
            this.m_flowLayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flowLayoutPanel.Location = new System.Drawing.Point(0, 23);
            this.m_flowLayoutPanel.Name = "m_flowLayoutPanel";
            this.m_flowLayoutPanel.Size = new System.Drawing.Size(711, 301);
            this.m_flowLayoutPanel.TabIndex = 12;
            this.m_flowLayoutPanel.WrapContents = false;
            // 
            // SideBySideMenuView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_flowLayoutPanel);
            this.Controls.Add(this.m_bottomPanel);
            this.Controls.Add(this.m_topPanel);
            this.DoubleBuffered = true;
            this.Name = "SideBySideMenuView";
            this.Size = new System.Drawing.Size(711, 355);
            this.FontChanged += new System.EventHandler(this.SideBySideMenuViewOnFontChanged);
            this.SizeChanged += new System.EventHandler(this.SideBySideMenuViewOnSizeChanged);
            this.m_topPanel.ResumeLayout(false);
            this.m_topPanel.PerformLayout();
            this.m_bottomPanel.ResumeLayout(false);
            this.m_bottomPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
