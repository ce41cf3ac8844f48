/*
 * Views the system settings area can switch to; the applet view is zero, the default.
 */
namespace DortaTro.Interfaces.SystemSettings
{
	public enum SystemSettingsViewType
	{
		SystemSettingsAppletView = 0,
		SystemSettingsBackupReminderView = 1,
		SystemSettingsView = 2,
		CloudUploadSetupView = 3,
		AutoVinView = 4,
		SettingsShopInformationView = 5
	}
}
