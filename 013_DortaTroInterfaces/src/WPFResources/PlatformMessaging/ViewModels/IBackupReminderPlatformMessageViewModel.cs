/*
 * Exposes one flag telling whether the backup reminder notification shows.
 */
namespace DortaTro.Interfaces.WPFResources.PlatformMessaging.ViewModels
{
    public interface IBackupReminderPlatformMessageViewModel
    {
        bool NotificationVisible { get; }
    }
}
