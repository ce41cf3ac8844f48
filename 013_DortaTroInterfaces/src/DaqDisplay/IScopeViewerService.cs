/*
 * Meter state values for the scope viewer, and a factory that builds a viewer form inside a parent
 * control, with or without hardware.
 */
using System.Windows.Forms;
using DortaTro.Interfaces.Host;

namespace DortaTro.Interfaces.DaqDisplay
{
	public enum MeterState
	{
		embedLowHalf = 0,
		embedFull = 1,			//added for quickLink
		floating = 2,
		MeterState_ManualSnapshot = 3
	}

	public interface IScopeViewerService
	{

		IScopeViewerForm CreateScopeViewerForm(Control parent, bool withHardware);

	}
}
