/*
 * Pairs a selector view model with its vehicle ID scanner menu, which extends the generic scanner
 * menu with a method that takes the vehicle ID models to list.
 */
using System.Collections.Generic;
using DortaTro.Interfaces.ScannerBridge.VehicleId;
using DortaTro.Interfaces.WPFResources.ScannerDisplay.Menus.ViewModels;

namespace DortaTro.Interfaces.WPFResources.WMI.ViewModels
{
    public interface IVehicleIdSelectorViewModel
    {
        IVehicleIdScannerMenuViewModel VehicleIdScannerMenuViewModel { get; }
    }

    public interface IVehicleIdScannerMenuViewModel : IScannerMenuViewModel
    {
        void SetVehicles(IEnumerable<IVehicleIdModel> vehicleIdModels);
    }
}
