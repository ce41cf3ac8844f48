/*
 * Decides whether a given menu is a vehicle selection menu.
 */
namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    public interface IVehicleSelectionMenuIdentificationService
    {
        bool IsMenuVehicleSelectionMenu(IMenu menu);
    }
}
