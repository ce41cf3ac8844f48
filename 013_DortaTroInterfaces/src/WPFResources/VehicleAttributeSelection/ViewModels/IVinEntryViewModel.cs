/*
 * Describes VIN entry: instruction text, an editable VIN, the camera name, and the scan button's
 * visibility and checked state.
 */
namespace DortaTro.Interfaces.WPFResources.VehicleAttributeSelection.ViewModels
{
    public interface IVinEntryViewModel
    {
        string Instruction { get; }
        string Vin { get; set; }
        string CameraName { get; }
        bool ScanButtonVisibility { get; }
        bool IsScanButtonChecked { get; set; }
    }
}
