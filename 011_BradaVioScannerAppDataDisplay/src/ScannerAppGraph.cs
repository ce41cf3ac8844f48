using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BradaVio.ScannerApp.DataDisplay.Graphing;

namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// Draws the graph of one data item. A press on or next to a draggable horizontal marker drags
    /// it; a press elsewhere moves the cursor to the sample under it and drags the cursor.
    /// </summary>
    public partial class ScannerAppGraph : Control
    {
        private DataDisplaySystem m_displaySystem;
        private GraphDataSourceAdaptor m_dataSource;
        private DataItemGraphProperties m_graphProperties;
        private GraphRenderer m_renderer;
        private IGraphMarker m_draggedMarker;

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
                m_draggedMarker = m_graphProperties.PlotHorizontalMarkers.Concat(m_graphProperties.AllPlotsVerticalMarkers).FirstOrDefault(
                    marker => marker.Visible && marker.Draggable && (marker.Orientation == MarkerOrientation.Vertical
                        || (marker.Position <= ValueAt(e.Y - 4) && marker.Position >= ValueAt(e.Y + 4))));
                Drag(e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_draggedMarker != null)
                Drag(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_draggedMarker = null;
        }

        /// <summary>
        /// A horizontal marker takes the value under the mouse; otherwise the cursor moves to the
        /// sample under it.
        /// </summary>
        void Drag(MouseEventArgs e)
        {
            if (m_draggedMarker != null && m_draggedMarker.Orientation == MarkerOrientation.Horizontal)
            {
                m_draggedMarker.Position = ValueAt(e.Y);
                Invalidate();
            }
            else
                m_displaySystem.CurrentSampleNumber = Math.Min(m_dataSource.SampleCount - 1, Math.Max(0, m_renderer.GetSampleNumberFromXPosition(e.X)));
        }

        /// <summary>
        /// The value under a y pixel, kept inside the Y axis, from the axis ticks the last paint
        /// placed at the bottom and the top of the plot area.
        /// </summary>
        double ValueAt(int y)
        {
            AxisRange range = m_graphProperties.YAxisRange;
            var marks = m_renderer.ObjectRenderers.OfType<AxesRenderer>().Single().YAxisMarks;
            double value = range.Minimum + range.Interval * (marks[0].Y - y) / (marks[0].Y - marks[marks.Count - 1].Y);
            return Math.Min(range.Maximum, Math.Max(range.Minimum, value));
        }
    }
}
