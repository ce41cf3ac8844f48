namespace TALTANOR.Host.Test
{
  partial class ConfigurationSetup
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.lblCaption = new System.Windows.Forms.Label();
      this.lblModules = new System.Windows.Forms.Label();
      this.dgvModules = new System.Windows.Forms.DataGridView();
      this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.lblServiceProviders = new System.Windows.Forms.Label();
      this.lbServiceProviders = new System.Windows.Forms.ListBox();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.dgvModules)).BeginInit();
      this.SuspendLayout();
      // 
      // lblCaption
      // 
      this.lblCaption.AutoSize = true;
      this.lblCaption.Location = new System.Drawing.Point(12, 9);
      this.lblCaption.Name = "lblCaption";
      this.lblCaption.Size = new System.Drawing.Size(300, 13);
      this.lblCaption.TabIndex = 0;
      this.lblCaption.Text = "The configuration below is written to the application configuration";
      // 
      // lblModules
      // 
      this.lblModules.AutoSize = true;
      this.lblModules.Location = new System.Drawing.Point(12, 34);
      this.lblModules.Name = "lblModules";
      this.lblModules.Size = new System.Drawing.Size(47, 13);
      this.lblModules.TabIndex = 1;
      this.lblModules.Text = "Modules";
      // 
      // dgvModules
      // 
      this.dgvModules.AllowUserToAddRows = false;
      this.dgvModules.AllowUserToDeleteRows = false;
      this.dgvModules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvModules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colType,
            this.colName,
            this.colTitle});
      this.dgvModules.Location = new System.Drawing.Point(15, 50);
      this.dgvModules.Name = "dgvModules";
      this.dgvModules.RowHeadersVisible = false;
      this.dgvModules.Size = new System.Drawing.Size(456, 150);
      this.dgvModules.TabIndex = 2;
      // 
      // colType
      // 
      this.colType.HeaderText = "Type";
      this.colType.Name = "colType";
      this.colType.ReadOnly = true;
      this.colType.Width = 200;
      // 
      // colName
      // 
      this.colName.HeaderText = "Name";
      this.colName.Name = "colName";
      this.colName.Width = 120;
      // 
      // colTitle
      // 
      this.colTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.colTitle.HeaderText = "Title";
      this.colTitle.Name = "colTitle";
      // 
      // lblServiceProviders
      // 
      this.lblServiceProviders.AutoSize = true;
      this.lblServiceProviders.Location = new System.Drawing.Point(12, 210);
      this.lblServiceProviders.Name = "lblServiceProviders";
      this.lblServiceProviders.Size = new System.Drawing.Size(90, 13);
      this.lblServiceProviders.TabIndex = 3;
      this.lblServiceProviders.Text = "Service Providers";
      // 
      // lbServiceProviders
      // 
      this.lbServiceProviders.FormattingEnabled = true;
      this.lbServiceProviders.Location = new System.Drawing.Point(15, 226);
      this.lbServiceProviders.Name = "lbServiceProviders";
      this.lbServiceProviders.Size = new System.Drawing.Size(456, 121);
      this.lbServiceProviders.TabIndex = 4;
      // 
      // btnOk
      // 
      this.btnOk.Location = new System.Drawing.Point(315, 358);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 5;
      this.btnOk.Text = "&OK";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(396, 358);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 6;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // ConfigurationSetup
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(483, 393);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.lbServiceProviders);
      this.Controls.Add(this.lblServiceProviders);
      this.Controls.Add(this.dgvModules);
      this.Controls.Add(this.lblModules);
      this.Controls.Add(this.lblCaption);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ConfigurationSetup";
      this.Text = "ConfigurationSetup";
      ((System.ComponentModel.ISupportInitialize)(this.dgvModules)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label lblCaption;
    private System.Windows.Forms.Label lblModules;
    private System.Windows.Forms.DataGridView dgvModules;
    private System.Windows.Forms.DataGridViewTextBoxColumn colType;
    private System.Windows.Forms.DataGridViewTextBoxColumn colName;
    private System.Windows.Forms.DataGridViewTextBoxColumn colTitle;
    private System.Windows.Forms.Label lblServiceProviders;
    private System.Windows.Forms.ListBox lbServiceProviders;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
  }
}
