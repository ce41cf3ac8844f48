/*
 * Records that smart PID data was selected.
 */
namespace DortaTro.Interfaces.UserActionTracking
{
	public interface IIntelligentDiagnosticsTracking
	{
		void SmartPidDataSelected();
	}
}
