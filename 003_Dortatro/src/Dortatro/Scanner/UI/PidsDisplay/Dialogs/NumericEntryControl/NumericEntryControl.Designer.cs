using System.Drawing;
using System.Windows.Forms;
using DortaTro.Scanner.Properties;

namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs.NumericEntryControl
{
  public partial class NumericEntryControl
  {
    private System.ComponentModel.IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private TextBox m_textBox;
    private Button m_showPadButton;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.m_textBox = new TextBox();
      this.m_showPadButton = new Button();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 2;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.Controls.Add(this.m_textBox, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.m_showPadButton, 1, 0);
      this.tableLayoutPanel1.Dock = DockStyle.Fill;
      this.tableLayoutPanel1.Location = new Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 1;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel1.Size = new Size(191, 20);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // m_textBox
      // 
      this.m_textBox.Dock = DockStyle.Fill;
      this.m_textBox.Location = new Point(0, 0);
      this.m_textBox.Margin = new Padding(0);
      this.m_textBox.Name = "m_textBox";
      this.m_textBox.Size = new Size(116, 20);
      this.m_textBox.TabIndex = 0;
      this.m_textBox.Text = "0";
      this.m_textBox.TextAlign = HorizontalAlignment.Right;
      this.m_textBox.SizeChanged += new System.EventHandler(this.TextBox_SizeChanged);
      // 
      // m_showPadButton
      // 
      this.m_showPadButton.Dock = DockStyle.Fill;
      this.m_showPadButton.Location = new Point(116, 0);
      this.m_showPadButton.Margin = new Padding(0);
      this.m_showPadButton.Name = "m_showPadButton";
      this.m_showPadButton.Size = new Size(75, 20);
      this.m_showPadButton.TabIndex = 1;
      this.m_showPadButton.Text = Resources.PadButtontext;
      this.m_showPadButton.UseVisualStyleBackColor = true;
      this.m_showPadButton.Click += new System.EventHandler(this.ShowPadButtonOnClick);
      // 
      // NumericEntryControl
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "NumericEntryControl";
      this.Size = new Size(191, 20);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
