using System;

namespace DortaTro.Interfaces.VehicleAttributeSelection
{
	/// <summary>
	/// Represents possible user actions to closing the VIN entry view
	/// </summary>
	public enum VinEntryModalChoice
	{
		/// <summary>
		/// User clicked Ok or enter button
		/// </summary>
		Continue,

		/// <summary>
		/// User pressed Clear or clicked Back button
		/// </summary>
		Cancel
	}

	/// <summary>
	/// Represents functionality that can be consumed from other modules to display a VIN entry view, and subsequently
	/// return the entered value from that view.  Additionally, a service user can subscribe to a service event to know
	/// when a VIN scan has been completed.
	/// 
	/// How the backend implementation of this service works is up to the implementation.  This interface hide this for
	/// consuming modules.
	/// 
	/// This service was created primarily to support vehicle selection/navigation of the system, during which time a VIN
	/// may need/want to be entered.  It was also created so a service consumer could display the view itself, and set the
	/// default VIN value to be displayed on the VIN entry view, all without a reference a scanner value, or any backing
	/// service for that matter.
	/// </summary>
	public interface IVinEntryService
	{
		/// <summary>
		/// Fires when the VinEntry has completed through whatever means was specified in the CloseVinEntryView method
		/// </summary>
		event EventHandler<VinEntryCompleteEventArgs> VinEntryCompleted;

		/// <summary>
		/// VIN value that the user has entered in the view.
		/// </summary>
		string Vin { get; }


        /// <summary>
        /// Returns a value indicating whether the VIN being provided had been scanned (or not).
        /// </summary>
		bool IsScannedVin { get; }

		/// <summary>
		/// This will display the VinEntry view
		/// </summary>
		/// <param name="vinToBeDisplayed">The VIN value to be displayed in the VinEntry view</param>
		void ShowVinEntryView(string vinToBeDisplayed);

        /// <summary>
        /// Closes the VinEntry view
        /// </summary>
        /// <param name="vin">The vin to use, if null or empty, the most recent vin value set will be used - it's up to the caller to choose</param>
        /// <param name="modalChoice">Whether the user chose to continue with the VIN or not</param>
        /// <param name="isScannedVin">Boolean idnicates that whether the VIN being provided:
        ///  (a) had been scanned and will be used to check 16-digit or
        ///  (b) had been manually entered</param>
        void CloseVinEntryView(string vin, VinEntryModalChoice modalChoice, bool isScannedVin=false);
	}
}
