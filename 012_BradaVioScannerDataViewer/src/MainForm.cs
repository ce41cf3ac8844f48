/*
 * Main window that ties the menus to an ApplicationController it owns. On Load the controller is
 * initialised and its settings loaded before the data workspace receives it; the form then
 * subscribes to controller and display-system events and calls Run last. The print, view and
 * properties items stay disabled until the controller raises DataFileLoaded. The view-mode items
 * only set DataViewMode, and the PropertyChanged handler redraws the check marks, so the checks
 * follow the mode whichever code changes it. A file dialog opens when the window first shows with
 * no samples, and settings are saved as it closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BradaVio.ScannerDataViewer
{
    /// <summary>
    /// Main application GUI
    /// </summary>
    public class MainForm : Form
    {
	    /// <summary>
	    /// Created with the form, before InitializeComponent, so every handler can use it.
	    /// </summary>
	    ApplicationController m_controller = new ApplicationController();

	    /// <summary>
	    /// Constructor
	    /// </summary>
	    public MainForm()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Handle Load event
		/// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
	        m_controller.Initialise();

	        m_controller.LoadSettings();

	        // The workspace gets the controller only after Initialise and LoadSettings have run.
	        m_dataViewer.Initialise(m_controller);
			// The designer leaves GraphsContextMenu null, so the graphs' context menu is attached
			// here.
			m_dataViewer.GraphsContextMenu = this.m_graphsContextMenu;

			m_controller.ExitedDataDisplay += m_controller_ApplicationClosing;
			m_controller.DataSource.DataSetAttributesChanged += DataSource_DataSetAttributesChanged;
			m_controller.DataDisplaySystem.PropertyChanged += DataDisplaySystem_PropertyChanged;
			m_controller.DataFileLoaded += m_controller_DataFileLoaded;

			// Sets the initial check from the mode that is current before any file is loaded.
			this.SetMenuChecks();

	        // Run comes after all subscriptions so events it raises reach this form's handlers.
	        m_controller.Run();
        }

		void DataDisplaySystem_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Other property changes are ignored.
			switch (e.PropertyName)
			{
				case "DataViewMode":
					this.OnDataViewModeChanged();
					break;
			}
		}

		void m_controller_DataFileLoaded(object sender, EventArgs e)
		{
			// Nothing in this form disables these again once a file has loaded.
			m_dataViewer.Enabled = true;
			this.m_printGraphMenuItem.Enabled = true;
			this.m_printMenuItem.Enabled = true;
			this.m_graphsPrintPreviewMenuItem.Enabled = true;
			this.m_textAndGraphsMenuItem.Enabled = true;
			this.m_textOnlyMenuItem.Enabled = true;
			this.m_graphsOnlyMenuItem.Enabled = true;
			this.m_propertiesMenuItem.Enabled = true;
		}

		void OnDataViewModeChanged()
		{
			this.SetMenuChecks();
		}

		void SetMenuChecks()
		{
			// All three are cleared first so exactly one ends up checked.
			m_textOnlyMenuItem.Checked = m_graphsOnlyMenuItem.Checked = m_textAndGraphsMenuItem.Checked = false;

			switch (m_controller.DataDisplaySystem.DataViewMode)
			{
				case BradaVio.ScannerApp.DataDisplay.DataViewMode.TextOnly:
					m_textOnlyMenuItem.Checked = true;
					break;

				case BradaVio.ScannerApp.DataDisplay.DataViewMode.GraphsOnly:
					m_graphsOnlyMenuItem.Checked = true;
					break;

				case BradaVio.ScannerApp.DataDisplay.DataViewMode.TextAndGraphs:
					m_textAndGraphsMenuItem.Checked = true;
					break;

				default:
					// This is reached from Load and from PropertyChanged, so an unlisted mode
					// surfaces as an exception from either.
					throw new Exception("Unknown view mode selected");
			}
		}

		void DataSource_DataSetAttributesChanged(object sender, EventArgs e)
		{
			string title = m_controller.DataSource.GetDataSetAttribute("Title");
			// A null or empty title leaves the caption alone; a title "Run 1" gives "Run 1 - "
			// followed by the product name.
			if (!String.IsNullOrEmpty(title))
			{
				this.Text = title + " - " + Application.ProductName.ToString();
			}
		}

		/// <summary>
		/// Handle Click of Properties menu item on a line
		/// </summary>
		private void m_contextMenuPropertiesMenuItem_Click(object sender, EventArgs e)
		{
			// SourceControl is the control the context menu was opened on; anything other than a
			// graph is ignored.
			var line = m_graphsContextMenu.SourceControl as ScannerApp.DataDisplay.ScannerAppGraph;
			if (line != null)
			{
				// The dialog is scoped to the clicked graph through its DataSourceId.
				m_controller.ShowPropertiesDialog(line, m_controller.DataDisplaySystem, line.DataSource.DataSourceId);
			}
		}

		void m_controller_ApplicationClosing(object sender, EventArgs e)
		{
			// Close raises FormClosing, so settings are still saved on this path.
			this.Close();
		}

		private void m_loadMenuItem_Click(object sender, EventArgs e)
		{
			m_controller.OpenFile();
		}

		private void m_printMenuItem_Click(object sender, EventArgs e)
		{
			m_controller.PrintControl(this.m_dataViewer);
		}

		private void m_printGraphMenuItem_Click(object sender, EventArgs e)
		{
			// false prints directly, while the preview item passes true.
			m_controller.PrintGraphs(this, false);
		}

		private void m_graphsPrintPreviewMenuItem_Click(object sender, EventArgs e)
		{
			m_controller.PrintGraphs(this, true);
		}

		private void m_exitMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void m_textOnlyMenuItem_Click(object sender, EventArgs e)
		{
			m_controller.DataDisplaySystem.DataViewMode = BradaVio.ScannerApp.DataDisplay.DataViewMode.TextOnly;
		}

		private void m_graphsOnlyMenuItem_Click(object sender, EventArgs e)
		{
			m_controller.DataDisplaySystem.DataViewMode = BradaVio.ScannerApp.DataDisplay.DataViewMode.GraphsOnly;
		}

		private void m_textAndGraphsMenuItem_Click(object sender, EventArgs e)
		{
			m_controller.DataDisplaySystem.DataViewMode = BradaVio.ScannerApp.DataDisplay.DataViewMode.TextAndGraphs;
		}

		private void propertiesToolStripMenuItem1_Click_1(object sender, EventArgs e)
		{
			// int.MinValue is passed where the context-menu handler passes a graph's DataSourceId.
			m_controller.ShowPropertiesDialog(this, m_controller.DataDisplaySystem, int.MinValue);
		}

		private void m_helpContentsMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show(
				"Please consult BradaVio Connect™ User's Manual for more information",
				Application.ProductName.ToString(),
				MessageBoxButtons.OK,
				MessageBoxIcon.Asterisk);
		}

		private void m_aboutMenuItem_Click(object sender, EventArgs e)
		{
			var aboutDialog = new AboutDialog();
			aboutDialog.ShowDialog(this);
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// Any exception from saving settings is discarded so the window still closes.
				m_controller.SaveSettings();
			}
			catch (Exception)
			{
			}
		}

		private void MainForm_Shown(object sender, EventArgs e)
		{
			// Runs once the window is visible, so the open prompt appears over it when the
			// controller holds no samples.
			if (m_controller.DataSource.SampleCount == 0)
			{
				m_controller.OpenFile();
			}
		}

		#region Windows desinger code

		private IContainer components;
		private ScannerApp.DataDisplay.Controls.DataWorkspace m_dataViewer;
		private MenuStrip menuStrip1;
		private ContextMenuStrip m_graphsContextMenu;
		private ToolStripMenuItem m_contextMenuPropertiesMenuItem;
        private ToolStripMenuItem fileToolStripMenuItem1;
        private ToolStripMenuItem m_loadMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem m_printMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem m_exitMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem m_textOnlyMenuItem;
        private ToolStripMenuItem m_graphsOnlyMenuItem;
        private ToolStripMenuItem m_textAndGraphsMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem m_propertiesMenuItem;
        private ToolStripMenuItem m_aboutMenuItem;
        private ToolStripMenuItem m_helpContentsMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem m_printGraphMenuItem;
		private ToolStripMenuItem m_graphsPrintPreviewMenuItem;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the menus and workspace; the workspace and the print, view and properties items
		/// start disabled.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.m_loadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.m_printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_printGraphMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.m_exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_textOnlyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_graphsOnlyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_textAndGraphsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_propertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_helpContentsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_graphsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.m_contextMenuPropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_dataViewer = new BradaVio.ScannerApp.DataDisplay.Controls.DataWorkspace();
			this.m_graphsPrintPreviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.m_graphsContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem1,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(634, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem1
			// 
			this.fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_loadMenuItem,
            this.toolStripMenuItem3,
            this.m_printMenuItem,
            this.m_printGraphMenuItem,
            this.m_graphsPrintPreviewMenuItem,
            this.toolStripMenuItem4,
            this.m_exitMenuItem});
			this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
			this.fileToolStripMenuItem1.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem1.Text = "&File";
			// 
			// m_loadMenuItem
			// 
			this.m_loadMenuItem.Name = "m_loadMenuItem";
			this.m_loadMenuItem.Size = new System.Drawing.Size(205, 22);
			this.m_loadMenuItem.Text = "&Load...";
			this.m_loadMenuItem.Click += new System.EventHandler(this.m_loadMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(202, 6);
			// 
			// m_printMenuItem
			// 
			this.m_printMenuItem.Enabled = false;
			this.m_printMenuItem.Name = "m_printMenuItem";
			this.m_printMenuItem.Size = new System.Drawing.Size(205, 22);
			this.m_printMenuItem.Text = "&Print All...";
			this.m_printMenuItem.Click += new System.EventHandler(this.m_printMenuItem_Click);
			// 
			// m_printGraphMenuItem
			// 
			this.m_printGraphMenuItem.Enabled = false;
			this.m_printGraphMenuItem.Name = "m_printGraphMenuItem";
			this.m_printGraphMenuItem.Size = new System.Drawing.Size(205, 22);
			this.m_printGraphMenuItem.Text = "Print &Graph(s)...";
			this.m_printGraphMenuItem.Click += new System.EventHandler(this.m_printGraphMenuItem_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(202, 6);
			// 
			// m_exitMenuItem
			// 
			this.m_exitMenuItem.Name = "m_exitMenuItem";
			this.m_exitMenuItem.Size = new System.Drawing.Size(205, 22);
			this.m_exitMenuItem.Text = "E&xit";
			this.m_exitMenuItem.Click += new System.EventHandler(this.m_exitMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_textOnlyMenuItem,
            this.m_graphsOnlyMenuItem,
            this.m_textAndGraphsMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
			this.viewToolStripMenuItem.Text = "&View";
			// 
			// m_textOnlyMenuItem
			// 
			this.m_textOnlyMenuItem.Enabled = false;
			this.m_textOnlyMenuItem.Name = "m_textOnlyMenuItem";
			this.m_textOnlyMenuItem.Size = new System.Drawing.Size(165, 22);
			this.m_textOnlyMenuItem.Text = "&Text Only";
			this.m_textOnlyMenuItem.Click += new System.EventHandler(this.m_textOnlyMenuItem_Click);
			// 
			// m_graphsOnlyMenuItem
			// 
			this.m_graphsOnlyMenuItem.Enabled = false;
			this.m_graphsOnlyMenuItem.Name = "m_graphsOnlyMenuItem";
			this.m_graphsOnlyMenuItem.Size = new System.Drawing.Size(165, 22);
			this.m_graphsOnlyMenuItem.Text = "&Graphs Only";
			this.m_graphsOnlyMenuItem.Click += new System.EventHandler(this.m_graphsOnlyMenuItem_Click);
			// 
			// m_textAndGraphsMenuItem
			// 
			this.m_textAndGraphsMenuItem.Enabled = false;
			this.m_textAndGraphsMenuItem.Name = "m_textAndGraphsMenuItem";
			this.m_textAndGraphsMenuItem.Size = new System.Drawing.Size(165, 22);
			this.m_textAndGraphsMenuItem.Text = "Text &and Graphs";
			this.m_textAndGraphsMenuItem.Click += new System.EventHandler(this.m_textAndGraphsMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_propertiesMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.toolsToolStripMenuItem.Text = "&Tools";
			// 
			// m_propertiesMenuItem
			// 
			this.m_propertiesMenuItem.Enabled = false;
			this.m_propertiesMenuItem.Image = global::BradaVio.ScannerDataViewer.Properties.Resources.PropertiesNut;
			this.m_propertiesMenuItem.Name = "m_propertiesMenuItem";
			this.m_propertiesMenuItem.Size = new System.Drawing.Size(134, 22);
			this.m_propertiesMenuItem.Text = "&Properties";
			this.m_propertiesMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem1_Click_1);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_helpContentsMenuItem,
            this.toolStripMenuItem1,
            this.m_aboutMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// m_helpContentsMenuItem
			// 
			this.m_helpContentsMenuItem.Name = "m_helpContentsMenuItem";
			this.m_helpContentsMenuItem.Size = new System.Drawing.Size(236, 22);
			this.m_helpContentsMenuItem.Text = "&Contents";
			this.m_helpContentsMenuItem.Click += new System.EventHandler(this.m_helpContentsMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(233, 6);
			// 
			// m_aboutMenuItem
			// 
			this.m_aboutMenuItem.Name = "m_aboutMenuItem";
			this.m_aboutMenuItem.Size = new System.Drawing.Size(236, 22);
			this.m_aboutMenuItem.Text = "&About BradaVio Data Viewer";
			this.m_aboutMenuItem.Click += new System.EventHandler(this.m_aboutMenuItem_Click);
			// 
			// m_graphsContextMenu
			// 
			this.m_graphsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_contextMenuPropertiesMenuItem});
			this.m_graphsContextMenu.Name = "contextMenuStrip1";
			this.m_graphsContextMenu.Size = new System.Drawing.Size(147, 26);
			// 
			// m_contextMenuPropertiesMenuItem
			// 
			this.m_contextMenuPropertiesMenuItem.Image = global::BradaVio.ScannerDataViewer.Properties.Resources.PropertiesNut;
			this.m_contextMenuPropertiesMenuItem.Name = "m_contextMenuPropertiesMenuItem";
			this.m_contextMenuPropertiesMenuItem.Size = new System.Drawing.Size(146, 22);
			this.m_contextMenuPropertiesMenuItem.Text = "Properties...";
			this.m_contextMenuPropertiesMenuItem.Click += new System.EventHandler(this.m_contextMenuPropertiesMenuItem_Click);
			// 
			// m_dataViewer
			// 
			this.m_dataViewer.AutoSize = true;
			this.m_dataViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_dataViewer.Enabled = false;
			this.m_dataViewer.GraphsContextMenu = null;
			this.m_dataViewer.Location = new System.Drawing.Point(0, 24);
			this.m_dataViewer.MinimumSize = new System.Drawing.Size(553, 419);
			this.m_dataViewer.Name = "m_dataViewer";
			this.m_dataViewer.Size = new System.Drawing.Size(634, 419);
			this.m_dataViewer.TabIndex = 0;
			// 
			// m_graphsPrintPreviewMenuItem
			// 
			this.m_graphsPrintPreviewMenuItem.Enabled = false;
			this.m_graphsPrintPreviewMenuItem.Name = "m_graphsPrintPreviewMenuItem";
			this.m_graphsPrintPreviewMenuItem.Size = new System.Drawing.Size(205, 22);
			this.m_graphsPrintPreviewMenuItem.Text = "Graph(s) Print Pre&view...";
			this.m_graphsPrintPreviewMenuItem.Click += new System.EventHandler(this.m_graphsPrintPreviewMenuItem_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(634, 442);
			this.Controls.Add(this.m_dataViewer);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(640, 460);
			this.Name = "MainForm";
			this.Text = "BradaVio Connect™ Scanner DataViewer";
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.m_graphsContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
