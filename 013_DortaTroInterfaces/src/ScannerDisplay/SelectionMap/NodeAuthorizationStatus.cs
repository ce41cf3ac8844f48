namespace DortaTro.Interfaces.ScannerDisplay.SelectionMap
{
	/// <summary>
	/// ValidEnabled - show it, ValidDisabled - show but disable it, Invalid - don't show it at all
	/// </summary>
	public enum NodeAuthorizationStatus
	{
		/// <summary>
		/// Zero is the default, so an unset status hides the node.
		/// </summary>
		Invalid = 0,
		ValidDisabled = 1,
		ValidEnabled = 2
	}
}
