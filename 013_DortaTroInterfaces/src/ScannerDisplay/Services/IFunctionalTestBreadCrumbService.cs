namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	/// <summary>
	/// A service that determines which bread crumbs to display for the functional test page.
	/// Depending on the current vehicle bread crumb will be displayed.
	/// </summary>
	public interface IFunctionalTestBreadCrumbService
	{
		/// <summary>
        /// This will return the relevant locations within the currently selected system that the functional test data proceeds from
		/// </summary>
		/// <returns>
		/// Full Vehicle navigation location(s)
		/// </returns>
		string GetBreadCrumb();
	}
}
