using System;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI.ScannerMessageViews.Codes
{
    partial class CodeListView
    {
        private System.ComponentModel.IContainer components = null;

        private ListViewWithLinkColumn m_codesListView;
        private System.Windows.Forms.Timer m_timer;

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
            components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Temp Temp", System.Windows.Forms.HorizontalAlignment.Left);
            this.m_timer = new System.Windows.Forms.Timer(components);
            this.m_codesListView = new DortaTro.Scanner.UI.ScannerMessageViews.Codes.ListViewWithLinkColumn();
            this.SuspendLayout();
            // 
            // m_timer
            // 
            this.m_timer.Interval = 2000;
            this.m_timer.Tick += new System.EventHandler(this.TimerOnTick);
            // 
            // m_codesListView
            // 
            this.m_codesListView.BackColor = System.Drawing.SystemColors.Window;
            this.m_codesListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_codesListView.CheckBoxes = true;
            this.m_codesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_codesListView.FullRowSelect = true;
            listViewGroup1.Header = "Temp Temp";
            listViewGroup1.Name = "m_listViewGroup";
            this.m_codesListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1});
            this.m_codesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_codesListView.HideSelection = false;
            this.m_codesListView.LabelWrap = false;
            this.m_codesListView.Location = new System.Drawing.Point(0, 37);
            this.m_codesListView.MultiSelect = false;
            this.m_codesListView.Name = "m_codesListView";
            this.m_codesListView.OwnerDraw = true;
            this.m_codesListView.Size = new System.Drawing.Size(384, 230);
            this.m_codesListView.TabIndex = 3;
            this.m_codesListView.UseCompatibleStateImageBehavior = false;
            this.m_codesListView.View = System.Windows.Forms.View.Details;
            this.m_codesListView.FontChanged += new System.EventHandler(this.CodesListViewOnFontChanged);
            this.m_codesListView.MouseClick += CodesListView_MouseClick;
            // 
            // CodeListView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.m_codesListView);
            this.Name = "CodeListView";
            this.Size = new System.Drawing.Size(384, 267);
            this.Controls.SetChildIndex(this.m_codesListView, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
