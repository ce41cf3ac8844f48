/*
 * Exposes a settable desktop-button toggle flag with property change notification.
 */
using System.ComponentModel;

namespace DortaTro.Interfaces.ShellBridge
{
	public interface IDesktopButtonNotifier : INotifyPropertyChanged
	{
		bool ToggleDesktopButtonPressed { get; set; }
	}
}
