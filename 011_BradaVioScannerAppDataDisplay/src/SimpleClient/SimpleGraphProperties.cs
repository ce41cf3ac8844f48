/*
 * Supplies default graph and plot settings: fixed colors, no markers, empty labels, and a mutable
 * X range, Y range and auto-scale flag that raise PropertyChanged when they change. Several
 * per-axis or per-area properties read one shared property. OnPropertyChanged maps a change to a
 * shared name onto the names derived from it. When auto-scale is on and a source has been attached
 * through SetAutoScaleSource, the Y range reflects that source's current minimum and maximum
 * instead of the stored range.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using BradaVio.ScannerApp.DataDisplay.Graphing;
using DortaTro.Interfaces.ScannerDisplay.DataDisplay;

namespace BradaVio.ScannerApp.DataDisplay.SimpleClient
{
	public class SimpleGraphProperties: IGraphProperties, IPlotProperties, INotifyPropertyChanged
	{
		AxisRange m_xAxisRange = new AxisRange( 0, 99 );
		AxisRange m_yAxisRange = new AxisRange( 0, 100 );
		bool m_autoScale = true;
		/// <summary>
		/// Read only by the YAxisRange getter, and only while m_autoScale is true. Null leaves the
		/// stored range in use.
		/// </summary>
		IGraphDataSource m_attachedAutoScaleSource;

		public void SetAutoScaleSource( IGraphDataSource dataSource )
		{
			m_attachedAutoScaleSource = dataSource;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged( string propertyName )
		{
			// With no subscribers, nothing is forwarded or raised.
			if( PropertyChanged != null )
				switch( propertyName )
				{
					// A shared name is never raised itself. The method recurses once for each
					// derived name, which lands in the default branch, so listeners see
					// ChartAreaColor and PlotAreaColor instead of BackgroundColor.
					case "BackgroundColor":
						OnPropertyChanged( "ChartAreaColor" );
						OnPropertyChanged( "PlotAreaColor" );
						break;
					case "AxesColor":
						OnPropertyChanged( "XAxisColor" );
						OnPropertyChanged( "YAxisColor" );
						break;
					case "ShowGridLines":
						OnPropertyChanged( "ShowXAxisGridLines" );
						OnPropertyChanged( "ShowYAxisGridLines" );
						break;
					case "GridLineColor":
						OnPropertyChanged( "XAxisGridLineColor" );
						OnPropertyChanged( "YAxisGridLineColor" );
						break;
					default:
						PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
						break;
				}
		}

		public virtual Color ChartAreaColor { get { return BackgroundColor; } }

		public virtual Color PlotAreaColor { get { return BackgroundColor; } }

		public virtual Color XAxisColor { get { return AxesColor; } }
		public virtual String XAxisLabel { get { return String.Empty; } }
		public virtual bool ShowXAxisGridLines { get { return ShowGridLines; } }
		public virtual Color XAxisGridLineColor { get { return GridLineColor; } }
		public virtual Color YAxisColor { get { return AxesColor; } }
		public virtual String YAxisLabel { get { return String.Empty; } }
		public virtual bool ShowYAxisGridLines { get { return ShowGridLines; } }
		public virtual Color YAxisGridLineColor { get { return GridLineColor; } }
		public virtual int ZOrder { get { return 1000; } }

		/// <summary>
		/// We return null here since there are no markers by default.
		/// </summary>
		public virtual System.Collections.Generic.ICollection<IGraphMarker> AllPlotsVerticalMarkers { get { return null; } }
		/// <summary>
		/// GraphRenderer.AddMarkers skips null collections, so these defaults create no marker
		/// renderers.
		/// </summary>
		public virtual System.Collections.Generic.ICollection<IGraphMarker> PlotVerticalMarkers { get { return null; } }
		public virtual Color PlotColor { get { return Color.Blue; } }
		public virtual System.Collections.Generic.ICollection<IGraphMarker> PlotHorizontalMarkers { get { return null; } }
		public virtual Color BackgroundColor { get { return Color.White; } }
		public virtual Color AxesColor { get { return Color.Black; } }
		public virtual bool ShowGridLines { get { return false; } }
		public virtual Color GridLineColor { get { return Color.LightGray; } }
		public virtual bool ShowXAxisValues { get { return true; } }
		public virtual bool ShowYAxisValues { get { return true; } }
		public virtual ICollection<IGraphMarker> GraphMarkers { get { return null; } }
		public virtual ICollection<IGraphMarker> PlotMarkers { get { return null; } }

		/// <summary>
		/// Gets the number of samples of data to display on the X axis.
		/// </summary>
		public virtual AxisRange XAxisRange
		{
			get { return m_xAxisRange; }
			set
			{
				// Only a range that compares unequal to the stored one is stored and announced.
				if( m_xAxisRange != value )
				{
					m_xAxisRange = value;
					OnPropertyChanged( "XAxisRange" );
				}
			}
		}

		/// <summary>
		/// Gets the minimum & maximum range of values on the Y-axis; this is a mechanism to set the
		/// visual on-screen resolution for a graph, and does not affect the actual data.
		/// </summary>
		public virtual AxisRange YAxisRange
		{
			get
			{
				// Each read builds a fresh range from the source, and m_yAxisRange is ignored. A
				// value set while this holds only shows once auto-scale is turned off or no source
				// is attached.
				if( m_autoScale && m_attachedAutoScaleSource != null )
					return new AxisRange( m_attachedAutoScaleSource.MinimumValue, m_attachedAutoScaleSource.MaximumValue );

				return m_yAxisRange;
			}
			set
			{
				// GraphRenderer.CalculateYAxisAutoScale writes here on every draw while auto-scale
				// is on, so this setter runs once per draw.
				if( m_yAxisRange != value )
				{
					m_yAxisRange = value;
					OnPropertyChanged( "YAxisRange" );
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the YAxis Range is automatically
		/// recalculated for new data sets.
		/// </summary>
		public virtual bool YAxisAutoScale
		{
			get { return m_autoScale; }
			set
			{
				if( m_autoScale != value )
				{
					// Turning auto-scale off makes the getter fall back to the last stored range.
					m_autoScale = value;
					OnPropertyChanged( "YAxisAutoScale" );
				}
			}
		}
	}
}
