using System.ComponentModel;
using System.Drawing;

namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	/// <summary>
	/// Serves marker colours by marker name and raises "Color:" plus the name when one changes.
	/// </summary>
	public interface IMarkerColorProvider : INotifyPropertyChanged
	{
		Color GetMarkerColor( string markerName );
	}
}
