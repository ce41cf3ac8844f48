/*
 * Draws full-height lines at the X tick positions and full-width lines at the Y tick positions
 * that the shared AxesRenderer computed, each set only while its grid flag is on. The marks come
 * from the last CalculateAxesLabels call, so that call must run before Draw; ZOrder 500 puts the
 * grid beneath the axes at 1500 and the plot line at 2000.
 */
using System.Drawing;

namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	/// <summary>
	/// Draws grid lines through the axes renderer's tick marks, beneath everything else.
	/// </summary>
	internal class GridLineRenderer : IGraphObjectRenderer
	{
		public GridLineRenderer( IGraphProperties graphProperties, AxesRenderer axesRenderer )
		{
			m_graphProperties = graphProperties;
			m_axesRenderer = axesRenderer;
		}

		public int ZOrder { get { return 500; } }

		public void Draw( Graphics graphics, Rectangle plotArea )
		{
			if( m_graphProperties.ShowXAxisGridLines )
				using( Pen pen = new Pen( m_graphProperties.XAxisGridLineColor ) )
					foreach( AxisMark mark in m_axesRenderer.XAxisMarks )
						graphics.DrawLine( pen, mark.X, plotArea.Top, mark.X, plotArea.Bottom );

			if( m_graphProperties.ShowYAxisGridLines )
				using( Pen pen = new Pen( m_graphProperties.YAxisGridLineColor ) )
					foreach( AxisMark mark in m_axesRenderer.YAxisMarks )
						graphics.DrawLine( pen, plotArea.Left, mark.Y, plotArea.Right, mark.Y );
		}

		private IGraphProperties m_graphProperties;
		private AxesRenderer m_axesRenderer;
	}
}
