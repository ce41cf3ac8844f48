using System.Drawing;

namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	/// <summary>
	/// One layer of a graph; GraphRenderer draws the layers by increasing ZOrder.
	/// </summary>
	public interface IGraphObjectRenderer
	{
		int ZOrder { get; }
		void Draw( Graphics graphics, Rectangle plotArea );
	}
}
