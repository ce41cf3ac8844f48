namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	/// <summary>
	/// This interface allows the user interface to switch between the different views available to the system
	/// </summary>
	public interface IScannerSwitchViewService
	{
		/// <summary>
		/// The view shown now, PreviousViewType keeps the one before.
		/// </summary>
		ScannerViewType CurrentViewType { get; }
		ScannerViewType PreviousViewType { get; }
		/// <summary>
		/// Switches views and updates CurrentViewType and PreviousViewType.
		/// </summary>
		void SwitchView(ScannerViewType scannerViewType);
	}
}
