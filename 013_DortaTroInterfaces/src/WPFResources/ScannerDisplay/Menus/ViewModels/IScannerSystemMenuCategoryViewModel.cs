/*
 * One named category and the observable menu elements listed under it in a system menu.
 */
using System.Collections.ObjectModel;
using DortaTro.Interfaces.ScannerBridge.Menus;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.Menus.ViewModels
{
    public interface IScannerSystemMenuCategoryViewModel
    {   
        string CategoryName { get; }
        ObservableCollection<IMenuElement> CategoryItemsList { get; }
    }
}
