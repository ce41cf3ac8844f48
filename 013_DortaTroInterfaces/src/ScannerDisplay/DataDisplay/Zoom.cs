/*
 * Zoom direction; Out is zero, so it is the default value.
 */
namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	public enum Zoom
	{
		Out = 0,
		In = 1
	}
}
