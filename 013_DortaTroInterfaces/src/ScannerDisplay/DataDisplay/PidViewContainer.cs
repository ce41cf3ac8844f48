namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	/// <summary>
	/// Indicates either left or right side of data display view
	/// </summary>
	public enum PidViewContainer
	{
		/// <summary>
		/// Zero is the default, so it means no side was found.
		/// </summary>
		NotFound = 0,
		LeftSide = 1,
		RightSide = 2
	}
}
