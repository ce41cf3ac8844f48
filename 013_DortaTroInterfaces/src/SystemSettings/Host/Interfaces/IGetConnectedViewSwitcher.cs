namespace DortaTro.Interfaces.SystemSettings.Host.Interfaces
{
	/// <summary>
	/// This interface allows the user interface to switch between the Peripheral Status View and Peripheral Dashboard Views
	/// </summary>
	public interface IGetConnectedViewSwitcher
	{
		/// <summary>
		/// Opens the get connected view, CloseGetConnectedView closes it.
		/// </summary>
		void ShowGetConnectedView();
		void CloseGetConnectedView();
	}
}
