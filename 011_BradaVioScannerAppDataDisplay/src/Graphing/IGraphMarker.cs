using System.ComponentModel;
using System.Drawing;

namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	/// <summary>
	/// A line drawn across a graph at a position.
	/// </summary>
	public interface IGraphMarker : INotifyPropertyChanged
	{
		MarkerOrientation Orientation { get; }
		bool Visible { get; set; }
		double Position { get; set; }
		bool Draggable { get; set; }
		bool MovesOnClick { get; set; }
		Pen DisplayPen { get; }
		int ZOrder { get; }
		string Name { get; }
	}
}
