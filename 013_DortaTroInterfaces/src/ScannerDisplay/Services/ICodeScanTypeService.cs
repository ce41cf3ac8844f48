namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	/// <summary>
	/// Stores the current ScanType (BeforeFix or AfterFix)
	/// </summary>
	public interface ICodeScanTypeService
	{
		/// <summary>
		/// The current scan type can be set and read by any consumer.
		/// </summary>
		CodeScanType CodeScanType { get; set; }
	}
}
