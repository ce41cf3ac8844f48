using DortaTro.Interfaces.ScannerBridge.Menus;

namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	/// <summary>
	/// Determines the current scanner menu type given the current menu
	/// </summary>
	public interface IScannerMenuTypeService
	{
		/// <summary>
		/// Works out which kind of menu the given menu is.
		/// </summary>
		ScannerMenuType DetermineMenuType(IMenu menu);
	}
}
