namespace DortaTro.Scanner.UI.ScannerMessageViews
{
  partial class LCDView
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_LCDTextBox = new System.Windows.Forms.TextBox();
      this.m_textBoxPanel = new System.Windows.Forms.Panel();
      this.m_textBoxPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_LCDTextBox
      // 
      this.m_LCDTextBox.BackColor = System.Drawing.SystemColors.Window;
      this.m_LCDTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_LCDTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.m_LCDTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_LCDTextBox.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_LCDTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
      this.m_LCDTextBox.Location = new System.Drawing.Point(10, 10);
      this.m_LCDTextBox.Margin = new System.Windows.Forms.Padding(20);
      this.m_LCDTextBox.Multiline = true;
      this.m_LCDTextBox.Name = "m_LCDTextBox";
      this.m_LCDTextBox.ReadOnly = true;
      this.m_LCDTextBox.ShortcutsEnabled = false;
      this.m_LCDTextBox.Size = new System.Drawing.Size(433, 233);
      this.m_LCDTextBox.TabIndex = 0;
      this.m_LCDTextBox.WordWrap = false;
      // 
      // m_textBoxPanel
      // 
      this.m_textBoxPanel.BackColor = System.Drawing.SystemColors.Window;
      this.m_textBoxPanel.Controls.Add(this.m_LCDTextBox);
      this.m_textBoxPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_textBoxPanel.Location = new System.Drawing.Point(0, 37);
      this.m_textBoxPanel.Name = "m_textBoxPanel";
      this.m_textBoxPanel.Padding = new System.Windows.Forms.Padding(10);
      this.m_textBoxPanel.Size = new System.Drawing.Size(453, 253);
      this.m_textBoxPanel.TabIndex = 11;
      // 
      // LCDView
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.m_textBoxPanel);
      this.ForeColor = System.Drawing.Color.Black;
      this.Name = "LCDView";
      this.Size = new System.Drawing.Size(453, 290);
      this.GotFocus += new System.EventHandler(this.OnLCDViewGotFocus);
      this.Controls.SetChildIndex(this.m_textBoxPanel, 0);
      this.m_textBoxPanel.ResumeLayout(false);
      this.m_textBoxPanel.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TextBox m_LCDTextBox;
    private System.Windows.Forms.Panel m_textBoxPanel;
  }
}
