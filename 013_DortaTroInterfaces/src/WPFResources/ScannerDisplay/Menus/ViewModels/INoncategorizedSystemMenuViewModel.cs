/*
 * System menu variant exposing an observable list of named noncategory groups, each holding its
 * own menu elements.
 */
using System.Collections.ObjectModel;
using DortaTro.Interfaces.Infrastructure;
using DortaTro.Interfaces.ScannerBridge.Menus;
using DortaTro.Interfaces.WPFResources.SecureGateway.ViewModels;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.Menus.ViewModels
{
    public interface INoncategorizedSystemMenuViewModel : IBaseSystemMenuViewModel
    {
        ObservableCollection<IScannerSystemMenuNoncategoryViewModel> NoncategoryList { get; }
    }
}
