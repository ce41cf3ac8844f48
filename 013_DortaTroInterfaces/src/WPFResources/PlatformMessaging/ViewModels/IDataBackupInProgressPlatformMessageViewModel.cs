/*
 * Exposes one flag for showing the backup-in-progress notification.
 */
namespace DortaTro.Interfaces.WPFResources.PlatformMessaging.ViewModels
{
    public interface IDataBackupInProgressPlatformMessageViewModel
    {
        bool ProgressNotificationVisible { get; }
    }
}
