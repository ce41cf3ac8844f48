/*
 * Switches the system settings view and reports which view is current.
 */
namespace DortaTro.Interfaces.SystemSettings
{
	public interface ISystemSettingsSwitchViewService
	{
		SystemSettingsViewType CurrentViewType { get; }
		void SwitchView(SystemSettingsViewType viewType);
	}
}
