/*
 * Colours, axis labels and grid-line switches for a whole graph, together with the X range and the
 * vertical markers that every plot in it shares.
 */
using System.Collections.Generic;
using System.Drawing;

namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	/// <summary>
	/// Settings of a whole graph.
	/// </summary>
	public interface IGraphProperties
	{
		Color ChartAreaColor { get; }
		Color PlotAreaColor { get; }
		Color XAxisColor { get; }
		string XAxisLabel { get; }
		bool ShowXAxisGridLines { get; }
		Color XAxisGridLineColor { get; }
		Color YAxisColor { get; }
		string YAxisLabel { get; }
		bool ShowYAxisGridLines { get; }
		Color YAxisGridLineColor { get; }
		int ZOrder { get; }
		ICollection<IGraphMarker> AllPlotsVerticalMarkers { get; }
		/// <summary>
		/// Read by the axes, plot line and marker renderers to map sample numbers to x pixels.
		/// </summary>
		AxisRange XAxisRange { get; set; }
	}
}
