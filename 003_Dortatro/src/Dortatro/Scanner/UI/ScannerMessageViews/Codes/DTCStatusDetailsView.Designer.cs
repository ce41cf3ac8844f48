namespace DortaTro.Scanner.UI.ScannerMessageViews.Codes
{
  partial class DTCStatusDetailsView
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Temp Temp", System.Windows.Forms.HorizontalAlignment.Left);
      this.m_dtcStatusDetailsListView = new System.Windows.Forms.ListView();
      this.SuspendLayout();
      //
      // m_dtcStatusDetailsListView
      //
      this.m_dtcStatusDetailsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_dtcStatusDetailsListView.Dock = System.Windows.Forms.DockStyle.Fill;
      listViewGroup1.Header = "Temp Temp";
      listViewGroup1.Name = "m_listViewGroup";
      this.m_dtcStatusDetailsListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1});
      this.m_dtcStatusDetailsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.m_dtcStatusDetailsListView.Location = new System.Drawing.Point(0, 37);
      this.m_dtcStatusDetailsListView.Name = "m_dtcStatusDetailsListView";
      this.m_dtcStatusDetailsListView.Size = new System.Drawing.Size(305, 183);
      this.m_dtcStatusDetailsListView.TabIndex = 11;
      this.m_dtcStatusDetailsListView.UseCompatibleStateImageBehavior = false;
      this.m_dtcStatusDetailsListView.SizeChanged += new System.EventHandler(this.DTCStatusDetailsListViewOnSizeChanged);
      //
      // DTCStatusDetailsView
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.m_dtcStatusDetailsListView);
      this.Name = "DTCStatusDetailsView";
      this.Size = new System.Drawing.Size(305, 220);
      this.Controls.SetChildIndex(this.m_dtcStatusDetailsListView, 0);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.ListView m_dtcStatusDetailsListView;
  }
}
