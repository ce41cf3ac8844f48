using DortaTro.Interfaces.Host;

namespace DortaTro.Interfaces.IntelligentDiagnostics.OneSearchPlus
{
	/// <summary>
	/// Opens OneSearchPlus views from CodeView cards and clears the stored login.
	/// </summary>
	public interface IOneSearchPlusFeatureService
	{
		/// <summary>
		/// Handles clicks on an One SearchPlus card on the CodeView page
		/// and opens the required view, e.g. the view that is used to select the vehicle
		/// after the user says he wants to vtech / pro demand data.
		/// </summary>
		/// <param name="theCodeNumber">the code number controlling the vtech /prodemand search</param>
		/// <param name="cardType">the card type to navigate to</param>
		void HandleOneSearchPlusCardClick(string theCodeNumber, OneSearchPlusCardType cardType);

		/// <summary>
		/// invalidates any stored credentials for the OneSearchPlus query data
		/// </summary>
		void ClearOneSearchPlusLoginCredentials();
	}
}
