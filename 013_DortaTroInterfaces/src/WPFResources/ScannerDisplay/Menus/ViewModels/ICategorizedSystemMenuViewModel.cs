/*
 * System menu that also groups its entries into an observable list of categories, each with a name
 * and items.
 */
using System.Collections.ObjectModel;
using DortaTro.Interfaces.Infrastructure;
using DortaTro.Interfaces.ScannerBridge.Menus;
using DortaTro.Interfaces.WPFResources.SecureGateway.ViewModels;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.Menus.ViewModels
{
    public interface ICategorizedSystemMenuViewModel : IBaseSystemMenuViewModel
    {
        ObservableCollection<IScannerSystemMenuCategoryViewModel> CategoryList { get; }
    }
}
