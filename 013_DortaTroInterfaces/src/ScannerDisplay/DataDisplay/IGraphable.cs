/*
 * Combines the graphable settings, attribute, alarm and identity contracts for one PID, and adds
 * its trigger accessor and a copy method.
 */
using DortaTro.Interfaces.PidDataDisplay;
using DortaTro.Interfaces.ScannerBridge.DataDisplay;

namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	public interface IGraphable : IGraphablePidSettings, IPidAttributes, IAlarmable, IPidIdentifiable
	{
		ITriggerable TriggerAccessor { get; }

		void CopyFrom(IGraphable graphablePid);
	}
}
