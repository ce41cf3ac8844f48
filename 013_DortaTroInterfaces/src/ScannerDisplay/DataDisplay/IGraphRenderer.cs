using System.Drawing;

namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	/// <summary>
	/// Defines whatever is required of any graph renderer implementations
	/// </summary>
	public interface IGraphRenderer
	{
		/// <summary>
		/// Graph title, if needed by whatever environment it's drawn in
		/// </summary>
		string GraphTitle { get; }

		/// <summary>
		/// Draws the contained graph into the passed in graphics area
		/// </summary>
		void DrawGraph(Graphics graphics, Rectangle displayArea, bool showAnnotation);
	}
}
