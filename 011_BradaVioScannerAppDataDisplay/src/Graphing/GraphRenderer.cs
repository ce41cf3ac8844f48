using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BradaVio.ScannerApp.DataDisplay.SimpleClient;
using DortaTro.Interfaces.ScannerDisplay.DataDisplay;

namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
    /// <summary>
    /// This class renders the body of a plot.
    /// </summary>
    public class GraphRenderer
    {
        /// <summary>
        /// Indicates how far the line is drawn above the datum.
        /// The line is drawn slightly above the datum value, because
        /// the sample into which the line descends actually goes from
        /// that datum value onwards.
        /// </summary>
        public const int PIXEL_OFFSET_FROM_DATUM_LINE = 4;

        /// <summary>
        /// Uses the same SimpleGraphProperties object as both the graph-wide and the per-plot
        /// settings.
        /// </summary>
        public GraphRenderer(
            SimpleGraphProperties simpleGraphProperties,
            IGraphDataSource dataSource,
            Font font ) :
            this( simpleGraphProperties, simpleGraphProperties, dataSource, font )
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public GraphRenderer( IGraphProperties displayProperties, IPlotProperties plotProperties, IGraphDataSource dataSource, Font font )
        {
            // Fields must be set before CreateObjectRenderers runs, since the child renderers are
            // built from them.
            m_graphProperties = displayProperties;
            m_plotProperties = plotProperties;
            m_dataSource = dataSource;
            m_font = font;
            CreateObjectRenderers();
        }

        /// <summary>
        /// Gets the collection of graph object renders for this instance.
        /// </summary>
        public ReadOnlyCollection<IGraphObjectRenderer> ObjectRenderers
        {
            get
            {
                // Callers get a read-only view; the list itself can still be re-sorted by
                // DrawGraph, so order seen here may change after a draw.
                return m_objectRenderers.AsReadOnly();
            }
        }

        /// <summary>
        /// (Called internally.)  Adds the given object renderer to this collection.
        /// </summary>
        /// <param name="objectRenderer">The object renderer to add.</param>
        public void AddObjectRenderer( IGraphObjectRenderer objectRenderer )
        {
            m_objectRenderers.Add( objectRenderer );
        }

        /// <summary>
        /// (Called internally.)  Creates each child renderer.
        /// </summary>
        private void CreateObjectRenderers()
        {
            // Renderers are added here in creation order only; drawing order is decided later by
            // ZOrder in DrawGraph.
            AddObjectRenderer(
                new PlotLineRenderer(
                    m_graphProperties,
                    m_plotProperties,
                    m_dataSource ) );
            // Kept in a field as well as the list because DrawGraph must call CalculateAxesLabels
            // on it, and the grid line renderer is built from it.
            m_axesRenderer = new AxesRenderer( m_graphProperties, m_plotProperties, m_dataSource );
            AddObjectRenderer( m_axesRenderer );
            AddObjectRenderer(
                new GridLineRenderer(
                    m_graphProperties,
                    m_axesRenderer ) );
            // Graph-wide vertical markers are added before this plot's own vertical and horizontal
            // markers; each marker gets its own renderer.
            AddMarkers( m_graphProperties.AllPlotsVerticalMarkers );
            AddMarkers( m_plotProperties.PlotVerticalMarkers );
            AddMarkers( m_plotProperties.PlotHorizontalMarkers );
        }

        /// <summary>
        /// (Called internally.) Creates markers from the given collection of markers
        /// and adds them to the collection of object renderers.  Can deal with a null collection.
        /// </summary>
        /// <param name="markers">Collection of markers, can be null.</param>
        private void AddMarkers( ICollection<IGraphMarker> markers )
        {
            // A null collection adds nothing, so property sources may return null for "no
            // markers".
            if( markers != null )
                foreach( IGraphMarker marker in markers )
                    AddObjectRenderer( new MarkerRenderer( marker, m_graphProperties ) );
        }
        
        /// <summary>
        /// Gets the X pixel position value of the marker with respect to this renderer.
        /// </summary>
        /// <param name="marker">(Required) Indicates the marker whose position on the x axis is requested.</param>
        /// <returns>The X pixel coordinate of the given marker.</returns>
        internal int MarkerPosition( IGraphMarker marker )
        {
            // Don't allow call before drawing has occurred.
            if( m_plotArea == null )
                return int.MinValue;

            // Maps the marker position linearly across the plot width. Example: Left 10, Width
            // 200, range 0 to 100 with Interval 100, position 25 gives 10 + 200*25/100 = 60.
            return (int)( m_plotArea.Left + m_plotArea.Width *
                ( marker.Position - m_graphProperties.XAxisRange.Minimum ) / m_graphProperties.XAxisRange.Interval );
        }

        /// <summary>
        /// Inverse of MarkerPosition, rounded to the nearest sample and clamped into the X axis
        /// range. Needs a prior DrawGraph, since m_plotArea is only set there.
        /// </summary>
        internal int GetSampleNumberFromXPosition( int xPosition )
        {
            int sampleNumber;
            // Fraction of the plot width, cast to double first so integer division does not
            // truncate it to 0 or 1.
            double pixelDelta = (double)( xPosition - m_plotArea.Left ) / m_plotArea.Width;
            // Adding 0.5 before the int cast rounds to nearest for non-negative values. Example:
            // Minimum 0, Interval 99, fraction 0.5 gives 49.5 + 0.5 = 50.
            sampleNumber = (int)( m_graphProperties.XAxisRange.Minimum + m_graphProperties.XAxisRange.Interval * pixelDelta + 0.5 );
            // Positions left or right of the plot area clamp to the range minimum or maximum.
            return (int)Math.Min( m_graphProperties.XAxisRange.Maximum, Math.Max( m_graphProperties.XAxisRange.Minimum, sampleNumber ) );
        }

        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        /// <summary>
        /// Draws the graph images.
        /// </summary>
        /// <param name="graphics">The graphics object to use for drawing.</param>
        /// <param name="displayArea">The rectangle available to us to draw on.</param>
        public void DrawGraph( Graphics graphics, Rectangle displayArea )
        {
            // Autoscale runs before the validity check, so the Y range is updated even when
            // nothing is drawn.
            CalculateYAxisAutoScale();
            // The display rectangle is remembered for DrawAnnotation, which right-aligns against
            // its width.
            m_displayRectangle = displayArea;
            m_plotArea = displayArea;

            // Don't draw if there is nothing available to draw.
            if( !m_dataSource.IsValidDataSource )
                return;

            // Draw the background of the graph's display area.
            graphics.FillRectangle(
                new SolidBrush( m_graphProperties.ChartAreaColor ),
                m_plotArea );

            // Draw the annotation near the top of the graph.
            DrawAnnotation( graphics );

            // Reserve enough space for the annotation at the top of the chart.
            m_plotArea.Top += TextRenderer.MeasureText( "M", m_font ).Height;

            // Must leave at least 1 pixel of width and height; see MARGIN.
            m_plotArea.AddMargin( MARGIN );

            // Do some calculations to reserve margins for the axes labels.
            m_axesRenderer.CalculateAxesLabels( m_plotArea, m_font );

            // Fill in the background of the plot area with the desired color.
            graphics.FillRectangle(
                new SolidBrush( m_graphProperties.PlotAreaColor ),
                m_plotArea );

            // Sort all the renderers by increasing Z depth.
            m_objectRenderers.Sort( (object1,object2) => object1.ZOrder - object2.ZOrder );

            // Have each renderer draw itself.
            foreach( IGraphObjectRenderer objectRenderer in m_objectRenderers )
                objectRenderer.Draw( graphics, m_plotArea );
        }

        /// <summary>
        /// (Called internally from DrawGraph.)
        /// </summary>
        private void CalculateYAxisAutoScale()
        {
            // Do auto re-scale if desired.
            if( m_plotProperties.YAxisAutoScale )
                m_plotProperties.YAxisRange = new AxisRange(
                    m_dataSource.MinimumValue, m_dataSource.MaximumValue );
        }

        /// <summary>
        /// (Called from DrawGraph) Draws the annotation.
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawAnnotation( Graphics graphics )
        {
            // Right-aligned: the x position is the display width minus the measured text width,
            // drawn at the current top before space is reserved below it.
            String annotation = m_dataSource.Annotation;
            Brush brush = new SolidBrush( m_graphProperties.XAxisColor );
            int width = (int)( m_displayRectangle.Width - graphics.MeasureString( annotation, m_font ).Width );
            graphics.DrawString( annotation, m_font, brush, new Point( width, m_plotArea.Top ) );
        }

        private IGraphProperties m_graphProperties;
        private IPlotProperties m_plotProperties;
        private IGraphDataSource m_dataSource;
        private Font m_font;
        private Rectangle m_displayRectangle;

        /// <summary>
        /// The enclosing display area we will draw the plot inside.
        /// </summary>
        private Area m_plotArea;

        /// <summary>
        /// The axes renderer, kept for calculating the axes labels.
        /// </summary>
        private AxesRenderer m_axesRenderer;

        /// <summary>
        /// The list of available object renderers.
        /// </summary>
        private List<IGraphObjectRenderer> m_objectRenderers = new List<IGraphObjectRenderer>();

        /// <summary>
        /// Creates a margin inside the plotArea.
        /// Margin must be small enough for the drawn area to be 1 pixel wide
        /// at minimum, otherwise an exception will be thrown.
        /// </summary>
        private const int MARGIN = 2;
    }
}
