/*
 * Custom PID list held together with its menu element and data list title, all read-only.
 */
using DortaTro.Interfaces.PidDataDisplayBridge;
using DortaTro.Interfaces.ScannerBridge.Menus;

namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	public interface ICustomPidListPersistedValues
	{
		ICustomPidList CustomList { get; }
		IMenuElement MenuElement { get; }
		string DataListTitle { get; }
	}
}
