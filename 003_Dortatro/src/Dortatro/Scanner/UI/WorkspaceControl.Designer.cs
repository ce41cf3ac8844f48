namespace DortaTro.Scanner.UI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    partial class WorkspaceControl : UserControl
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.m_backgroundImagePanel = new FlickerlessPanel();
            this.m_menuTreeView = new MenuTreeView();
            this.m_dtcStatusSelectionView = new ScannerMessageViews.Codes.DTCStatusSelectionView();
            this.m_dtcStatusDetailsView = new ScannerMessageViews.Codes.DTCStatusDetailsView();
            this.m_codeListView = new ScannerMessageViews.Codes.CodeListView();
            this.m_lcdView = new ScannerMessageViews.LCDView();
            this.m_progressView = new ScannerMessageViews.ProgressView();
            this.m_messageView = new ScannerMessageViews.MessageView();
            this.m_workspaceMenuView = new WorkspaceMenuView();
            this.m_pidWorkspace = new BradaVio.ScannerApp.DataDisplay.Controls.DataWorkspace();
            this.m_toolStrip = new System.Windows.Forms.ToolStrip();
            this.m_toolstripMenuButton = new System.Windows.Forms.ToolStripButton();
            this.m_selectNewVehicleToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_backgroundImagePanel.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.m_toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.m_menuTreeView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.m_backgroundImagePanel);
            this.splitContainer1.Size = new System.Drawing.Size(495, 317);
            this.splitContainer1.SplitterDistance = 165;
            this.splitContainer1.TabIndex = 0;
            // 
            // m_backgroundImagePanel
            // 
            this.m_backgroundImagePanel.BackgroundImage = global::DortaTro.Scanner.Properties.Resources.ProgressBackgroundImage;
            this.m_backgroundImagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_backgroundImagePanel.Controls.Add(this.m_dtcStatusSelectionView);
            this.m_backgroundImagePanel.Controls.Add(this.m_dtcStatusDetailsView);
            this.m_backgroundImagePanel.Controls.Add(this.m_codeListView);
            this.m_backgroundImagePanel.Controls.Add(this.m_lcdView);
            this.m_backgroundImagePanel.Controls.Add(this.m_progressView);
            this.m_backgroundImagePanel.Controls.Add(this.m_messageView);
            this.m_backgroundImagePanel.Controls.Add(this.m_workspaceMenuView);
            this.m_backgroundImagePanel.Controls.Add(this.m_pidWorkspace);
            this.m_backgroundImagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_backgroundImagePanel.TabIndex = 10;
            // 
            // m_menuTreeView
            // 
            this.m_menuTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_menuTreeView.Location = new System.Drawing.Point(0, 0);
            this.m_menuTreeView.Name = "m_menuTreeView";
            this.m_menuTreeView.Size = new System.Drawing.Size(161, 313);
            this.m_menuTreeView.TabIndex = 0;
            // 
            // m_dtcStatusSelectionView
            // 
            this.m_dtcStatusSelectionView.BackColor = System.Drawing.SystemColors.Window;
            this.m_dtcStatusSelectionView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtcStatusSelectionView.Location = new System.Drawing.Point(0, 0);
            this.m_dtcStatusSelectionView.Name = "m_dtcStatusSelectionView";
            this.m_dtcStatusSelectionView.Size = new System.Drawing.Size(322, 313);
            this.m_dtcStatusSelectionView.TabIndex = 6;
            // 
            // m_dtcStatusDetailsView
            // 
            this.m_dtcStatusDetailsView.BackColor = System.Drawing.SystemColors.Window;
            this.m_dtcStatusDetailsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtcStatusDetailsView.Location = new System.Drawing.Point(0, 0);
            this.m_dtcStatusDetailsView.Name = "m_dtcStatusDetailsView";
            this.m_dtcStatusDetailsView.Size = new System.Drawing.Size(322, 313);
            this.m_dtcStatusDetailsView.TabIndex = 5;
            // 
            // m_codeListView
            // 
            this.m_codeListView.BackColor = System.Drawing.SystemColors.Window;
            this.m_codeListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_codeListView.Location = new System.Drawing.Point(0, 0);
            this.m_codeListView.Name = "m_codeListView";
            this.m_codeListView.Size = new System.Drawing.Size(322, 313);
            this.m_codeListView.TabIndex = 4;
            // 
            // m_lcdView
            // 
            this.m_lcdView.BackColor = System.Drawing.Color.White;
            this.m_lcdView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lcdView.ForeColor = System.Drawing.Color.Black;
            this.m_lcdView.Location = new System.Drawing.Point(0, 0);
            this.m_lcdView.Name = "m_lcdView";
            this.m_lcdView.Size = new System.Drawing.Size(322, 313);
            this.m_lcdView.TabIndex = 3;
            // 
            // m_progressView
            // 
            this.m_progressView.BackColor = System.Drawing.SystemColors.Window;
            this.m_progressView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_progressView.Location = new System.Drawing.Point(0, 0);
            this.m_progressView.Name = "m_progressView";
            this.m_progressView.Size = new System.Drawing.Size(322, 313);
            this.m_progressView.TabIndex = 2;
            // 
            // m_messageView
            // 
            this.m_messageView.BackColor = System.Drawing.SystemColors.Window;
            this.m_messageView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_messageView.Location = new System.Drawing.Point(0, 0);
            this.m_messageView.Name = "m_messageView";
            this.m_messageView.Size = new System.Drawing.Size(322, 313);
            this.m_messageView.TabIndex = 1;
            // 
            // m_workspaceMenuView
            // 
            this.m_workspaceMenuView.Active = true;
            this.m_workspaceMenuView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_workspaceMenuView.Location = new System.Drawing.Point(0, 0);
            this.m_workspaceMenuView.Name = "m_workspaceMenuView";
            this.m_workspaceMenuView.Size = new System.Drawing.Size(322, 313);
            this.m_workspaceMenuView.TabIndex = 7;
            // 
            // m_pidWorkspace
            // 
            this.m_pidWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pidWorkspace.Location = new System.Drawing.Point(0, 0);
            this.m_pidWorkspace.Name = "m_pidWorkspace";
            this.m_pidWorkspace.Size = new System.Drawing.Size(322, 313);
            this.m_pidWorkspace.TabIndex = 9;
            // 
            // m_toolStrip
            // 
            this.m_toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolstripMenuButton,
            this.m_selectNewVehicleToolStripButton});
            this.m_toolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_toolStrip.Name = "m_toolStrip";
            this.m_toolStrip.Size = new System.Drawing.Size(495, 25);
            this.m_toolStrip.TabIndex = 0;
            this.m_toolStrip.Text = "toolStrip1";
            // 
            // m_toolstripMenuButton
            // 
            this.m_toolstripMenuButton.Image = global::DortaTro.Scanner.Properties.Resources.Menu;
            this.m_toolstripMenuButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolstripMenuButton.Name = "m_toolstripMenuButton";
            this.m_toolstripMenuButton.Size = new System.Drawing.Size(53, 22);
            this.m_toolstripMenuButton.Text = Properties.Resources.MenuButtonText;
            this.m_toolstripMenuButton.Click += new System.EventHandler(ToolstripMenuButton_Click);
            // 
            // m_selectNewVehicleToolStripButton
            // 
            this.m_selectNewVehicleToolStripButton.Image = global::DortaTro.Scanner.Properties.Resources.ChangeVehicleImage;
            this.m_selectNewVehicleToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_selectNewVehicleToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_selectNewVehicleToolStripButton.Name = "m_selectNewVehicleToolStripButton";
            this.m_selectNewVehicleToolStripButton.Size = new System.Drawing.Size(114, 22);
            this.m_selectNewVehicleToolStripButton.Text = global::DortaTro.Scanner.Properties.Resources.ModifyVehicleId;
            this.m_selectNewVehicleToolStripButton.Click += new System.EventHandler(SelectNewVehicleToolStripButton_Click);
            // 
            // WorkspaceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.m_toolStrip);
            this.Name = "WorkspaceControl";
            this.Size = new System.Drawing.Size(495, 342);
            this.FontChanged += new System.EventHandler(this.WorkspaceControlOnFontChanged);
            this.m_backgroundImagePanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.m_toolStrip.ResumeLayout(false);
            this.m_toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public event EventHandler<DortaTro.Scanner.Bridge.ChangeVehicleEventArgs> SelectNewVehicle;

        private System.Windows.Forms.SplitContainer splitContainer1;
        private FlickerlessPanel m_backgroundImagePanel;
        private MenuTreeView m_menuTreeView;
        private ScannerMessageViews.LCDView m_lcdView;
        private ScannerMessageViews.ProgressView m_progressView;
        private ScannerMessageViews.MessageView m_messageView;
        private WorkspaceMenuView m_workspaceMenuView;
        private ScannerMessageViews.Codes.CodeListView m_codeListView;
        private ScannerMessageViews.Codes.DTCStatusSelectionView m_dtcStatusSelectionView;
        private ScannerMessageViews.Codes.DTCStatusDetailsView m_dtcStatusDetailsView;
        private BradaVio.ScannerApp.DataDisplay.Controls.DataWorkspace m_pidWorkspace;

        public Panel HostPanel
        {
            get
            {
                return m_backgroundImagePanel;
            }
        }

        public WorkspaceControl()
        {
            InitializeComponent();
        }

        public ScannerMessageViews.LCDView LCDView
        {
            get { return m_lcdView; }
        }

        public ScannerMessageViews.ProgressView ProgressView
        {
            get { return m_progressView; }
        }

        public ScannerMessageViews.MessageView MessageView
        {
            get { return m_messageView; }
        }

        public MenuTreeView MenuTreeView
        {
            get { return m_menuTreeView; }
        }

        public DortaTro.Scanner.UI.ScannerMessageViews.Codes.CodeListView CodeListView
        {
            get { return m_codeListView; }
        }

        public DortaTro.Scanner.UI.ScannerMessageViews.Codes.DTCStatusSelectionView DTCStatusSelectionView
        {
            get { return m_dtcStatusSelectionView; }
        }

        public DortaTro.Scanner.UI.ScannerMessageViews.Codes.DTCStatusDetailsView DTCStatusDetailsView
        {
            get { return m_dtcStatusDetailsView; }
        }

        public BradaVio.ScannerApp.DataDisplay.Controls.DataWorkspace PidWorkspace
        {
            get { return m_pidWorkspace; }
        }

        public DortaTro.Scanner.UI.WorkspaceMenuView WorkspaceMenuView
        {
            get { return m_workspaceMenuView; }
        }

        public bool SelectNewVehicleButtonEnabled
        {
            get 
            {
                return m_selectNewVehicleToolStripButton.Enabled;
            }
            set
            {
                m_selectNewVehicleToolStripButton.Enabled = value;
            }
        }

        public bool IsMenuButtonVisible
        {
            set
            {
                m_toolstripMenuButton.Visible = value;
            }
        }

        /// <summary>
        /// Brings the view to the front, disabling any menu and possibly collapsing the left panel.
        /// </summary>
        public void SwitchToView(Control controlToShow)
        {
            if ((false == controlToShow.Visible) || (false == controlToShow.Enabled))
            {
                if (( m_pidWorkspace == controlToShow ) ||
                    ( controlToShow is BradaVio.Interfaces.Troubleshooter.ITroubleshooterWindow ))
                {
                    splitContainer1.Panel1Collapsed = true;
                }
                else
                {
                    splitContainer1.Panel1Collapsed = false;
                }
                foreach (Control control in m_backgroundImagePanel.Controls)
                {
                    control.Visible = (control == controlToShow);
                }

                // If the menu view enabled, enable the left panel too.
                splitContainer1.Panel1.Enabled = (controlToShow == m_menuTreeView);

                // If we are switching to the workspace menu view, disable the change VID button
                if (controlToShow == m_workspaceMenuView)
                    m_selectNewVehicleToolStripButton.Enabled = false;
            }
        }

        public void AddControl(System.Windows.Forms.Control control)
        {
            m_backgroundImagePanel.Controls.Add(control);
        }

        public bool ContainsControl(System.Windows.Forms.Control control)
        {
            foreach (System.Windows.Forms.Control c in m_backgroundImagePanel.Controls)
            {
                if (control == c)
                    return true;
            }

            return (control == m_menuTreeView);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Only focus when it becomes visible, and the tree is enabled.
            if (Visible && m_menuTreeView.Enabled)
                m_menuTreeView.Focus();

            base.OnVisibleChanged(e);
        }

        void ToolstripMenuButton_Click(object sender, EventArgs e)
        {
            splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
        }

        private ToolStrip m_toolStrip;
        private ToolStripButton m_toolstripMenuButton;
        private ToolStripButton m_selectNewVehicleToolStripButton;

        private void SelectNewVehicleToolStripButton_Click(object sender, EventArgs e)
        {
            string warningMessage = 
                DortaTro.Scanner.Properties.Resources.YouAreAboutToChangeTheScannerVehicleIdForTheCurrentRepairOrder +
                DortaTro.Scanner.Properties.Resources.IfYouAreTestingADifferentVehicle +
                DortaTro.Scanner.Properties.Resources.IfYouWantToProceedWithModifyingTheScannerVehicleId +
                DortaTro.Scanner.Properties.Resources.IfYouAreTestingADifferentVehiclePressCancel;

            if ((SelectNewVehicle != null) && (BradaVio.ScannerApp.DataDisplay.UIBase.MessageBoxProvider.ShowMessageBox(warningMessage, DortaTro.Scanner.Properties.Resources.ChangeVehicleIdentification, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK))
                SelectNewVehicle(this, new DortaTro.Scanner.Bridge.ChangeVehicleEventArgs());
        }

        private void WorkspaceControlOnFontChanged(object sender, EventArgs e)
        {
            m_toolStrip.Font = this.Font;
        }
    }
}
