/*
 * Scanner menu with a plain list of menu elements, a command to execute the selected one, and a
 * strategy for sizing items.
 */
using DortaTro.Interfaces.ScannerBridge.Menus;
using DortaTro.Interfaces.WPFResources.Virtualization;
using System.Collections.Generic;
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.Menus.ViewModels
{
    public interface IScannerMenuViewModel : IBaseMenuViewModel
    {
        IEnumerable<IMenuElement> MenuItems { get; }

        ICommand ExecuteSelectedMenuCommand { get; }

        ICalculateItemSizes CalculateItemSizeStrategy { get; }
    }
}
