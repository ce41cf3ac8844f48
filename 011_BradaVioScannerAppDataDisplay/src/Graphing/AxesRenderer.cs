using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DortaTro.Interfaces.ScannerDisplay.DataDisplay;

namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	/// <summary>
	/// Draws the X and Y axes with their value labels, after reserving room for the labels.
	/// </summary>
	internal class AxesRenderer : IGraphObjectRenderer
	{
		/// <summary>
		/// Number of intervals each axis is divided into by its tick marks.
		/// </summary>
		private const int TICK_INTERVALS = 4;
		private const int TICK_LENGTH = 3;

		public AxesRenderer( IGraphProperties graphProperties, IPlotProperties plotProperties, IGraphDataSource dataSource )
		{
			m_graphProperties = graphProperties;
			m_plotProperties = plotProperties;
			m_dataSource = dataSource;
		}

		public int ZOrder { get { return 1500; } }

		internal List<AxisMark> XAxisMarks { get { return m_xAxisMarks; } }
		internal List<AxisMark> YAxisMarks { get { return m_yAxisMarks; } }

		/// <summary>
		/// Shrinks plotArea to leave room for the Y labels on the left and the X labels below,
		/// then places the tick marks in what is left.
		/// </summary>
		public void CalculateAxesLabels( Area plotArea, Font font )
		{
			m_font = font;
			AxisRange xRange = m_graphProperties.XAxisRange;
			AxisRange yRange = m_plotProperties.YAxisRange;
			int labelHeight = TextRenderer.MeasureText( "0", font ).Height;

			if( m_plotProperties.ShowXAxisValues )
				plotArea.Bottom -= labelHeight + TICK_LENGTH;

			// Fewer Y ticks on short graphs, so their labels never overlap.
			int yIntervals = Math.Max( 1, Math.Min( TICK_INTERVALS, plotArea.Height / ( labelHeight + 2 ) ) );
			List<string> yTexts = new List<string>();
			int labelWidth = 0;
			for( int i = 0; i <= yIntervals; i++ )
			{
				string text = m_plotProperties.ShowYAxisValues
					? m_dataSource.GetFormattedAxisValue( yRange.Minimum + yRange.Interval * i / yIntervals )
					: string.Empty;
				yTexts.Add( text );
				labelWidth = Math.Max( labelWidth, TextRenderer.MeasureText( text, font ).Width );
			}
			plotArea.Left += labelWidth + TICK_LENGTH;

			m_xAxisMarks.Clear();
			m_yAxisMarks.Clear();
			for( int i = 0; i <= TICK_INTERVALS; i++ )
			{
				// Each tick stands at the whole sample number it is labelled with.
				double sample = Math.Round( xRange.Minimum + xRange.Interval * i / TICK_INTERVALS );
				int x = (int)Math.Round( plotArea.Left + plotArea.Width * ( sample - xRange.Minimum ) / xRange.Interval );
				m_xAxisMarks.Add( new AxisMark( x, plotArea.Bottom,
					m_plotProperties.ShowXAxisValues ? sample.ToString() : string.Empty ) );
			}
			for( int i = 0; i <= yIntervals; i++ )
			{
				int y = plotArea.Bottom - plotArea.Height * i / yIntervals;
				m_yAxisMarks.Add( new AxisMark( plotArea.Left, y, yTexts[i] ) );
			}
		}

		public void Draw( Graphics graphics, Rectangle plotArea )
		{
			using( Pen xPen = new Pen( m_graphProperties.XAxisColor ) )
			using( Pen yPen = new Pen( m_graphProperties.YAxisColor ) )
			using( Brush xBrush = new SolidBrush( m_graphProperties.XAxisColor ) )
			using( Brush yBrush = new SolidBrush( m_graphProperties.YAxisColor ) )
			{
				graphics.DrawLine( xPen, plotArea.Left, plotArea.Bottom, plotArea.Right, plotArea.Bottom );
				graphics.DrawLine( yPen, plotArea.Left, plotArea.Top, plotArea.Left, plotArea.Bottom );

				foreach( AxisMark mark in m_xAxisMarks )
				{
					graphics.DrawLine( xPen, mark.X, mark.Y, mark.X, mark.Y + TICK_LENGTH );
					SizeF size = graphics.MeasureString( mark.Text, m_font );
					float x = Math.Min( Math.Max( mark.X - size.Width / 2, plotArea.Left ), plotArea.Right - size.Width );
					graphics.DrawString( mark.Text, m_font, xBrush, x, mark.Y + TICK_LENGTH );
				}

				foreach( AxisMark mark in m_yAxisMarks )
				{
					graphics.DrawLine( yPen, mark.X - TICK_LENGTH, mark.Y, mark.X, mark.Y );
					SizeF size = graphics.MeasureString( mark.Text, m_font );
					float y = Math.Min( Math.Max( mark.Y - size.Height / 2, plotArea.Top ), plotArea.Bottom - size.Height / 2 );
					graphics.DrawString( mark.Text, m_font, yBrush, mark.X - TICK_LENGTH - size.Width, y );
				}
			}
		}

		private IGraphProperties m_graphProperties;
		private IPlotProperties m_plotProperties;
		private IGraphDataSource m_dataSource;
		private Font m_font;
		private List<AxisMark> m_xAxisMarks = new List<AxisMark>();
		private List<AxisMark> m_yAxisMarks = new List<AxisMark>();
	}
}
