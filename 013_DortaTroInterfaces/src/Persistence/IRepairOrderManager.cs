using System;

namespace Dortatro.Interfaces.Persistence
{
    /// <summary>
    /// Owns which repair order is current and raises events when it changes.
    /// </summary>
    public interface IRepairOrderManager
    {
        /// <summary>
        /// Fired before the CurrentRepairOrder property changes to a different value.
        /// </summary>
        event EventHandler<CancelRepairOrderChangingEventArgs> CurrentRepairOrderChanging;

        /// <summary>
        /// Fired whenever the CurrentRepairOrder property changes to a different value.
        /// </summary>
        event EventHandler CurrentRepairOrderChanged;

        /// <summary>
        /// Gets the RepairOrder that is currently being viewed by the user.
        /// </summary>
        IRepairOrder CurrentRepairOrder { get; }

        /// <summary>
        /// Returns a bool, so a change request can be refused, for example through
        /// CurrentRepairOrderChanging.
        /// </summary>
        bool ChangeRepairOrder(bool gotoHome);

        /// <summary>
        /// New name comes first, then the old one.
        /// </summary>
        void RenameAttachment(string newFileName, string oldFileName);
	    void RefreshVehicleSelection();
	    /// <summary>
	    /// Takes the raw entered text, so callers must validate before storing it.
	    /// </summary>
	    bool ValidateOdometerInputValue(string odoMeterInputValue);
    }
}
