/*
 * Supplies fixed default appearance settings for a graph, plus settable X and Y axis ranges and a
 * Y auto-scale flag. The per-axis colors and grid settings read a few shared virtual properties,
 * so overriding BackgroundColor, AxesColor, ShowGridLines or GridLineColor changes both axes at
 * once. When auto-scale is on and a data source has been attached with SetAutoScaleSource, the Y
 * range comes from that source's minimum and maximum on each read. Change notifications go through
 * FirePropertyChanged, which expands a shared name into the per-axis names.
 */
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;

namespace BradaVio.Graphs.SimpleClient
{
	public class SimpleGraphProperties : IGraphProperties, IPlotProperties, INotifyPropertyChanged
	{
		private IGraphDataSource m_attachedAutoScaleSource;
		/// <summary>
		/// Passing null detaches the source, so YAxisRange falls back to the stored range;
		/// attaching or detaching raises no change event.
		/// </summary>
		public void SetAutoScaleSource(IGraphDataSource dataSource)
		{
			m_attachedAutoScaleSource = dataSource;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void FirePropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				// A shared name is expanded recursively into its two derived names, and the shared
				// name itself is not raised; for example, "AxesColor" yields "XAxisColor" and then
				// "YAxisColor".
				switch (propertyName)
				{
					case "BackgroundColor":
						FirePropertyChanged("ChartAreaColor");
						FirePropertyChanged("PlotAreaColor");
						return;
					case "AxesColor":
						FirePropertyChanged("XAxisColor");
						FirePropertyChanged("YAxisColor");
						return;
					case "ShowGridLines":
						FirePropertyChanged("ShowXAxisGridLines");
						FirePropertyChanged("ShowYAxisGridLines");
						return;
					case "GridLineColor":
						FirePropertyChanged("XAxisGridLineColor");
						FirePropertyChanged("YAxisGridLineColor");
						return;
				}
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#region IGraphProperties implementation
		public virtual Color ChartAreaColor { get { return this.BackgroundColor; } }
		public virtual Color PlotAreaColor { get { return this.BackgroundColor; } }
		public virtual Color XAxisColor { get { return this.AxesColor; } }
		public virtual string XAxisLabel { get { return string.Empty; } }
		public virtual bool ShowXAxisGridLines { get { return this.ShowGridLines; } }
		public virtual Color XAxisGridLineColor { get { return this.GridLineColor; } }
		public virtual Color YAxisColor { get { return this.AxesColor; } }
		public virtual string YAxisLabel { get { return string.Empty; } }
		public virtual bool ShowYAxisGridLines { get { return this.ShowGridLines; } }
		public virtual Color YAxisGridLineColor { get { return this.GridLineColor; } }
		public virtual int ZOrder { get { return 1000; } }
		#endregion

		#region IPlotProperties implementation
		public virtual bool ShowXAxisValues { get { return true; } }
		public virtual bool ShowYAxisValues { get { return true; } }
		/// <summary>
		/// Both marker collections return null, not an empty collection.
		/// </summary>
		public virtual ICollection<IGraphMarker> GraphMarkers { get { return null; } }
		public virtual ICollection<IGraphMarker> PlotMarkers { get { return null; } }
		public virtual Color PlotColor { get { return Color.Blue; } }
		public virtual Color BackgroundColor { get { return Color.White; } }
		public virtual Color AxesColor { get { return Color.Black ; } }
		public virtual bool ShowGridLines { get { return false; } }
		public virtual Color GridLineColor { get { return Color.LightGray; } }
		
		private AxisRange m_xAxisRange = new AxisRange(0,99);
		public virtual AxisRange XAxisRange
		{
			get { return m_xAxisRange; }
			set
			{
				if (m_xAxisRange != value)
				{
					m_xAxisRange = value;
					this.FirePropertyChanged("XAxisRange");
				}
			}
		}
		
		private bool m_autoScale = true;
		public virtual bool YAxisAutoScale
		{
			get { return m_autoScale; }
			set
			{
				if (m_autoScale != value)
				{
					m_autoScale = value;
					this.FirePropertyChanged("YAxisAutoScale");
				}
			}
		}
		
		private AxisRange m_yAxisRange = new AxisRange(0,100);
		public virtual AxisRange YAxisRange
		{
			get
			{
				// The auto-scaled range is rebuilt from the source on each read; m_yAxisRange is
				// used only when auto-scale is off or no source is attached.
				if (m_autoScale && m_attachedAutoScaleSource != null)
					return new AxisRange(m_attachedAutoScaleSource.MinimumValue, m_attachedAutoScaleSource.MaximumValue);
				
				return m_yAxisRange;
			}
			set
			{
				// The setter compares against the stored range, not the auto-scaled one, so
				// setting it during auto-scale raises an event without changing what the getter
				// returns.
				if (m_yAxisRange != value)
				{
					m_yAxisRange = value;
					this.FirePropertyChanged("YAxisRange");
				}
			}
		}
		#endregion
	}
}
