using System;
using DortaTro.Interfaces.VehicleIdentification;


namespace DortaTro.Interfaces.VehicleAttributeSelection
{
    /// <summary>
    /// Holds the vehicle shown for confirmation; all values are strings, so odometer is not parsed
    /// here.
    /// </summary>
    public interface IEditableVehicleConfirmationModel
    {
        #region Properties

        string ComponentCode { get; }

        /// <summary>
        /// Vehicle attribute
        /// </summary>
        string Vehicle { get; }

        /// <summary>
        /// Vehicle attribute
        /// </summary>
        string Engine { get; }

        /// <summary>
        /// Vehicle attribute
        /// </summary>
        string Vin { get; }

        /// <summary>
        /// Vehicle attribute
        /// </summary>
        string Odometer { get; }


        /// <summary>
        /// Vehicle attribute
        /// </summary>
        string License { get; }

        #endregion

        /// <summary>
        /// Sets all six fields at once so the shown vehicle never mixes old and new values.
        /// </summary>
        void SetVehicleData(string componentCode, string vehicle, string engine, string vin, string odometer, string license);

        /// <summary>
        /// This method is to confirm the vehicle is correct.
        /// </summary>
        void ConfirmActualVehicle();

        /// <summary>
        /// Updates the status of a modified vehicle
        /// </summary>
        void UpdateVinOdometerLicense(string vin, string odometer, string license);
    }

    /// <summary>
    /// Shows the confirmation view and reports the outcome through NotifyAboutVehicleConfirmation.
    /// </summary>
    public interface IEditableVehicleConfirmationService
    {
        #region Events

        event EventHandler<VehicleSelectionConfirmedEventArgs> NotifyAboutVehicleConfirmation;

        #endregion

        #region Methods

        /// <summary>
        /// This method hooks in the editable vehicle confirmation view
        /// </summary>
        void ShowEditableVehicleConfirmationView();

        /// <summary>
        /// A call with only the component code reports the vehicle as not confirmed, since the flag
        /// defaults to false.
        /// </summary>
        void VehicleConfirmationComplete(string componentCode, bool vehicleConfirmed = false);

  
        #endregion
    }
}
