/*
 * Shows a scanner change-vehicle message and reports its outcome as Unknown, OK or Cancel through
 * Result.
 */
namespace DortaTro.Interfaces.VehicleRecordsRepository
{
    public enum ChangeVehicleResult
    {
        Unknown,
        OK,
        Cancel
    }

    public interface IScannerChangeVehicleMessageService
    {
        ChangeVehicleResult Result { get; }
        void ShowScannerChangeVehicleMessageView();
        void ScannerChangeVehicleComplete(bool isVehicleChanged);
    }
}
