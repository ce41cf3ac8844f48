using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BradaVio.ScannerApp.DataDisplay.Graphing;

namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// Draws the graph of one data item. A click moves the cursor to the sample under it.
    /// </summary>
    public partial class ScannerAppGraph : Control
    {
        private DataDisplaySystem m_displaySystem;
        private GraphDataSourceAdaptor m_dataSource;
        private DataItemGraphProperties m_graphProperties;
        private GraphRenderer m_renderer;

        public ScannerAppGraph()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public GraphDataSourceAdaptor DataSource
        {
            get { return m_dataSource; }
        }

        public void Initialise(DataDisplaySystem displaySystem, int dataItemId)
        {
            m_displaySystem = displaySystem;
            m_dataSource = displaySystem.GetDataSourceFor(dataItemId);
            m_graphProperties = displaySystem.GetGraphPropertiesFor(dataItemId);
            m_displaySystem.PropertyChanged += new PropertyChangedEventHandler(Redraw);
            m_graphProperties.PropertyChanged += new PropertyChangedEventHandler(Redraw);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_displaySystem != null)
            {
                m_displaySystem.PropertyChanged -= new PropertyChangedEventHandler(Redraw);
                m_graphProperties.PropertyChanged -= new PropertyChangedEventHandler(Redraw);
            }
            base.Dispose(disposing);
        }

        void Redraw(object sender, PropertyChangedEventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_dataSource == null)
                return;

            // A renderer is made for each paint so it picks up the markers now in place.
            m_renderer = new GraphRenderer(m_graphProperties, m_dataSource, Font);
            m_renderer.DrawGraph(e.Graphics, ClientRectangle);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && m_renderer != null && m_dataSource.SampleCount > 0)
            {
                int sample = m_renderer.GetSampleNumberFromXPosition(e.X);
                m_displaySystem.CurrentSampleNumber = Math.Min(m_dataSource.SampleCount - 1, Math.Max(0, sample));
            }
        }
    }
}
