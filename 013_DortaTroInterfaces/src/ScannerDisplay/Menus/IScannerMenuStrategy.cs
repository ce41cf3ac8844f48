/*
 * Menu handler that can also rewrite a menu's selection items in place and returns a flag when a
 * selection is made.
 */
using System.Collections.Generic;
using DortaTro.Interfaces.ScannerBridge.Menus;

namespace DortaTro.Interfaces.ScannerDisplay.Menus
{
	public interface IScannerMenuStrategy : IMenuAvailableHandler
	{
		void ModifySelectionItems(IList<IMenuElement> items, IMenu currentMenu);
		bool SelectionMade(IMenuElement item);
	}
}
