/*
 * Maps a marker's position to a pixel and draws one line across the plot area: a vertical marker
 * uses the graph's X range, a horizontal one the Y range of the graph properties, which must also
 * implement IPlotProperties or nothing is drawn.
 */
using System.Drawing;

namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	/// <summary>
	/// Draws one marker line across the plot area while the marker is visible and in range.
	/// </summary>
	internal class MarkerRenderer : IGraphObjectRenderer
	{
		public MarkerRenderer( IGraphMarker marker, IGraphProperties graphProperties )
		{
			m_marker = marker;
			m_graphProperties = graphProperties;
		}

		public int ZOrder { get { return m_marker.ZOrder; } }

		public void Draw( Graphics graphics, Rectangle plotArea )
		{
			if( !m_marker.Visible )
				return;

			// The pen taken from DisplayPen is disposed after each draw.
			using( Pen pen = m_marker.DisplayPen )
			{
				if( m_marker.Orientation == MarkerOrientation.Vertical )
				{
					AxisRange range = m_graphProperties.XAxisRange;
					if( m_marker.Position < range.Minimum || m_marker.Position > range.Maximum )
						return;
					// Positions equal to either bound are still drawn. Example: Minimum 0,
					// Interval 100, Left 10, Width 200 and position 25 give x = 10 + 200 * 25 /
					// 100 = 60; the int cast drops any fraction.
					int x = (int)( plotArea.Left + plotArea.Width * ( m_marker.Position - range.Minimum ) / range.Interval );
					graphics.DrawLine( pen, x, plotArea.Top, x, plotArea.Bottom );
				}
				else
				{
					IPlotProperties plotProperties = m_graphProperties as IPlotProperties;
					if( plotProperties == null )
						return;
					AxisRange range = plotProperties.YAxisRange;
					if( m_marker.Position < range.Minimum || m_marker.Position > range.Maximum )
						return;
					int y = (int)( plotArea.Bottom - plotArea.Height * ( m_marker.Position - range.Minimum ) / range.Interval );
					graphics.DrawLine( pen, plotArea.Left, y, plotArea.Right, y );
				}
			}
		}

		private IGraphMarker m_marker;
		private IGraphProperties m_graphProperties;
	}
}
