/*
 * Horizontal text alignment taken by IPrintElement.AddText; Left is zero, the default.
 */
namespace DortaTro.Interfaces.ScannerDisplay.Printing
{
	public enum Alignment
	{
		Left = 0,
		Right = 1,
		Center = 2
	}
}
