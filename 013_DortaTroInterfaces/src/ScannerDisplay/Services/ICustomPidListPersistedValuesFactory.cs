/*
 * Creates the persisted-values object for a given custom PID list.
 */
using DortaTro.Interfaces.PidDataDisplayBridge;

namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	public interface ICustomPidListPersistedValuesFactory
	{
		ICustomPidListPersistedValues CreatePersistedCustomPidList(ICustomPidList customList);
	}
}
