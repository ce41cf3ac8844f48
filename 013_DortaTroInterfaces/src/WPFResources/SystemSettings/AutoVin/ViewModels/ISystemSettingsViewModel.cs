/*
 * Exposes six commands, one for each system settings entry: get connected, paired devices, shop
 * information, data backup, code scan and AutoVin.
 */
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.SystemSettings.AutoVin.ViewModels
{
    public interface ISystemSettingsViewModel
    {
        ICommand GetConnectedCommand { get; }
        ICommand PairedDevicesCommand { get; }
        ICommand ShopInformationCommand { get; }
        ICommand DataBackupCommand { get; }
        ICommand CodeScanCommand { get; }
        ICommand AutoVinCommand { get; }
    }
}
