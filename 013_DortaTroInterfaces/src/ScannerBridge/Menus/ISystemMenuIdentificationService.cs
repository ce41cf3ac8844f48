/*
 * Decides whether a given menu is a system menu.
 */
namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    public interface ISystemMenuIdentificationService
    {
        bool IsMenuSystemMenu(IMenu menu);
    }
}
