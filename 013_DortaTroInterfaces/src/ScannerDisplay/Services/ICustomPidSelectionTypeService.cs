namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	/// <summary>
	/// A Service that will help determine the CustomPidSelectionType - DataDisplay or FunctionalTestDataDisplay
	/// </summary>
	public interface ICustomPidSelectionTypeService
	{
		/// <summary>
		/// Which display the custom PID selection is for.
		/// </summary>
		CustomPidSelectionType CustomPidSelectionType { get; }
	}
}
