using DortaTro.Interfaces.ScannerBridge.Menus;
using DortaTro.Interfaces.ScannerDisplay.Services;

namespace DortaTro.Interfaces.ScannerDisplay.Navigation
{
	/// <summary>
	/// Determines the view that should be displayed based on the current menu and it's type
	/// </summary>
	public interface IScannerMenuViewSwitcher
	{
		/// <summary>
		/// Picks the view to show for a menu. The same menu can map to different views depending on
		/// menuType.
		/// </summary>
		ScannerViewType DetermineScannerMenuView(IMenu menu, ScannerMenuType menuType);
	}
}
