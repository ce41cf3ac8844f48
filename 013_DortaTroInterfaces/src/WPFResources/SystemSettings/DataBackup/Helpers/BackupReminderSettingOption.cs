namespace DortaTro.Interfaces.WPFResources.SystemSettings.DataBackup.Helpers
{
    /// <summary>
    /// One choice of how often to remind about a data backup.
    /// </summary>
    public class BackupReminderSettingOption
    {
    }
}
