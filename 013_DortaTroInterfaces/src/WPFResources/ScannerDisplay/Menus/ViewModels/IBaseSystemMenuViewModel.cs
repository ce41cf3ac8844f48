/*
 * Extends the base menu with a refresh event and background brush, a smart jobs element,
 * uncategorized menu items with a command to run the selected one, and a secure gateway view
 * model.
 */
using DortaTro.Interfaces.ScannerBridge.Menus;
using DortaTro.Interfaces.WPFResources.SecureGateway.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Media;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.Menus.ViewModels
{
    public interface IBaseSystemMenuViewModel : IBaseMenuViewModel
    {
        event EventHandler RefreshView;

        Brush Background { get; }

        ISmartJobsMenuElementViewModel SmartJobsMenuElementViewModel { get; }

        ObservableCollection<IMenuElement> UncategorizedList { get; }
        ICommand ExecuteSelectedUncategorizedItem { get; }

        ISecureGatewayViewModel SecureGatewayViewModel { get; }
    }
}
