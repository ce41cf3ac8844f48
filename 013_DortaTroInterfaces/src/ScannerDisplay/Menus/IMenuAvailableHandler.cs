/*
 * Receives notice that a menu is available, together with the scanner menu type it was classified
 * as.
 */
using DortaTro.Interfaces.ScannerBridge.Menus;
using DortaTro.Interfaces.ScannerDisplay.Services;

namespace DortaTro.Interfaces.ScannerDisplay.Menus
{
	public interface IMenuAvailableHandler
	{
		void HandleMenuAvailable(MenuAvailableEventArgs args, ScannerMenuType menuType);
	}
}
