/*
 * Describes vehicle confirmation with read-only year, make, model and engine text, and editable
 * VIN, odometer and license fields.
 */
using System.ComponentModel;

namespace DortaTro.Interfaces.WPFResources.VehicleAttributeSelection.ViewModels
{
    public interface IEditableVehicleConfirmationViewModel
    {
        string VehicleYearMakeModel { get; }

        string VehicleEngine { get; }

        string VinText { get; set; }

        string Odometer { get; set; }

        string License { get; set; }
    }
}
