/*
 * Builds a printable element from text, graphs, lines, shop details, system summaries and images,
 * then measures its height and width, wraps it and draws it within the given page bounds. Each
 * step takes the Graphics object and page rectangle, so measuring and drawing use the same
 * surface.
 */
using System.Collections.Generic;
using System.Drawing;
using DortaTro.Interfaces.ScannerBridge.Codes;
using DortaTro.Interfaces.ScannerDisplay.DataDisplay;
using DortaTro.Interfaces.ShopInformation;

namespace DortaTro.Interfaces.ScannerDisplay.Printing
{
	public interface IPrintElement
	{
		void AddText(string text);
		void AddText(string text, Alignment alignment);
		void AddText(string text, Alignment alignment, bool newLine);
		void AddGraphRender(IGraphRenderer graphRenderer);
		void AddBlankLine();
		void AddHorizontalLine(float lineWidth);
		void AddShopInformation(IShopInformation shopinformation);
		void AddSystemSummary(IEnumerable<ISystemSummaryInfo> systemSummary);
		void AddImage(Bitmap image);
		float CalculateHeight(Graphics graphics, Rectangle pageBounds);
		float CalculateWidth(Graphics graphics, Rectangle pageBounds);
		void Wrap(Graphics graphics, Rectangle pageBounds);
		/// <summary>
		/// Draws from a vertical position using start and item indexes and returns a
		/// PrintElementState describing the outcome to the caller.
		/// </summary>
		PrintElementState Draw(float yPos, Graphics graphics, Rectangle pageBounds, int startIndex, int itemIndex);
		void DrawFooter(float yPos, Graphics graphics, Rectangle pageBounds);
	}
}
