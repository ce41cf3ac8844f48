namespace TALTANOR.Host.Test
{
  partial class ComponentSelector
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComponentSelector));
      this.tbDescription = new System.Windows.Forms.TextBox();
      this.lblCaption = new System.Windows.Forms.Label();
      this.lblModules = new System.Windows.Forms.Label();
      this.lblServiceProviders = new System.Windows.Forms.Label();
      this.lblDescription = new System.Windows.Forms.Label();
      this.btnGo = new System.Windows.Forms.Button();
      this.clbModules = new System.Windows.Forms.CheckedListBox();
      this.clbServiceProviders = new System.Windows.Forms.CheckedListBox();
      this.SuspendLayout();
      // 
      // tbDescription
      // 
      this.tbDescription.Location = new System.Drawing.Point(12, 300);
      this.tbDescription.Multiline = true;
      this.tbDescription.Name = "tbDescription";
      this.tbDescription.ReadOnly = true;
      this.tbDescription.Size = new System.Drawing.Size(340, 110);
      this.tbDescription.TabIndex = 2;
      // 
      // lblCaption
      // 
      this.lblCaption.AutoSize = true;
      this.lblCaption.Location = new System.Drawing.Point(12, 9);
      this.lblCaption.Name = "lblCaption";
      this.lblCaption.Size = new System.Drawing.Size(287, 13);
      this.lblCaption.TabIndex = 3;
      this.lblCaption.Text = "Select Modules and Services to include in the configuration";
      // 
      // lblModules
      // 
      this.lblModules.AutoSize = true;
      this.lblModules.Location = new System.Drawing.Point(12, 34);
      this.lblModules.Name = "lblModules";
      this.lblModules.Size = new System.Drawing.Size(47, 13);
      this.lblModules.TabIndex = 4;
      this.lblModules.Text = "Modules";
      // 
      // lblServiceProviders
      // 
      this.lblServiceProviders.AutoSize = true;
      this.lblServiceProviders.Location = new System.Drawing.Point(182, 34);
      this.lblServiceProviders.Name = "lblServiceProviders";
      this.lblServiceProviders.Size = new System.Drawing.Size(95, 13);
      this.lblServiceProviders.TabIndex = 4;
      this.lblServiceProviders.Text = "Service Providerss";
      // 
      // lblDescription
      // 
      this.lblDescription.AutoSize = true;
      this.lblDescription.Location = new System.Drawing.Point(12, 284);
      this.lblDescription.Name = "lblDescription";
      this.lblDescription.Size = new System.Drawing.Size(60, 13);
      this.lblDescription.TabIndex = 4;
      this.lblDescription.Text = "Description";
      // 
      // btnGo
      // 
      this.btnGo.Location = new System.Drawing.Point(276, 416);
      this.btnGo.Name = "btnGo";
      this.btnGo.Size = new System.Drawing.Size(75, 23);
      this.btnGo.TabIndex = 5;
      this.btnGo.Text = "&Go";
      this.btnGo.UseVisualStyleBackColor = true;
      this.btnGo.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // clbModules
      // 
      this.clbModules.CheckOnClick = true;
      this.clbModules.FormattingEnabled = true;
      this.clbModules.Location = new System.Drawing.Point(15, 50);
      this.clbModules.Name = "clbModules";
      this.clbModules.Size = new System.Drawing.Size(167, 229);
      this.clbModules.TabIndex = 6;
      // 
      // clbServiceProviders
      // 
      this.clbServiceProviders.CheckOnClick = true;
      this.clbServiceProviders.FormattingEnabled = true;
      this.clbServiceProviders.Location = new System.Drawing.Point(184, 50);
      this.clbServiceProviders.Name = "clbServiceProviders";
      this.clbServiceProviders.Size = new System.Drawing.Size(167, 229);
      this.clbServiceProviders.TabIndex = 7;
      // 
      // ComponentSelector
      // 
      this.AcceptButton = this.btnGo;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(363, 448);
      this.Controls.Add(this.clbServiceProviders);
      this.Controls.Add(this.clbModules);
      this.Controls.Add(this.btnGo);
      this.Controls.Add(this.lblServiceProviders);
      this.Controls.Add(this.lblDescription);
      this.Controls.Add(this.lblModules);
      this.Controls.Add(this.lblCaption);
      this.Controls.Add(this.tbDescription);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ComponentSelector";
      this.Text = "ComponentSelector";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TextBox tbDescription;
    private System.Windows.Forms.Label lblCaption;
    private System.Windows.Forms.Label lblModules;
    private System.Windows.Forms.Label lblServiceProviders;
    private System.Windows.Forms.Label lblDescription;
    private System.Windows.Forms.Button btnGo;
    private System.Windows.Forms.CheckedListBox clbModules;
    private System.Windows.Forms.CheckedListBox clbServiceProviders;
  }
}
