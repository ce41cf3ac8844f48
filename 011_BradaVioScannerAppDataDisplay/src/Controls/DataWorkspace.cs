/*
 * Hosts a playback tool bar, a position scroll bar and a body panel holding a data item list and a
 * scrolling panel with one graph per item in the display system's data list filter. Initialise
 * must run before anything else that uses the display system: it wires the list, subscribes to
 * property changes, to the filter's sorting change and to the source's sample-count change, then
 * does the first layout. Buttons set RecordOrPlaybackState, CurrentSampleNumber or NumberOfGraphs,
 * or call the controller. The resulting property-change events then drive relayout, the position
 * display and the button states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaTro.Interfaces.ScannerDisplay.DataDisplay;

namespace BradaVio.ScannerApp.DataDisplay.Controls
{
    /// <summary>
    /// The data display itself: a playback tool bar, the data item list and a graph for each
    /// visible data item, laid out by the display system's view mode and number of graphs.
    /// </summary>
    public partial class DataWorkspace : UserControl
    {
        /// <summary>
        /// Width of the list in GraphsAndList mode, capped at half the body width.
        /// </summary>
        private const int LIST_WIDTH_BESIDE_GRAPHS = 300;
        /// <summary>
        /// Graphs never get shorter than this; when NumberOfGraphs would make them shorter, the
        /// graphs panel scrolls instead.
        /// </summary>
        private const int MINIMUM_GRAPH_HEIGHT = 60;

        private DataDisplayController m_controller;
        private DataDisplaySystem m_displaySystem;
        private ContextMenuStrip m_graphsContextMenu;
        private List<ScannerAppGraph> m_graphs = new List<ScannerAppGraph>();

        private ToolStrip m_toolStrip;
        private ToolStripButton m_backButton;
        private ToolStripButton m_recordButton;
        private ToolStripButton m_rewindButton;
        private ToolStripButton m_stepBackButton;
        private ToolStripButton m_playButton;
        private ToolStripButton m_pauseButton;
        private ToolStripButton m_stepForwardButton;
        private ToolStripButton m_forwardButton;
        private ToolStripButton m_zoomInButton;
        private ToolStripButton m_zoomOutButton;
        private ToolStripButton m_clearBufferButton;
        private ToolStripButton m_snapshotButton;
        private ToolStripDropDownButton m_numberOfGraphsButton;
        private ToolStripButton m_editListButton;
        private ToolStripButton m_propertiesButton;
        private ToolStripLabel m_positionLabel;
        private HScrollBar m_positionScrollBar;
        private Panel m_body;
        private DataTextMultiList m_textList;
        private Panel m_graphsPanel;

        public DataWorkspace()
        {
            InitializeComponent();
        }

        public ToolStrip ToolStrip
        {
            get { return m_toolStrip; }
        }

        /// <summary>
        /// The menu each graph shows on a right click.
        /// </summary>
        public ContextMenuStrip GraphsContextMenu
        {
            get { return m_graphsContextMenu; }
            set
            {
                m_graphsContextMenu = value;
                // Graphs that already exist get the new menu here, and CreateGraphs gives it to
                // graphs made later.
                foreach (ScannerAppGraph graph in m_graphs)
                {
                    graph.ContextMenuStrip = value;
                }
            }
        }

        public void SetDataListViewItemCreator(DataTextMultiList.CreateDataListViewItemHandler creator)
        {
            m_textList.CreateDataListViewItem = creator;
        }

        public void Initialise(DataDisplayController controller)
        {
            m_controller = controller;
            m_displaySystem = controller.DataDisplaySystem;
            m_textList.Initialise(m_displaySystem);

            m_displaySystem.PropertyChanged += new PropertyChangedEventHandler(m_displaySystem_PropertyChanged);
            m_displaySystem.DataListFilter.SortingDataChanged += new EventHandler(DataListFilter_SortingDataChanged);
            m_displaySystem.DataSource.SampleCountChanged += new EventHandler(DataSource_SampleCountChanged);

            // Leaving the display, recording and snapshots belong to the scanner, not to a viewer
            // of saved files.
            bool full = m_displaySystem.AvailableFunctionality == AvailableFunctionality.Full;
            m_backButton.Visible = m_recordButton.Visible = m_clearBufferButton.Visible = full;
            // The snapshot button is only shown when the display system implements ITriggerable,
            // which its click handler casts to.
            m_snapshotButton.Visible = full && m_displaySystem is ITriggerable;

            // No graphs exist yet; CreateGraphs runs only when the filter raises
            // SortingDataChanged. Until then LayoutGraphs returns at once.
            LayoutViews();
            UpdatePosition();
            UpdatePlaybackButtons();
        }

        void m_displaySystem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "DataViewMode":
                    LayoutViews();
                    break;
                case "NumberOfGraphs":
                    LayoutGraphs();
                    break;
                case "CurrentSampleNumber":
                    UpdatePosition();
                    break;
                case "RecordOrPlaybackState":
                case "SnapshotArmed":
                    UpdatePlaybackButtons();
                    break;
            }
        }

        /// <summary>
        /// For example, with the current sample at 499, a count of 200 moves it to 199, and a count
        /// of 0 moves it to 0.
        /// </summary>
        void DataSource_SampleCountChanged(object sender, EventArgs e)
        {
            // The current sample stays within the samples held, e.g. after the buffer is cleared.
            if (m_displaySystem.CurrentSampleNumber >= m_displaySystem.DataSource.SampleCount)
                m_displaySystem.CurrentSampleNumber = Math.Max(0, m_displaySystem.DataSource.SampleCount - 1);
            UpdatePosition();
        }

        void DataListFilter_SortingDataChanged(object sender, EventArgs e)
        {
            CreateGraphs();
        }

        private void CreateGraphs()
        {
            // Layout is suspended while graphs are removed and added. ResumeLayout(false) skips
            // the pending layout because LayoutGraphs sets every bound itself.
            m_graphsPanel.SuspendLayout();
            foreach (ScannerAppGraph graph in m_graphs)
            {
                m_graphsPanel.Controls.Remove(graph);
                // A control removed from the panel is no longer disposed with it, so each old
                // graph is disposed here.
                graph.Dispose();
            }
            m_graphs.Clear();

            foreach (int dataItemId in m_displaySystem.DataListFilter)
            {
                ScannerAppGraph graph = new ScannerAppGraph();
                graph.Initialise(m_displaySystem, dataItemId);
                graph.ContextMenuStrip = m_graphsContextMenu;
                m_graphs.Add(graph);
                m_graphsPanel.Controls.Add(graph);
            }
            m_graphsPanel.ResumeLayout(false);
            LayoutGraphs();
        }

        /// <summary>
        /// Places the list and the graph panel as the view mode asks.
        /// </summary>
        private void LayoutViews()
        {
            // Resize can fire before Initialise, when there is no display system to lay out.
            if (m_displaySystem == null)
                return;

            Rectangle area = m_body.ClientRectangle;
            DataViewMode mode = m_displaySystem.DataViewMode;
            m_textList.Visible = mode != DataViewMode.GraphsOnly;
            m_graphsPanel.Visible = mode != DataViewMode.TextOnly;

            switch (mode)
            {
                case DataViewMode.TextOnly:
                    m_textList.Bounds = area;
                    break;
                case DataViewMode.GraphsOnly:
                    m_graphsPanel.Bounds = area;
                    break;
                case DataViewMode.TextAndGraphs:
                    // For example, a 400-pixel body gives the list 160 pixels and the graphs panel
                    // the remaining 240.
                    int listHeight = area.Height * 2 / 5;
                    m_textList.Bounds = new Rectangle(area.Left, area.Top, area.Width, listHeight);
                    m_graphsPanel.Bounds = new Rectangle(area.Left, area.Top + listHeight, area.Width, area.Height - listHeight);
                    break;
                case DataViewMode.GraphsAndList:
                    // For example, a 1000-pixel body gives a 300-pixel list, and a 500-pixel body
                    // gives a 250-pixel list.
                    int listWidth = Math.Min(LIST_WIDTH_BESIDE_GRAPHS, area.Width / 2);
                    m_textList.Bounds = new Rectangle(area.Left, area.Top, listWidth, area.Height);
                    m_graphsPanel.Bounds = new Rectangle(area.Left + listWidth, area.Top, area.Width - listWidth, area.Height);
                    break;
            }
            LayoutGraphs();
        }

        /// <summary>
        /// Stacks the graphs so NumberOfGraphs of them fill the panel; the rest scroll.
        /// </summary>
        private void LayoutGraphs()
        {
            if (m_displaySystem == null || m_graphs.Count == 0)
                return;

            // Clamped to at least 1, so the division below can never be by zero.
            int numberOfGraphs = Math.Max(1, m_displaySystem.NumberOfGraphs);
            // For example, a 400-pixel panel with 4 graphs gives each graph 100 pixels. With 16
            // graphs it gives 25, which is raised to 60; then 16 × 60 = 960 exceeds 400, so room
            // is left for the vertical scroll bar.
            int height = Math.Max(MINIMUM_GRAPH_HEIGHT, m_graphsPanel.ClientSize.Height / numberOfGraphs);
            int width = m_graphsPanel.ClientSize.Width;
            if (height * m_graphs.Count > m_graphsPanel.ClientSize.Height)
                width -= SystemInformation.VerticalScrollBarWidth;

            // AutoScrollPosition is negative once scrolled, so adding it keeps the graphs placed
            // relative to the scrolled content.
            Point scroll = m_graphsPanel.AutoScrollPosition;
            for (int i = 0; i < m_graphs.Count; i++)
            {
                m_graphs[i].Bounds = new Rectangle(scroll.X, scroll.Y + i * height, Math.Max(0, width), height);
            }
        }

        private void UpdatePosition()
        {
            if (m_displaySystem == null)
                return;

            int sampleCount = m_displaySystem.DataSource.SampleCount;
            int current = m_displaySystem.CurrentSampleNumber;
            // With LargeChange 1, the largest value the user can reach is Maximum, which is the
            // last sample index. For example, 500 samples give a Maximum of 499, and no samples
            // give 0.
            m_positionScrollBar.Maximum = Math.Max(0, sampleCount - 1) + m_positionScrollBar.LargeChange - 1;
            // Value is clamped to the range the scroll bar accepts, because an out-of-range value
            // throws ArgumentOutOfRangeException.
            m_positionScrollBar.Value = Math.Max(0, Math.Min(current, Math.Max(0, sampleCount - 1)));
            // Shown one-based: sample index 0 of 500 reads "Sample 1 of 500".
            m_positionLabel.Text = sampleCount == 0 ? string.Empty : "Sample " + (current + 1) + " of " + sampleCount;
        }

        private void UpdatePlaybackButtons()
        {
            RecordOrPlaybackState state = m_displaySystem.RecordOrPlaybackState;
            m_playButton.Enabled = state != RecordOrPlaybackState.PlaybackData;
            // Pause is only enabled while playing back or recording.
            m_pauseButton.Enabled = state == RecordOrPlaybackState.PlaybackData || state == RecordOrPlaybackState.RecordingData;
            m_recordButton.Enabled = state != RecordOrPlaybackState.RecordingData;

            // Armed, and On once a trigger has paused the recording.
            ITriggerable triggerable = m_displaySystem as ITriggerable;
            m_snapshotButton.Checked = triggerable != null && triggerable.SnapshotArmed;
            // Not armed shows the plain image, armed while recording is paused shows the On image,
            // and armed otherwise shows the Armed image.
            m_snapshotButton.Image = !m_snapshotButton.Checked ? Properties.Resources.SnapShotImage
                : state == RecordOrPlaybackState.RecordingDataPaused ? Properties.Resources.SnapShotOnImage
                : Properties.Resources.SnapShotArmedImage;
        }

        private void MoveTo(int sampleNumber)
        {
            int sampleCount = m_displaySystem.DataSource.SampleCount;
            if (sampleCount == 0)
                return;
            // Every move first sets the state to paused playback, which also ends recording, so
            // the chosen sample is not moved away again.
            m_displaySystem.RecordOrPlaybackState = RecordOrPlaybackState.PlaybackDataPaused;
            // Clamped to the held samples: stepping back from 0 asks for -1 and stays at 0.
            m_displaySystem.CurrentSampleNumber = Math.Max(0, Math.Min(sampleCount - 1, sampleNumber));
        }

        void m_rewindButton_Click(object sender, EventArgs e)
        {
            MoveTo(0);
        }

        void m_stepBackButton_Click(object sender, EventArgs e)
        {
            MoveTo(m_displaySystem.CurrentSampleNumber - 1);
        }

        void m_playButton_Click(object sender, EventArgs e)
        {
            m_displaySystem.RecordOrPlaybackState = RecordOrPlaybackState.PlaybackData;
        }

        void m_pauseButton_Click(object sender, EventArgs e)
        {
            // Pausing keeps the recording or playback side of the state. Any state other than
            // RecordingData becomes PlaybackDataPaused.
            m_displaySystem.RecordOrPlaybackState = m_displaySystem.RecordOrPlaybackState == RecordOrPlaybackState.RecordingData
                ? RecordOrPlaybackState.RecordingDataPaused : RecordOrPlaybackState.PlaybackDataPaused;
        }

        void m_recordButton_Click(object sender, EventArgs e)
        {
            m_displaySystem.RecordOrPlaybackState = RecordOrPlaybackState.RecordingData;
        }

        void m_backButton_Click(object sender, EventArgs e)
        {
            m_controller.ExitDataItemsDisplay();
        }

        void m_clearBufferButton_Click(object sender, EventArgs e)
        {
            m_controller.ClearBuffer();
        }

        void m_snapshotButton_Click(object sender, EventArgs e)
        {
            // This cast would throw for a display system without ITriggerable, which is why the
            // button is only shown for one that has it.
            ITriggerable triggerable = (ITriggerable)m_displaySystem;
            triggerable.SnapshotArmed = !triggerable.SnapshotArmed;
        }

        void m_stepForwardButton_Click(object sender, EventArgs e)
        {
            MoveTo(m_displaySystem.CurrentSampleNumber + 1);
        }

        void m_forwardButton_Click(object sender, EventArgs e)
        {
            MoveTo(m_displaySystem.DataSource.SampleCount - 1);
        }

        void m_zoomInButton_Click(object sender, EventArgs e)
        {
            m_controller.ZoomIn();
        }

        void m_zoomOutButton_Click(object sender, EventArgs e)
        {
            m_controller.ZoomOut();
        }

        void m_numberOfGraphsItem_Click(object sender, EventArgs e)
        {
            // The Tag holds the graph count set in InitializeComponent, unboxed here.
            m_displaySystem.NumberOfGraphs = (int)((ToolStripItem)sender).Tag;
        }

        void m_editListButton_Click(object sender, EventArgs e)
        {
            m_controller.EditDataItemList(FindForm());
        }

        void m_propertiesButton_Click(object sender, EventArgs e)
        {
            if (m_controller.ShowPropertiesDialog != null)
                m_controller.ShowPropertiesDialog(FindForm(), m_displaySystem, int.MinValue);
        }

        void m_positionScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Scroll events also fire with an unchanged value, for example when the thumb is
            // released. Those are skipped so they neither pause playback nor reset the sample.
            if (e.NewValue != m_displaySystem.CurrentSampleNumber)
                MoveTo(e.NewValue);
        }

        void m_body_Resize(object sender, EventArgs e)
        {
            LayoutViews();
        }

        void m_graphsPanel_Resize(object sender, EventArgs e)
        {
            LayoutGraphs();
        }

        private ToolStripButton CreateButton(string text, Image image, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(text, image, click);
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // Magenta pixels in the button images are drawn transparent.
            button.ImageTransparentColor = Color.Magenta;
            return button;
        }

        /// <summary>
        /// Builds the controls in code. The graph-count items carry their count in Tag for the
        /// click handler. Docking handles the last-added control first, so the tool strip (docked
        /// to the top by default) takes the top, the scroll bar takes the bottom, and the body
        /// fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            m_toolStrip = new ToolStrip();
            m_positionScrollBar = new HScrollBar();
            m_body = new Panel();
            m_textList = new DataTextMultiList();
            m_graphsPanel = new Panel();
            SuspendLayout();

            m_backButton = CreateButton("Back", Properties.Resources.BackImage, m_backButton_Click);
            m_recordButton = CreateButton("Record", Properties.Resources.Record, m_recordButton_Click);
            m_rewindButton = CreateButton("Rewind", Properties.Resources.RewindImage, m_rewindButton_Click);
            m_stepBackButton = CreateButton("Step Back", Properties.Resources.tripoi_button_step_back_16x16, m_stepBackButton_Click);
            m_playButton = CreateButton("Play", Properties.Resources.PlayImage, m_playButton_Click);
            m_pauseButton = CreateButton("Pause", Properties.Resources.PauseImage, m_pauseButton_Click);
            m_stepForwardButton = CreateButton("Step Forward", Properties.Resources.tripoi_button_step_forward_16x16, m_stepForwardButton_Click);
            m_forwardButton = CreateButton("Forward", Properties.Resources.ForwardImage, m_forwardButton_Click);
            m_zoomInButton = CreateButton("Zoom In", Properties.Resources.ZoomInImage, m_zoomInButton_Click);
            m_zoomOutButton = CreateButton("Zoom Out", Properties.Resources.ZoomOutImage, m_zoomOutButton_Click);
            m_clearBufferButton = CreateButton("Clear Buffer", Properties.Resources.Clear_Buffer, m_clearBufferButton_Click);
            m_snapshotButton = CreateButton("Snapshot", Properties.Resources.SnapShotImage, m_snapshotButton_Click);
            m_editListButton = CreateButton("Edit List", Properties.Resources.DataItemEditCustomListImage, m_editListButton_Click);
            m_propertiesButton = CreateButton("Properties", Properties.Resources.DataItemPropertiesImage, m_propertiesButton_Click);

            m_numberOfGraphsButton = new ToolStripDropDownButton("Number of Graphs", Properties.Resources.DataItem4GraphsImage);
            m_numberOfGraphsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            int[] graphCounts = { 1, 2, 4, 6, 8, 12, 16 };
            Image[] graphImages = { Properties.Resources.DataItem1GraphImage, Properties.Resources.DataItem2GraphsImage,
                Properties.Resources.DataItem4GraphsImage, Properties.Resources.DataItem6GraphsImage,
                Properties.Resources.DataItem8GraphsImage, Properties.Resources.DataItem12GraphsImage,
                Properties.Resources.DataItem16GraphsImage };
            for (int i = 0; i < graphCounts.Length; i++)
            {
                ToolStripItem item = m_numberOfGraphsButton.DropDownItems.Add(
                    graphCounts[i] + (graphCounts[i] == 1 ? " Graph" : " Graphs"), graphImages[i], m_numberOfGraphsItem_Click);
                item.Tag = graphCounts[i];
            }

            m_positionLabel = new ToolStripLabel();
            m_positionLabel.Alignment = ToolStripItemAlignment.Right;

            m_toolStrip.Items.AddRange(new ToolStripItem[] {
                m_backButton, m_recordButton,
                m_rewindButton, m_stepBackButton, m_playButton, m_pauseButton, m_stepForwardButton, m_forwardButton,
                new ToolStripSeparator(), m_zoomInButton, m_zoomOutButton, m_clearBufferButton, m_snapshotButton,
                new ToolStripSeparator(), m_numberOfGraphsButton, m_editListButton, m_propertiesButton,
                m_positionLabel });
            m_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            m_toolStrip.Name = "m_toolStrip";

            m_positionScrollBar.Dock = DockStyle.Bottom;
            m_positionScrollBar.Name = "m_positionScrollBar";
            m_positionScrollBar.LargeChange = 1;
            m_positionScrollBar.Scroll += new ScrollEventHandler(m_positionScrollBar_Scroll);

            m_textList.Name = "m_textList";
            m_graphsPanel.AutoScroll = true;
            m_graphsPanel.Name = "m_graphsPanel";
            m_graphsPanel.Resize += new EventHandler(m_graphsPanel_Resize);

            m_body.Dock = DockStyle.Fill;
            m_body.Name = "m_body";
            m_body.Controls.Add(m_textList);
            m_body.Controls.Add(m_graphsPanel);
            m_body.Resize += new EventHandler(m_body_Resize);

            Controls.Add(m_body);
            Controls.Add(m_positionScrollBar);
            Controls.Add(m_toolStrip);
            Name = "DataWorkspace";
            Size = new Size(600, 400);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
