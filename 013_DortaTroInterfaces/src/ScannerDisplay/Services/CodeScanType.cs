namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	/// <summary>
	/// Defines whether to do a BeforeFix scan or AfterFix scan
	/// </summary>
	public enum CodeScanType
	{
		/// <summary>
		/// Zero is the default, so an unset scan type is BeforeFix.
		/// </summary>
		BeforeFix = 0,
		AfterFix = 1
	}
}
