namespace TALTANOR.Host.Test
{
  partial class Shell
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
      this.pnlModule = new System.Windows.Forms.Panel();
      this.tsModules = new System.Windows.Forms.ToolStrip();
      this.SuspendLayout();
      // 
      // pnlModule
      // 
      this.pnlModule.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlModule.Location = new System.Drawing.Point(120, 0);
      this.pnlModule.Name = "pnlModule";
      this.pnlModule.Size = new System.Drawing.Size(904, 730);
      this.pnlModule.TabIndex = 0;
      // 
      // tsModules
      // 
      this.tsModules.Dock = System.Windows.Forms.DockStyle.Left;
      this.tsModules.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsModules.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
      this.tsModules.Location = new System.Drawing.Point(0, 0);
      this.tsModules.Name = "tsModules";
      this.tsModules.Size = new System.Drawing.Size(120, 730);
      this.tsModules.TabIndex = 1;
      this.tsModules.Text = "Modules";
      // 
      // Shell
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1024, 730);
      this.Controls.Add(this.pnlModule);
      this.Controls.Add(this.tsModules);
      this.Name = "Shell";
      this.Text = "Shell";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Shell_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Shell_FormClosed);
      this.Load += new System.EventHandler(this.Shell_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Panel pnlModule;
    private System.Windows.Forms.ToolStrip tsModules;
  }
}
