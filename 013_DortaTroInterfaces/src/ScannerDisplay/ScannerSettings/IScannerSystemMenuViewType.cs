namespace DortaTro.Interfaces.ScannerDisplay.ScannerSettings
{
	/// <summary>
	/// Interface to expose whether we are categorized or not
	/// </summary>
	public interface IScannerSystemMenuViewType
	{
		/// <summary>
		/// True when the system menu is shown in categories.
		/// </summary>
		bool IsCategorizedSystemMenu { get; set; }
	}
}
