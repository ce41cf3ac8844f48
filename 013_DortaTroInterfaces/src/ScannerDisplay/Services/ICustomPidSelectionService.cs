namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	/// <summary>
	/// A Service that will do the work of refreshing all selected pids in dataDisplayView after custom pid selection is complete, not required when saving custom list.
	/// </summary>
	public interface ICustomPidSelectionService
	{
		/// <summary>
		/// Refreshes the selected PIDs in the list view.
		/// </summary>
		void RefreshDataDisplayInListView();
		void RefreshDataDisplayInGraphView();
		/// <summary>
		/// Leaves the selection view without refreshing.
		/// </summary>
		void CancelCustomPidSelectionView();
	}
}
