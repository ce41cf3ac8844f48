namespace DortaTro.Scanner.UI
{
    internal partial class ScannerInfo
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.ListView m_versionInfoListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button m_CopyToClipboardButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.closeButton = new System.Windows.Forms.Button();
            this.m_versionInfoListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.m_CopyToClipboardButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(197, 174);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(123, 27);
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = global::DortaTro.Scanner.Properties.Resources.CloseButtonText;
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // m_versionInfoListView
            // 
            this.m_versionInfoListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_versionInfoListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.m_versionInfoListView.FullRowSelect = true;
            this.m_versionInfoListView.Location = new System.Drawing.Point(8, 12);
            this.m_versionInfoListView.Name = "m_versionInfoListView";
            this.m_versionInfoListView.Size = new System.Drawing.Size(312, 156);
            this.m_versionInfoListView.TabIndex = 2;
            this.m_versionInfoListView.UseCompatibleStateImageBehavior = false;
            this.m_versionInfoListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = global::DortaTro.Scanner.Properties.Resources.ComponentName;
            this.columnHeader1.Width = 198;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = global::DortaTro.Scanner.Properties.Resources.Version;
            this.columnHeader2.Width = 110;
            // 
            // m_CopyToClipboardButton
            // 
            this.m_CopyToClipboardButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_CopyToClipboardButton.Location = new System.Drawing.Point(8, 174);
            this.m_CopyToClipboardButton.Name = "m_CopyToClipboardButton";
            this.m_CopyToClipboardButton.Size = new System.Drawing.Size(123, 27);
            this.m_CopyToClipboardButton.TabIndex = 3;
            this.m_CopyToClipboardButton.Text = global::DortaTro.Scanner.Properties.Resources.CopyToClipboard;
            this.m_CopyToClipboardButton.UseVisualStyleBackColor = true;
            this.m_CopyToClipboardButton.Click += new System.EventHandler(this.CopyToClipboardButton_Click);
            // 
            // ScannerInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328, 209);
            this.Controls.Add(this.m_CopyToClipboardButton);
            this.Controls.Add(this.m_versionInfoListView);
            this.Controls.Add(this.closeButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 150);
            this.Name = "ScannerInfo";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::DortaTro.Scanner.Properties.Resources.ScannerVersionInformation;
            this.Shown += new System.EventHandler(this.ScannerInfo_Shown);
            this.ResumeLayout(false);
        }
    }
}
