/*
 * Change-notifying view model for a functional test record status report: an observable list of
 * record items together with shop information, vehicle details and the technician name.
 */
using DortaTro.Interfaces.ScannerDisplay.Services;
using DortaTro.Interfaces.ShopInformation;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.FunctionalTestRecords.ViewModels
{
    public interface IFunctionalTestRecordStatusViewModel : INotifyPropertyChanged
    {
        ObservableCollection<IFunctionalTestRecordStatusItem> FunctionalTestRecords { get; }
        IShopInformation ShopInformation { get; }
        IVehicleReportInfo VehicleReportInfo { get; }
        string TechnicianName { get; }
    }

    /// <summary>
    /// Read-only vehicle details for the report; VinComplete is kept as a string separate from Vin.
    /// </summary>
    public interface IVehicleReportInfo
    {
        string VehicleDescription { get; }

        string Vin { get; }

        string VinComplete { get; }

        string Odometer { get; }

        string License { get; }

        string TechnicianName { get; }
    }
}
