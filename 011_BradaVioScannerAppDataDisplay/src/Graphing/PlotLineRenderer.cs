/*
 * Reads the samples whose whole sample numbers lie inside the X range in one buffer fill, maps
 * each to a pixel through the X and Y ranges, and draws each run of consecutive non-NaN samples as
 * its own polyline, clipped to the plot area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DortaTro.Interfaces.ScannerDisplay.DataDisplay;

namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	/// <summary>
	/// Draws the samples inside the X axis range as a line; missing (NaN) samples break it.
	/// </summary>
	internal class PlotLineRenderer : IGraphObjectRenderer
	{
		public PlotLineRenderer( IGraphProperties graphProperties, IPlotProperties plotProperties, IGraphDataSource dataSource )
		{
			m_graphProperties = graphProperties;
			m_plotProperties = plotProperties;
			m_dataSource = dataSource;
		}

		public int ZOrder { get { return 2000; } }

		public void Draw( Graphics graphics, Rectangle plotArea )
		{
			AxisRange xRange = m_graphProperties.XAxisRange;
			AxisRange yRange = m_plotProperties.YAxisRange;
			// Example: an X range of 2.5 to 10.2 with 8 samples gives first 3 and last 7, so a
			// buffer of 5.
			int first = Math.Max( 0, (int)Math.Ceiling( xRange.Minimum ) );
			int last = Math.Min( m_dataSource.SampleCount - 1, (int)Math.Floor( xRange.Maximum ) );
			if( last < first || plotArea.Width <= 0 || plotArea.Height <= 0 )
				return;

			double[] buffer = new double[last - first + 1];
			m_dataSource.FillBufferWithSampleRange( first, last, buffer, 0 );

			Region oldClip = graphics.Clip;
			graphics.SetClip( plotArea );
			using( Pen pen = new Pen( m_plotProperties.PlotColor ) )
			{
				List<PointF> line = new List<PointF>();
				// The extra pass at i == buffer.Length flushes the last run, just as a NaN does.
				for( int i = 0; i <= buffer.Length; i++ )
				{
					if( i == buffer.Length || double.IsNaN( buffer[i] ) )
					{
						DrawLine( graphics, pen, line );
						line.Clear();
						continue;
					}
					float x = (float)( plotArea.Left + plotArea.Width * ( first + i - xRange.Minimum ) / xRange.Interval );
					float y = (float)( plotArea.Bottom - plotArea.Height * ( buffer[i] - yRange.Minimum ) / yRange.Interval );
					// y is clamped to plus or minus 10000 so values far outside the Y range keep
					// GDI+ coordinates bounded; the clip hides the overshoot.
					line.Add( new PointF( x, Math.Max( -10000f, Math.Min( 10000f, y ) ) ) );
				}
			}
			graphics.Clip = oldClip;
		}

		private static void DrawLine( Graphics graphics, Pen pen, List<PointF> line )
		{
			// A lone sample between gaps is drawn as a 2-pixel square, since DrawLines needs at
			// least two points.
			if( line.Count == 1 )
				graphics.DrawRectangle( pen, line[0].X - 1, line[0].Y - 1, 2, 2 );
			else if( line.Count > 1 )
				graphics.DrawLines( pen, line.ToArray() );
		}

		private IGraphProperties m_graphProperties;
		private IPlotProperties m_plotProperties;
		private IGraphDataSource m_dataSource;
	}
}
