namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	/// <summary>
	/// A vertical marker stands at a sample number, a horizontal one at a value.
	/// </summary>
	public enum MarkerOrientation
	{
		Vertical,
		Horizontal
	}
}
