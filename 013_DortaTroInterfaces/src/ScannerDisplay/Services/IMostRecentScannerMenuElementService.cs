/*
 * Returns the most recent scanner menu element.
 */
using DortaTro.Interfaces.ScannerBridge.Menus;

namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	public interface IMostRecentScannerMenuElementService
	{
		IMenuElement GetMostRecentMenuElement();
	}
}
