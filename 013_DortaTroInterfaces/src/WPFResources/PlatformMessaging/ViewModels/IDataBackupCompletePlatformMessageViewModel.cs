/*
 * Visibility flag and message text for a data-backup-complete notification.
 */
namespace DortaTro.Interfaces.WPFResources.PlatformMessaging.ViewModels
{
    public interface IDataBackupCompletePlatformMessageViewModel
    {
        bool DataBackupCompleteNotificationVisible { get; }
        string Message { get; }
    }
}
