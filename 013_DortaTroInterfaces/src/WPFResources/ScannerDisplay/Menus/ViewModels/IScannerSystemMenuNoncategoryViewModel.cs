/*
 * One named noncategory group and its observable list of menu elements for a system menu.
 */
using System.Collections.ObjectModel;
using DortaTro.Interfaces.ScannerBridge.Menus;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.Menus.ViewModels
{
    public interface IScannerSystemMenuNoncategoryViewModel
    {
        string NoncategoryName { get; }
        ObservableCollection<IMenuElement> NoncategoryItemsList { get; }
    }
}
