using System.Collections.Generic;
using System.Drawing;

namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	/// <summary>
	/// Settings of one plot line in a graph.
	/// </summary>
	public interface IPlotProperties
	{
		ICollection<IGraphMarker> PlotVerticalMarkers { get; }
		ICollection<IGraphMarker> PlotHorizontalMarkers { get; }
		Color PlotColor { get; }
		bool ShowXAxisValues { get; }
		bool ShowYAxisValues { get; }
		AxisRange YAxisRange { get; set; }
		bool YAxisAutoScale { get; set; }
	}
}
